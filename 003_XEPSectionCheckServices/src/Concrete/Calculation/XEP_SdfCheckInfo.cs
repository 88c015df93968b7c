using System.Collections.Generic;

using XEP_SectionCheckInterfaces.Sdf;


namespace XEP_SectionCheckServices.Concrete.Calculation
{
    /// <summary>
    /// Describes one check: the clc file, the result variable, the display name and the chosen
    /// layout. ID equals its key in the owning dictionary.
    /// </summary>
    internal class XEP_SdfCheckInfo : IXEP_SDFCheckInfo
        {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_SdfCheckInfo"/> class.
        /// </summary>
        /// <param name="id">The unique ID - position in collection.</param>
        /// <param name="clcFilePath">The clc file path.</param>
        /// <param name="checkValueVariableName">Name of the check value variable.</param>
        /// <param name="checkName">Name of the check.</param>
        public XEP_SdfCheckInfo(int id, string clcFilePath, string checkValueVariableName, string checkName)
            {
            ID = id;
            ClcFilePath = clcFilePath;
            CheckValueVariableName = checkValueVariableName;
            CheckName = checkName;
            // Layout 0 is the default until the caller or the layout backup picks another.
            ActiveLayout = 0;
            // Empty until the layout provider fills it, so GetName4ActiveLayout returns null
            // before that.
            Layouts = new Dictionary<int, IXEP_SDFLayoutInfo>();
            }
        #endregion Constructor

        #region Public methods
        public override string ToString()
            {
            return "Name: " + CheckName + "|ResName:" + CheckValueVariableName + "|ID:" + ID.ToString() + "|ActLayout:" + ActiveLayout.ToString() + "|Path:" + ClcFilePath;
            }
        #endregion Public methods

        #region IXEP_SdfCheckInfo Members
        /// <summary>
        /// Gets or sets the active layout.
        /// </summary>
        /// <value>
        /// The active layout.
        /// </value>
        public int ActiveLayout { get; set; }

        /// <summary>
        /// Gets the name of the layout id for name.
        /// </summary>
        /// <param name="name">The name.</param>
        public int GetLayoutId4Name(string name)
            {
            // Only active layouts are matched, so the name of an inactive layout gives 0, the same
            // as an unknown name.
            foreach (KeyValuePair<int, IXEP_SDFLayoutInfo> item in Layouts)
                {
                if (!item.Value.IsActive)
                    {
                    continue;
                    }

                if (item.Value.ActName == name)
                    {
                    return item.Key;
                    }
                }
            // 0 is also returned when nothing matches, so callers cannot tell a failed lookup from
            // layout 0.
            return 0;
            }

        /// <summary>
        /// Gets the name for active layout.
        /// </summary>
        public string GetName4ActiveLayout()
            {
            // ActiveLayout may point past the layouts read from the file; in that case null is
            // returned.
            if (Layouts.ContainsKey(ActiveLayout))
                {
                return Layouts[ActiveLayout].ActName;
                }
            return null;
            }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int ID { get; set; }

        /// <summary>
        /// Gets or sets the name of the check value variable.
        /// </summary>
        /// <value>
        /// The name of the check value variable.
        /// </value>
        public string CheckValueVariableName { get; set; }

        /// <summary>
        /// Gets or sets the clc file path.
        /// </summary>
        /// <value>
        /// The clc file path.
        /// </value>
        public string ClcFilePath { get; set; }

        /// <summary>
        /// Gets or sets the name of the check.
        /// </summary>
        /// <value>
        /// The name of the check.
        /// </value>
        public string CheckName { get; set; }

        /// <summary>
        /// Gets or sets the layouts.
        /// </summary>
        /// <value>
        /// The layouts.
        /// </value>
        public Dictionary<int, IXEP_SDFLayoutInfo> Layouts { get; set; }
        #endregion IXEP_SdfCheckInfo Members
        }
    }

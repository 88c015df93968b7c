using System.Collections.Generic;

namespace RalviFen.Section.Events.Internal
{
    /// <summary>
    /// event for change drawing setting for internal call
    /// </summary>
    public class RalviFenEventChangeSetting : Microsoft.Practices.Prism.Events.CompositePresentationEvent<RalviFenEventChangeSettingPayload>
    {
        public RalviFenEventChangeSetting()
        {
        }
    }

    /// <summary>
    /// payload for change drawing setting for internal call
    /// </summary>
    public class RalviFenEventChangeSettingPayload
    {
        public RalviFenEventChangeSettingPayload()
        {
            // Defaults: an empty setting list and zero grid values, which receivers take as "leave
            // the grid unchanged".
            Setting = new List<RalviFenEventChangeSettingPayloadItem>();
            GridSize = 0.0;
            GridDivide = 0.0;
        }

        /// <summary>
        /// setting bool values
        /// </summary>
        public ICollection<RalviFenEventChangeSettingPayloadItem> Setting { get; set; }

        /// <summary>
        /// size of grid in millimeters
        /// </summary>
        public double GridSize { get; set; }

        /// <summary>
        /// count of grid division in one section - value 1 for non division
        /// </summary>
        public double GridDivide { get; set; }
    }

    /// <summary>
    /// Object for save bool keys for setting whether is item shorted
    /// </summary>
    public class RalviFenEventChangeSettingPayloadItem
    {
        /// <summary>
        /// Creates new instance of <see cref="RalviFenEventChangeSettingPayloadItem"/>
        /// </summary>
        public RalviFenEventChangeSettingPayloadItem()
        {
            // An empty key with value true is the default; a receiver must handle items whose key
            // was never set.
            SettingKey = string.Empty;
            SettingValue = true;
        }

        /// <summary>
        /// Get or set key value characterize bool setting parameter
        /// </summary>
        public string SettingKey { get; set; }

        /// <summary>
        /// Get or set bool value of key of setting 
        /// </summary>
        public bool SettingValue { get; set; }
    }
}

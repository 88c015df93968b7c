/*
 * Holds a named layer with a description, two flags and the export index used through IXmlIndex.
 * The name is fixed at construction and limited to MAX_NAME_LENGTH characters, while the other
 * values can be set freely.
 */
#region Using Directives
using System;
using WELBENEX.Export;
using WELBENEX.Tools.DBC;
#endregion
namespace WELBENEX.Structure
{    [Serializable]
    public class Layer : DsEntity, IXmlIndex
    {
        #region Fields
        /// <summary>
        /// Counted in characters: "Layer12" (7) passes the constructor check and "Layer1234" (9)
        /// fails it.
        /// </summary>
        public const int MAX_NAME_LENGTH = 8;
        public const string DEFAULT_NAME_PREFIX = "Layer";
        private readonly string m_name;
        private string m_description = "";
        private bool m_structuralModelOnly;
        private bool m_currentUsedActivity;
        /// <summary>
        /// Starts at -1 and changes only through the index setter.
        /// </summary>
        private int m_xmlIndex = -1;
        #endregion
        #region Constructors
        /// <summary>
        /// A null name throws NullReferenceException on the Length read before the check runs.
        /// </summary>
        public Layer(string _name, bool _structuralModelOnly, bool _currentUsedActivity)
        {
            DBCCond.Require(_name.Length <= MAX_NAME_LENGTH,
                "Name lenght must less MAX_NAME_LENGTH");
            m_name = _name;
            m_structuralModelOnly = _structuralModelOnly;
            m_currentUsedActivity = _currentUsedActivity;
        }
        #endregion
        #region Properties
        public string name
        {
            get
            {
                return m_name;
            }
        }
        public string description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }
        public bool structuralModelOnly
        {
            get
            {
                return m_structuralModelOnly;
            }
            set
            {
                m_structuralModelOnly = value;
            }
        }
        public bool currentUsedActivity
        {
            get
            {
                return m_currentUsedActivity;
            }
            set
            {
                m_currentUsedActivity = value;
            }
        }
        public int index
        {
            get
            {
                return m_xmlIndex;
            }
            set
            {
                m_xmlIndex = value;
            }
        }
        #endregion
    }
}

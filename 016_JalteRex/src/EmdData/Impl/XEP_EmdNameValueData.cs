/*
 * Holds one name and value pair as text, both starting as empty strings instead of null, and turns
 * them into a new factory-made attribute.
 */
using JalteRex.EmdData.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdData.Impl
{
    internal class XEP_EmdNameValueData : IXEP_EmdNameValueData
    {
        public XEP_EmdNameValueData()
        {
            Name = string.Empty;
            Value = string.Empty;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Each call creates a separate attribute holding the current Name and Value.
        /// </summary>
        public IXEP_EmdAttribute CreateAttribute()
        {
            IXEP_EmdAttribute attr = XEP_EmdFactory.CreateEmdAttribute();
            attr.Name = Name;
            attr.Value = Value;
            return attr;
        }
    }
}

/*
 * Stores name/value pairs as records and writes them as attributes of a single element named
 * "Geometry", one attribute per pair in input order. CreateFrom must run first for the element to
 * carry any attributes.
 */
using JalteRex.EmdData.Interface;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;
using JalteRex;
using System.Collections.Generic;

namespace JalteRex.EmdData.Impl
{
    internal class XEP_EmdGeometryData : IXEP_EmdGeometryData
    {
        public XEP_EmdGeometryData()
        {
            this.Items = new List<IXEP_EmdNameValueData>();
        }

        private List<IXEP_EmdNameValueData> Items
        {
            set;
            get;
        }

        public void CreateFrom(List<KeyValuePair<string, string>> items)
        {
            // Clearing first makes each call replace the earlier pairs; a key given twice is kept
            // twice in Items.
            this.Items.Clear();

            foreach ( var item in items)
            {
                IXEP_EmdNameValueData emdData = XEP_EmdFactory.CreateEmdNameValueData();
                emdData.Name = item.Key;
                emdData.Value = item.Value;
                Items.Add(emdData);
            }
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement element = XEP_EmdFactory.CreateEmdElement();
            element.Name = "Geometry";

            foreach( var item in this.Items )
            {
                element.AddAttribute(item.CreateAttribute());
            }

            return element;
        }
    }
}

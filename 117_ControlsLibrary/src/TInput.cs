/*
 * Base class for dialog inputs that are tied to one TVariable, whose current value lives in the
 * dialog's MasterCLC, keyed by that variable. The XML constructor looks the variable up by name in
 * MasterCLC.ParentCalc.Variables. SaveValuesToXML and LoadValuesFromXML save and restore only the
 * value, as a string converted according to the variable's type.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Equations4;
using System.ComponentModel;

namespace ControlsLibrary
{
    public class TInput : TDialogComponent
    {
        TVariable _Variable;
        [SDF, Category("Data"), Browsable(true), Editor(typeof(TVariableSelector), typeof(System.Drawing.Design.UITypeEditor)), TypeConverter(typeof(TVariableNameConverter))]
        public virtual TVariable Variable
        {
            get { return _Variable; }
            // Setting the variable refreshes the texts with language 0 and then the content, both
            // through the overridable SetLanguage and UpdateContent.
            set { _Variable = value; SetLanguage(0); UpdateContent(); }
        }

        public virtual object VariableValue
        {
            get
            {
                if (Variable == null) return null;
                return Dialog.MasterCLC[Variable];
            }
            set
            {
                if (Variable != null)
                {
                    Dialog.MasterCLC[Variable] = value;
                    // The value is written to MasterCLC and also becomes the variable's
                    // DefaultValue.
                    Variable.DefaultValue = value;
                }
            }
        }

        public override string Identifier
        {
            get { return (Variable == null) ? "" : Variable.Name; }
        }

        public TInput() { }

        public TInput(TDialog Dialog)
            : base(Dialog)
        { }

        public TInput(TDialog Dialog, XmlNode N, Control _Parent)
            : base(Dialog, N, _Parent)
        {
            // An unknown name leaves _Variable null, but the VarName attribute itself must be
            // present.
            Dialog.MasterCLC.ParentCalc.Variables.TryGetValue(N.Attributes["VarName"].Value, out _Variable);
        }

        /// <summary>
        /// Does nothing here; subclasses parse their editor text into the variable.
        /// </summary>
        protected virtual void ReadValue() { }

        public override void SaveValuesToXML(XmlNode ValuesNode)
        {
            XmlElement El = ValuesNode.AppendChild(ValuesNode.OwnerDocument.CreateElement("Variable")) as XmlElement;

            if (Variable != null)
            {
                El.SetAttribute("Identifier", Variable.Name);
                El.SetAttribute("Value", CF.ObjectToString(VariableValue));
            }
            else
            {
                // An element is written even when there is no variable, with the identifier
                // "_none_" and the value "0".
                El.SetAttribute("Identifier", "_none_");
                El.SetAttribute("Value", "0");
            }
        }

        public override void LoadValuesFromXML(XmlNode N)
        {
            // The stored string is converted to match the variable type; types other than numeric,
            // bool and string are left unchanged.
            switch (Variable.VariableType)
            {
                default:
                    return;
                case eOpType.otNumeric:
                    VariableValue = CF.StrToDouble(N.Attributes["Value"].Value);
                    return;
                case eOpType.otBool:
                    VariableValue = CF.StrToBool(N.Attributes["Value"].Value);
                    return;
                case eOpType.otString:
                    VariableValue = N.Attributes["Value"].Value;
                    return;
            }
        }
    }
}

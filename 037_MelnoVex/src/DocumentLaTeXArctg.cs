/*
 * Wraps one operand in an arctangent: both text forms put the operand's own text inside "arctg
 * \left( ... \right) ", and ConvertedValue is Math.Atan of the operand's converted value, so the
 * number lies between -π/2 and π/2 radians.
 */
using System;

namespace MelnoVex
{
    public class DocumentLaTeXArctg : DocumentOperator, IDocumentValue
    {
        public DocumentLaTeXArctg(IDocumentValue value)
        {
            this.value = value;
        }
        public string Value
        {
            get { return "arctg \\left( " + value.Value + " \\right) "; }
        }
        public string TeXAbbrevitation
        {
            get { return "arctg \\left( " + value.TeXAbbrevitation + " \\right) "; }
        }
        public int LengthOfValue
        {
            get { return value.LengthOfValue + 8; }
        }
        public int LengthOfDescription
        {
            get { return value.LengthOfDescription + 8; }
        }
        public double ConvertedValue
        {
            get
            {
                return Math.Atan(value.ConvertedValue);
            }
        }
    }
}

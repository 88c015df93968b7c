/*
 * Builds a display name for a combination result: its name, then the converted combination type in
 * parentheses. For example, CO1/1 (X) when the converter yields X.
 */
using System.Windows.Data;
using XEP_CheckManager.Model.Interfaces;
using PrideLor.Extensions;

namespace XEP_CheckManager.Infrastructure
{
    public static class XEP_NameExtensions
    {
        public static string GetCombiName(this IXEP_OneCombiResult value, IValueConverter conventor)
        {
            return string.Format("{0} ({1})", value.CombiName, conventor.ConvertEasy<string>(value.Load.CombiType));
        }
    }
}

/*
 * Turns a trace program node into a pack URI string for its tree icon, choosing by error state
 * first and node type second. Converting back always returns null.
 */
using System;
using System.Windows.Data;
using Equations4;

namespace WpfControls
{
    public class TScopeToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TTraceNode_Program Node = value as TTraceNode_Program;
            // Errors take precedence, so a node with errors shows the exclamation icon whatever
            // its type.
            if (Node.HasErrors)
                return "/DesignForms_WpfControls;component/Images/Exclamation.png";

            switch (Node.NodeType)
            {
                // Functions and methods share one icon, as do extern functions and extern methods.
                case eTraceNodeType.Function:
                    return "/DesignForms_WpfControls;component/Images/Function.png";
                case eTraceNodeType.Class:
                    return "/DesignForms_WpfControls;component/Images/Class.png";
                case eTraceNodeType.Method:
                    return "/DesignForms_WpfControls;component/Images/Function.png";
                case eTraceNodeType.ExternFunction:
                    return "/DesignForms_WpfControls;component/Images/ExternFunction.png";
                case eTraceNodeType.ExternMethod:
                    return "/DesignForms_WpfControls;component/Images/ExternFunction.png";
                // Every other node type falls back to the extern CLC icon.
                default:
                    return "/DesignForms_WpfControls;component/Images/ExternCLC.png";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}

/*
 * Common handler body for dependency-property change callbacks in user controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PrideLor.Exceptions;
using PrideLor.ResTrans;

namespace PrideLor.Extensions
{
    public static class XEP_UserControlExtensions
    {
        /// <summary>
        /// Throws ArgumentException when sender is null. Otherwise, unless old and new values are
        /// the same reference (== on object), it passes the new value cast to TproVal to setter and
        /// then runs callback; both are optional.
        /// </summary>
        public static void OnMyPropertyChanged<TproVal>(this UserControl sender, DependencyPropertyChangedEventArgs e, Action<TproVal> setter, Action callback)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(Language.UC_EXTENSIONS_INVALID_INPUT, sender, e);

            //if not changed skip
            if (e.OldValue == e.NewValue)
                return;

            setter?.Invoke((TproVal)e.NewValue);
            callback?.Invoke();
        }
    }
}

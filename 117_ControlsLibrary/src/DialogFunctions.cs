/*
 * Gathers every TDialogComponent in a control's tree, parent before children, by a recursive
 * depth-first walk that fills one shared list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Equations4;
namespace ControlsLibrary
{
    public static class DialogFunctions
    {
        public static List<TDialogComponent> GetComponents(Control C)
        {
            List<TDialogComponent> List = new List<TDialogComponent>();
            GetComponents(List, C);
            return List;
        }

        private static void GetComponents(List<TDialogComponent> List, Control C)
        {
            if (C is TDialogComponent)
            {
                List.Add(C as TDialogComponent);
            }
            // Recursion continues below a match, so components nested inside other components are
            // returned as well.
            foreach (Control Ch in C.Controls) GetComponents(List, Ch);

        }

    }
}

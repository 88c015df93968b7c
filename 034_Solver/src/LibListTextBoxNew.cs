/*
 * Keeps an ordered list of text boxes and highlights at most one of them by background color. Add
 * registers a box and hides it, Text fills and shows the box at a position, and Visible toggles
 * it. SelectedIndex colors the chosen box and resets the others. Positions follow the order of Add
 * calls, and every index-taking method expects a position inside the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Solver
{
    public class LibListTextBoxNew
    {
        List<TextBox> v_list_text_box;
        Color v_selected_color_picture_box;
        Color v_selected_color_text_box;
        Color v_back_color;
        int v_count_init;
        private List<TextBox> list_text_box { get { return v_list_text_box; } set { v_list_text_box = value; } }

        private Color selected_color_picture_box { get { return v_selected_color_picture_box; } set { v_selected_color_picture_box = value; } }

        private Color selected_color_text_box { get { return v_selected_color_text_box; } set { v_selected_color_text_box = value; } }

        private Color back_color { get { return v_back_color; } set { v_back_color = value; } }

        public int count_init { get { return v_count_init; } set { v_count_init = value; } }

        public LibListTextBoxNew()
        {
            list_text_box = new List<TextBox>();
            selected_color_text_box = Color.FromArgb(248, 237, 176);
            selected_color_picture_box = SystemColors.ActiveCaption;
            back_color = Color.White;
            count_init = 0;
        }

        public void Add(TextBox p_text_box)
        {
            {
                // Hidden until Text or Visible(i, true) shows it.
                p_text_box.Visible = false;
                list_text_box.Add(p_text_box);
            }
        }

        public void Text(int i, string text)
        {
            {
                // The text is set before the box is shown, so the box never appears with stale
                // contents.
                list_text_box[i].Text = text;
                list_text_box[i].Visible = true;
            }
        }

        public void Visible(int i, bool visible)
        {
            {
                // Writes only on change, so repeated calls with the same value do not touch the
                // control.
                if (list_text_box[i].Visible != visible)
                {
                    list_text_box[i].Visible = visible;
                }
            }
        }


        /// <summary>
        ///  SelectedIndex nastaveni podle TextB boxu
        /// </summary>
        /// <param name="Index"></param>
        public void SelectedIndex(int Index)
        {
            //1. Index bude index zobrazeného textboxu
            {
                // Example with 3 boxes and Index 1: box 1 gets the selected color, and boxes 0 and
                // 2 get the background. An Index of 3 or more highlights none and resets all
                // three.
                if (Index > -1)
                {
                    for (int i = 0; i < list_text_box.Count; i++)
                    {
                        if (i == Index)
                        {
                            if (list_text_box[i].BackColor != selected_color_text_box)
                            {
                                list_text_box[i].BackColor = selected_color_text_box;
                            }
                        }
                        else
                        {
                            if (list_text_box[i].BackColor != back_color)
                            {
                                list_text_box[i].BackColor = back_color;
                            }
                        }
                    }
                }
                else
                {
                    // With a negative index, only boxes that currently have the selected color are
                    // reset; other custom colors stay.
                    foreach (var o in list_text_box)
                    {
                        if (o.BackColor == selected_color_text_box)
                        {
                            o.BackColor = back_color;
                        }
                    }
                }
            }
        }

        public void UnSelect()
        {
            {
                // Behaves the same as SelectedIndex with a negative index.
                SelectedIndex(-1);
            }
        }
    }
}

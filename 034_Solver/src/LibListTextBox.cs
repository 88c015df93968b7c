/*
 * Tracks paired text boxes and picture boxes and shows progress among them by background color.
 * Add registers a pair and hides both controls, and Text fills and shows a text box while hiding
 * its picture box. During an initial phase counted by count_init, SelectedIndex highlights one
 * text box at a time. After that phase it switches to the picture boxes, where every pair before
 * the index is colored and shown. Positions follow the order of Add calls, and the index-taking
 * methods expect positions inside that list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Solver
{
    public class LibListTextBox
    {
        List<TextPictureBox> v_list_text_picture_box;
        Color v_selected_color_picture_box;
        Color v_selected_color_text_box;
        Color v_back_color;
        int v_count_init;
        private List<TextPictureBox> list_text_picture_box { get { return v_list_text_picture_box; } set { v_list_text_picture_box = value; } }

        private Color selected_color_picture_box { get { return v_selected_color_picture_box; } set { v_selected_color_picture_box = value; } }

        private Color selected_color_text_box { get { return v_selected_color_text_box; } set { v_selected_color_text_box = value; } }

        private Color back_color { get { return v_back_color; } set { v_back_color = value; } }

        /// <summary>
        /// Counts calls to SelectedIndex made with index 6; the setter is public, so a caller can
        /// reset it to 0 to return to the text-box phase.
        /// </summary>
        public int count_init { get { return v_count_init; } set { v_count_init = value; } }

        public LibListTextBox()
        {
            list_text_picture_box = new List<TextPictureBox>();
            selected_color_text_box = Color.FromArgb(248, 237, 176);
            selected_color_picture_box = SystemColors.ActiveCaption;
            back_color = Color.White;
            count_init = 0;
        }

        public void Add(TextBox p_text_box, PictureBox p_picture_box)
        {
            {
                // Both controls start hidden; Text or SelectedIndex_picture_box later makes one of
                // them visible.
                p_text_box.Visible = false;
                p_picture_box.Visible = false;
                var custom = new TextPictureBox(p_text_box, p_picture_box);
                list_text_picture_box.Add(custom);
            }
        }

        public void Text(int i, string text)
        {
            {
                // Showing the text box hides its picture box, so only one control of the pair is
                // visible after this call.
                list_text_picture_box[i].text_box.Text = text;
                list_text_picture_box[i].text_box.Visible = true;
                list_text_picture_box[i].picture_box.Visible = false;
            }
        }

        /// <summary>
        ///  SelectedIndex nastaveni podle PictureBoxu
        /// </summary>
        /// <param name="index"></param>
        public void SelectedIndex_picture_box(int index)
        {
            // Example with 5 pairs and index 3: pairs 0–2 get the selected color and are made
            // visible, and pairs 3–4 get the background color with their visibility left as it
            // was. index must not exceed the pair count, or the first loop reads past the list.
            if (index > -1)
            {
                for (int i = 0; i < index; i++)
                {
                    if (list_text_picture_box[i].picture_box.BackColor != selected_color_picture_box)
                    {
                        list_text_picture_box[i].picture_box.BackColor = selected_color_picture_box;
                    }
                    if (list_text_picture_box[i].picture_box.Visible == false)
                    {
                        list_text_picture_box[i].picture_box.Visible = true;
                    }
                }
                for (int i = index; i < list_text_picture_box.Count; i++)
                {
                    if (list_text_picture_box[i].picture_box.BackColor != back_color)
                    {
                        list_text_picture_box[i].picture_box.BackColor = back_color;
                    }
                }
            }
            else
            {
                // A negative index only resets boxes that currently carry the selected color;
                // other colors are left untouched.
                foreach (var o in list_text_picture_box)
                {
                    if (o.picture_box.BackColor == selected_color_picture_box)
                    {
                        o.picture_box.BackColor = back_color;
                    }
                }
            }
        }

        /// <summary>
        ///  SelectedIndex nastaveni podle TextBoxu
        /// </summary>
        /// <param name="index"></param>
        public void SelectedIndexNew2(int index)
        {
            // Marks every text box before index and resets the rest, without touching visibility;
            // a negative index only clears boxes holding the selected color.
            if (index > -1)
            {
                for (int i = 0; i < index; i++)
                {
                    if (list_text_picture_box[i].text_box.BackColor != selected_color_text_box)
                    {
                        list_text_picture_box[i].text_box.BackColor = selected_color_text_box;
                    }
                }
                for (int i = index; i < list_text_picture_box.Count; i++)
                {
                    if (list_text_picture_box[i].text_box.BackColor != back_color)
                    {
                        list_text_picture_box[i].text_box.BackColor = back_color;
                    }
                }
            }
            else
            {
                foreach (var o in list_text_picture_box)
                {
                    if (o.text_box.BackColor == selected_color_text_box)
                    {
                        o.text_box.BackColor = back_color;
                    }
                }
            }
        }

        public void SelectedIndex(int index)
        {
            {
                // Example: count_init starts at 0 and each call with index 6 raises it, so the
                // first three such calls still highlight a single text box. The call that lifts it
                // to 4 clears the text-box highlight once and paints the picture boxes. Later
                // calls, at 5 and above, only paint picture boxes.
                int cislo_kroku_init = 4;
                if (index == 6)
                {
                    count_init++;
                }
                if (count_init < cislo_kroku_init)
                {
                    SelectedIndex_text_box(index);
                    return;
                }

                if (count_init == cislo_kroku_init)
                {
                    SelectedIndex_text_box(-1);
                }
                SelectedIndex_picture_box(index);
            }
        }


        /// <summary>
        ///  SelectedIndex nastaveni podle TextBoxu
        /// </summary>
        /// <param name="index"></param>
        public void SelectedIndex_text_box(int index)
        {
            // Exactly one text box ends up highlighted; an index at or beyond the count highlights
            // none and resets every box to the background.
            if (index > -1)
            {
                for (int i = 0; i < list_text_picture_box.Count; i++)
                {
                    if (i == index)
                    {
                        if (list_text_picture_box[i].text_box.BackColor != selected_color_text_box)
                        {
                            list_text_picture_box[i].text_box.BackColor = selected_color_text_box;
                        }
                    }
                    else
                    {
                        if (list_text_picture_box[i].text_box.BackColor != back_color)
                        {
                            list_text_picture_box[i].text_box.BackColor = back_color;
                        }
                    }
                }
            }
            else
            {
                foreach (var o in list_text_picture_box)
                {
                    if (o.text_box.BackColor == selected_color_text_box)
                    {
                        o.text_box.BackColor = back_color;
                    }
                }
            }
        }

        public void UnSelect()
        {
            {
                // Goes through SelectedIndex, so during the text phase this clears the text-box
                // highlight and afterwards the picture-box highlight; -1 never advances
                // count_init.
                SelectedIndex(-1);
            }
        }
    }
}

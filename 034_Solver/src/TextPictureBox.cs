/*
 * Pairs a text box with a picture box so that both can be passed and stored as one object.
 */
using System.Windows.Forms;
using Solver;

namespace Solver
{
    /// <summary>
    /// Структура Текст + Рамка. Используется в GrafTextScroll
    /// </summary>
    public class TextPictureBox
    {
        public TextBox text_box { get; set; }
        public PictureBox picture_box { get; set; }
        public TextPictureBox(TextBox p_text_box, PictureBox p_picture_box)
        {
            this.text_box = p_text_box;
            this.picture_box = p_picture_box;
        }
    }
}

/*
 * A TextBox that filters typed characters against the current culture's number format. Digits, the
 * group separator, the negative sign and backspace always pass; the decimal separator and a space
 * pass only when their flags allow. IntValue and DecimalValue parse the text on demand.
 */
#region Using directives

using System;
using System.Globalization;

using System.Windows.Forms;

#endregion

namespace NordeVanMapDbEditor.Components {
  public class NumericTextBox : TextBox {
    protected override void OnKeyPress(KeyPressEventArgs e) {
      base.OnKeyPress(e);

      // The separators are read on every key press, so a change of CurrentCulture takes effect at
      // once. Because the key is compared as a one-character string, a separator longer than one
      // character never matches.
      NumberFormatInfo numberFormatInfo = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
      string decimalSeparator = numberFormatInfo.NumberDecimalSeparator;
      string groupSeparator = numberFormatInfo.NumberGroupSeparator;
      string negativeSign = numberFormatInfo.NegativeSign;

      string keyInput = e.KeyChar.ToString();

      if (Char.IsDigit(e.KeyChar)) {
        // Digits are OK
      } else if (keyInput.Equals(decimalSeparator) && this.m_allowDigiSeparator) {
        // 123 . style & m_allowDigiSeparator is true
        // Decimal separator is OK

      } else if (keyInput.Equals(groupSeparator) ||
               keyInput.Equals(negativeSign) ||
               e.KeyChar == '\b') {
        // Grouping and negative sign are OK, and Backspace (Always)
      } else if(m_allowSpace && e.KeyChar == ' ') {
        // A space and m_allowSpace is true 
      } else {
        // Swallow this invalid key and beep
        e.Handled = true;
      }
    }

    #region public properties

    /// <summary>
    /// Both values parse with the current culture and throw on empty text. int.Parse accepts no
    /// group or decimal separator, so under en-US "1,000" fails here but DecimalValue accepts it.
    /// </summary>
    public int IntValue { get { return int.Parse(this.Text); } }
    public decimal DecimalValue { get { return decimal.Parse(this.Text); } }

    public bool AllowSpace { get { return m_allowSpace; } set { m_allowSpace = value; } }
    public bool AllowDigiSeparator { get { return m_allowDigiSeparator; } set { m_allowDigiSeparator = value; } }
    #endregion

    #region attributes
    bool m_allowSpace;
    bool m_allowDigiSeparator;
    #endregion 

    #region constructors
    /// <summary>
    /// The defaults reject spaces and accept the decimal separator.
    /// </summary>
    public NumericTextBox() {
      m_allowSpace = false;
      m_allowDigiSeparator = true;
    }

    public NumericTextBox(bool _allowSpace,bool _allowDigiSeparator) {
      m_allowSpace = _allowSpace;
      m_allowDigiSeparator = _allowDigiSeparator;
    }

    #endregion
  }
}

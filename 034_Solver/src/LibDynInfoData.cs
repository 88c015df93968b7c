/*
 * Holds one eigenvalue row for the dynamic information table. It stores the number, the frequency
 * and a defined flag, derives the period from the frequency, and writes itself into a WinForms
 * DataGridView. SetDataGridViewColumnName prepares the three columns that AddDataGridViewRow then
 * fills.
 */
using System;
using System.Windows.Forms;

namespace Solver
{
  /// <summary>
  /// Data jednoho vlastniho cisla pro tabulku dynamickych informaci.
  /// </summary>
  public class LibDynInfoData
  {
    public int vlastni_cislo_c { get; set; }
    public double frekvence { get; set; }
    public double vlastni_perioda { get; set; }
    public bool je_definovano { get; set;}

    public LibDynInfoData(int p_vlastni_cislo_c, double p_frekvence, bool p_je_definovano)
    {      
      vlastni_cislo_c = p_vlastni_cislo_c;
      frekvence = p_frekvence;

      // Period is 1 / frequency, so 2.5 gives 0.4. A zero frequency gives period 0 instead of a
      // division result of infinity.
      if (frekvence != 0.0)
      {
        vlastni_perioda = 1 / frekvence;
      }
      else
      {
        vlastni_perioda = 0;
      }

      je_definovano = p_je_definovano;     
    }

    /// <summary>
    /// Does not use the instance's data, and it resets the grid to three columns; call it before
    /// adding rows.
    /// </summary>
    public void SetDataGridViewColumnName(DataGridView dataGridView1)
    {
      dataGridView1.ColumnCount = 3;
      dataGridView1.Columns[0].Name = "Vlastní číslo č.";
      dataGridView1.Columns[1].Name = "Frekvence";
      dataGridView1.Columns[2].Name = "Vlastní Perioda";
    }
    
    public void AddDataGridViewRow(DataGridView dataGridView1)
    {
      int rowIndex;
      // Reference value for the comparison below; rows are filled normally only when je_definovano
      // is true.
      bool ca_je_je_definovano = true;

      // Rows.Add returns the new row's index, which every later step uses.
      rowIndex = dataGridView1.Rows.Add();      // navesne do tabulky ... Pridava novy radek a vraci index noveho radku
      dataGridView1.Rows[rowIndex].Height = 15;
      dataGridView1.Rows[rowIndex].MinimumHeight = 15;

      
      if (je_definovano == ca_je_je_definovano)
      {
        dataGridView1.Rows[rowIndex].Cells[0].ValueType = typeof(int);
        dataGridView1.Rows[rowIndex].Cells[1].ValueType = typeof(double);
        dataGridView1.Rows[rowIndex].Cells[2].ValueType = typeof(double);

        dataGridView1.Rows[rowIndex].Cells[0].Value = vlastni_cislo_c;
        // Values are stored as text with up to six decimals, so a frequency of 3 shows period
        // "0.333333" and 0.5 shows "0.5".
        dataGridView1.Rows[rowIndex].Cells[1].Value = frekvence.ToString("0.######");
        dataGridView1.Rows[rowIndex].Cells[2].Value = vlastni_perioda.ToString("0.######");
      }
      else
      {
        dataGridView1.Rows[rowIndex].Cells[0].ValueType = typeof(int);
        dataGridView1.Rows[rowIndex].Cells[1].ValueType = typeof(string);
        dataGridView1.Rows[rowIndex].Cells[2].ValueType = typeof(string);

        dataGridView1.Rows[rowIndex].Cells[0].Value = vlastni_cislo_c;
        // Undefined eigenvalues show "???" in both numeric columns and keep only their number.
        dataGridView1.Rows[rowIndex].Cells[1].Value = "???";
        dataGridView1.Rows[rowIndex].Cells[2].Value = "???";

        // Each cell gets its own style object so all three cells of the undefined row turn bisque.
        DataGridViewCellStyle SloupecC0 = new DataGridViewCellStyle();
        SloupecC0.BackColor = System.Drawing.Color.Bisque;
        dataGridView1.Rows[rowIndex].Cells[0].Style = SloupecC0;

        DataGridViewCellStyle SloupecC1 = new DataGridViewCellStyle();
        SloupecC1.BackColor = System.Drawing.Color.Bisque;
        dataGridView1.Rows[rowIndex].Cells[1].Style = SloupecC1;

        DataGridViewCellStyle SloupecC2 = new DataGridViewCellStyle();
        SloupecC2.BackColor = System.Drawing.Color.Bisque;
        dataGridView1.Rows[rowIndex].Cells[2].Style = SloupecC2;
      }
    }    
  }
}

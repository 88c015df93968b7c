/*
 * Edits one TPropertySet in a modal dialog. MyShow loads its fields and struct members into the
 * controls and returns true when the dialog closes with OK, and the OK click writes them back
 * through SaveChanges. Parsed units live in the Tag of the unit field or unit cell, set only when
 * the text parses, and SaveChanges reads those Tags rather than the text. The type combo decides
 * whether the units panel or the struct grid is visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using ControlsLibrary;
using Equations4;
using Equations4.UnitParser;

namespace Builder
    {
    public partial class TColumnHeaderEditor:Form
        {
        TPropertySet PropSet;


        public TColumnHeaderEditor()
            {
            InitializeComponent();
            Combo_Type.DisplayMember = "Display";
            Combo_Type.ValueMember = "Value";
            // Display shows the enum name and Value carries the enum itself, so SelectedValue
            // casts straight to eOpType in SaveChanges; this order fixes the indexes tested in
            // Combo_Type_SelectedIndexChanged.
            Combo_Type.DataSource = new List<eOpType> { eOpType.otNumeric, eOpType.otBool, eOpType.otString, eOpType.otObject }.
                Select(value => new { Display = value.ToString(), Value = value }).ToList();

            Col_Type.DisplayMember = "Display";
            Col_Type.ValueMember = "Value";
            // Struct member types are the same list without otObject.
            Col_Type.DataSource = new List<eOpType> { eOpType.otNumeric, eOpType.otBool, eOpType.otString }.
                Select(value => new { Display = value.ToString(), Value = value }).ToList();

            // Both fields drive the OK button's enabled state after a text-change delay.
            ETB_Symbol.TextChangedDelayed += InputChangedDelayed;
            ETB_Target.TextChangedDelayed += InputChangedDelayed;

            }

        public bool MyShow(TPropertySet _PropSet)
            {
            PropSet=_PropSet;
            TB_Description.Text=PropSet.Descriptions["ENU"];
            ETB_Symbol.Text=PropSet.Symbol;
            ETB_Target.Text=PropSet.ESA_ID;
            ETB_Unit.Text=PropSet.Unit.ToString();
            ETB_Unit.Tag = PropSet.Unit;
            // FindString matches the displayed enum name; with no match the index becomes -1 and
            // no type is selected.
            Combo_Type.SelectedIndex=Combo_Type.FindString(PropSet.Type.ToString());
            StructGrid.Rows.Clear();
            if(PropSet.StructMembers!=null)
                foreach( TStructMember S in PropSet.StructMembers )
                    {
                    int N=StructGrid.Rows.Add(S.Symbol, S.Type, S.Unit.ToString());
                    StructGrid[2,N].Tag = S.Unit;
                    }

            // The last row is the grid's new-row placeholder; presetting its type to numeric
            // matches what UserAddedRow gives a new row.
            StructGrid[1, StructGrid.Rows.Count-1].Value = eOpType.otNumeric;

            return ShowDialog()==DialogResult.OK;
            }

        void SaveChanges()
            {
            PropSet.Descriptions["ENU"]=TB_Description.Text;
            PropSet.Symbol = ETB_Symbol.Text;
            PropSet.ESA_ID = ETB_Target.Text;
            PropSet.Unit=(TUnit) ETB_Unit.Tag;
            PropSet.Type=(eOpType)Combo_Type.SelectedValue;
            PropSet.StructMembers=new List<TStructMember>();
            // Stops before the placeholder row; a unit cell never given a Tag saves as an empty
            // unit with factor 1.
            for( int i = 0; i<StructGrid.Rows.Count-1; i++ )
                PropSet.StructMembers.Add(new TStructMember(Convert.ToString(StructGrid[0, i].Value), (eOpType)StructGrid[1, i].Value, (TUnit)(StructGrid[2,i].Tag??(object)new TUnit(SIUnit.Empty, 1, ""))));
            }

        private void Combo_Type_SelectedIndexChanged(object sender, EventArgs e)
            {
            // Index 3 is otObject and index 0 is otNumeric, following the data source order set in
            // the constructor.
            StructGrid.Visible=Combo_Type.SelectedIndex==3;
            UnitsPanel.Visible=Combo_Type.SelectedIndex==0;
            // Refits the dialog's height after panels are shown or hidden (its width stays: Mono's
            // preferred width leaves out the docked panels and gave a window a few pixels wide).
            Size=new Size(Width, this.PreferredSize.Height);
            }

        private void ETB_Unit_Validating(object sender, CancelEventArgs e)
            {
            TUnit _Unit;
            if( UnitParser.Parse(ETB_Unit.Text, out _Unit) )
                {
                ETB_Unit.Tag=_Unit;
                return;
                }
            // Cancelling keeps focus in the unit field, while the Tag keeps the last valid unit.
            e.Cancel=true;
            }

        private void BTN_OK_Click(object sender, EventArgs e)
            {
            SaveChanges();
            Close();
            }

        private void StructGrid_UserAddedRow(object sender, DataGridViewRowEventArgs e)
            {
            e.Row.Cells[1].Value=eOpType.otNumeric;
            }

        private void StructGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
            {
            switch( e.ColumnIndex )
                {
                case 1:
                    // Any type but numeric makes that row's unit cell read-only and grey.
                    StructGrid[2, e.RowIndex].ReadOnly=e.FormattedValue.ToString()!=eOpType.otNumeric.ToString();
                    StructGrid[2, e.RowIndex].Style.BackColor=StructGrid[2, e.RowIndex].ReadOnly? Color.Silver:Color.White;
                    break;

                case 2:
                    TUnit _Unit;
                    // A unit that fails to parse cancels the edit, so the cell stays in edit mode.
                    if( UnitParser.Parse(e.FormattedValue.ToString(), out _Unit) )
                        StructGrid[2, e.RowIndex].Tag=_Unit;
                    else
                        e.Cancel=true;
                    break;
                }
            }

        private void InputChangedDelayed(object sender, RangeChangedEventArgs e)
            {
            // OK is disabled while either symbol or target is empty.
            BTN_OK.Enabled=ETB_Symbol.Text!="" && ETB_Target.Text!="";
            }


        }
    }

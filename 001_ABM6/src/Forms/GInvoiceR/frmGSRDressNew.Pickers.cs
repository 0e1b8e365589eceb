/*
 * Event handlers for this form's GST fields, list controls, item grid and pop-up pickers. Typing
 * in a GST amount box recomputes total GST and net amount, and key presses in those boxes go
 * through the shared KeyPressValidation. Entering a list control records a code in the
 * program-wide Program.FormTypeFlag. The TCS combo writes a percentage into one grid cell, and the
 * SR type and item remarks boxes open a modal frmList filled from keyword lists, copy the chosen
 * text back, then send Tab to move focus on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM_6.Forms;
using ABM6_Invoice;
using ABM_6.MDI;
using ClassLibrary1;
using ABM6_Reports;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressNew : Form
    {
        /// <summary>
        /// Rebuilds both totals from the current text of all GST boxes each time, so it does not
        /// depend on which box changed; for example CGST 9, SGST 9, IGST empty gives total GST 18,
        /// and taxable amount 100 then gives net amount 118.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Blank boxes leave their value at 0, so an empty field counts as zero in the
                // totals rather than failing to parse.
                double cg = 0;
                double sg = 0;
                double ig = 0;
                double ggst = 0;
                double tnamt = 0;
                double ntotal = 0;

                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cg = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sg = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    ig = double.Parse(txtigstAmt.Text.ToString());
                }

                ggst = cg + sg + ig;
                txtTotalGST.Text = ggst.ToString();

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    ntotal = double.Parse(txtTaxableAmt.Text.ToString());
                }

                tnamt = ntotal + ggst;

                txtNetAmt.Text = tnamt.ToString();

            }
            catch (Exception ex)
            {
                // Text that is not blank but does not parse, such as "1.2.3", lands here; the
                // message is shown to the user and written to the exception log, and both totals
                // keep their previous text.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// The three GST amount boxes share one filter, and each passes itself by ref.
        /// </summary>
        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstAmt, e);
        }
        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }
        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            // Each list control's Enter handler stores its own code: "C", "I", "HC" or "B".
            Program.FormTypeFlag = "C";
        }
        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }
        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        /// <summary>
        /// Matches the grid's exception text exactly and only sets ThrowException to false when the
        /// offending cell's value is null, so errors on cells that hold a value are left as they
        /// are.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object ID;
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                ID = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (ID == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                ID = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (ID == null)
                {
                    e.ThrowException = false;
                    // Returning here skips the checkbox-type test below; that test compares a
                    // different message, so it could not match this case anyway.
                    return;
                }
            }

            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                ID = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (ID == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// Targets the row eight from the end of the grid, column 34, and only when that row is
        /// visible: "Yes" stores TcsPer, and any other combo text stores "0".
        /// </summary>
        public void set_tcsper()
        {
            // With an empty grid nothing is written.
            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }

        private void txtSRType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem pItem;
                ABM_6.MDI.frmList ofrmListSRType = new ABM_6.MDI.frmList();

                ofrmListSRType.strKeyCode = "SRType";
                ofrmListSRType.Text = "SRType";
                // Keyword list 801 supplies the SR type choices; each keyword becomes an
                // AmisysItem of its key value and group number.
                ofrmListSRType.intKeyNo = 801;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)       // This is to get Input text 
                {                                                // By default it 
                    ofrmListSRType.InputText = e.KeyCode.ToString();                            // take Text as Keycode only
                }
                // This overrides the assignment just above: letter keys A–Z (key codes 65–90) seed
                // the picker's search text with the letter, and any other key clears it.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    ofrmListSRType.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    ofrmListSRType.InputText = "";
                }
                List<ABM6_Item.Keyword> ItemListSRType = new List<ABM6_Item.Keyword>();
                ItemListSRType = Program.ObjKeywordDL.FillList(ofrmListSRType.intKeyNo);
                List<AmisysItem> lstSRType = new List<AmisysItem>();
                for (int i = 0; i < ItemListSRType.Count; i++)
                {
                    lstSRType.Add(new AmisysItem(ItemListSRType[i].KeyValue__Z_KeyValue, ItemListSRType[i].GrpNo__Z_GrpNo));
                }
                ofrmListSRType.Myitems = lstSRType;
                // The picker is placed relative to the gbWork group box, not to the text box
                // itself.
                ofrmListSRType.X_Axis = gbWork.Location.X + 650;
                ofrmListSRType.Y_Axis = gbWork.Location.Y + 45;
                ofrmListSRType.W_Width = 320;
                ofrmListSRType.H_Height = 350;
                // Tells the picker whether it was opened by Enter rather than by a typed letter.
                if (e.KeyCode == Keys.Return)
                    ofrmListSRType.EnterKeyPressed = true;
                else
                    ofrmListSRType.EnterKeyPressed = false;
                ofrmListSRType.ShowDialog();
                // The selection is read before Dispose, and any exception raised while filling,
                // showing or reading the picker is caught, shown and logged below.
                pItem = ofrmListSRType.SelItem;
                ofrmListSRType.Dispose();
                txtSRType.Text = pItem.Text;
                // Moving focus with Tab after the text is set passes control to the next field in
                // tab order.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            // The remarks picker only opens when the company INI value RemarksMini under
            // SalesGInvoiceNew reads "T"; otherwise the key goes to the text box as normal.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "RemarksMini", "F") == "T")
            {
                AmisysItem pItem;
                ABM_6.MDI.frmList ofrmList = new ABM_6.MDI.frmList();
                ofrmList.strKeyCode = "Size";
                // Remarks are chosen from keyword list 24, with key code "Size".
                ofrmList.intKeyNo = 24;
                // Unlike the SR type picker, a non-letter key leaves InputText at whatever frmList
                // sets by default instead of clearing it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)       // This is to get Input text 
                {                                                // By default it 
                    ofrmList.InputText = e.KeyCode.ToString();                            // take Text as Keycode only
                }
                List<ABM6_Item.Keyword> ItemList = new List<ABM6_Item.Keyword>();
                ItemList = Program.ObjKeywordDL.FillList(ofrmList.intKeyNo);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < ItemList.Count; i++)
                {
                    lstItem.Add(new AmisysItem(ItemList[i].KeyValue__Z_KeyValue, ItemList[i].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = lstItem;
                // Offsets are taken from the remarks box location, so the list opens 130 pixels to
                // its right.
                ofrmList.X_Axis = txtItemRemarks.Location.X + 130;
                ofrmList.Y_Axis = txtItemRemarks.Location.Y;
                ofrmList.W_Width = 320;
                ofrmList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    ofrmList.EnterKeyPressed = true;
                else
                    ofrmList.EnterKeyPressed = false;
                ofrmList.ShowDialog();
                pItem = ofrmList.SelItem;
                ofrmList.Dispose();
                // This handler has no try/catch, so any exception from the keyword fill or the
                // selection is not logged here.
                txtItemRemarks.Text = pItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }

        }
    }
}

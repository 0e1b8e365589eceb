/*
 * Handles keyboard, focus and selection events for an invoice-entry form and computes the amounts
 * of the line being entered. Picking an item in alstItem loads its rate, HSN code and unit
 * according to the ItemRateType setting in the company INI file, and then fills the batch list.
 * Typing a quantity or changing the PCS/Mtrs choice reruns GST_Fuction, which turns quantity,
 * rate, discount and the three GST percentages into the total, discount, taxable, tax and net
 * boxes. Three lookup boxes open a modal frmList filled from a keyword list, copy the chosen text
 * back and tab onward. The grid handlers decide per cell whether dataGridView1 is editable and
 * which key filter its editor gets, and most handlers catch errors, show them and log them through
 * the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System.Linq;
using ExpandableGridView;
using ABM6_Challan;
using ABM6_Item;
using ABM6_Voucher;
using ABM6_Reference;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaNew1 : Form
    {
       
        /// <summary>
        /// Selecting the whole text on entry lets the first keystroke replace the old quantity
        /// instead of appending to it, which matters because each change to txtPcs reruns
        /// GST_Fuction.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                {
                    txtPcs.SelectAll();
                }
            }
            catch (Exception ex)
            {
                // The text joins the form name, the running method's name from reflection (here
                // "txtPcs_Enter"), the exception message and its source; it is shown first and
                // then logged, and nothing is rethrown, so the event finishes normally. The same
                // pattern repeats in the other catch blocks.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                {
                    txtRate.SelectAll();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                {
                    txtNoOfBales.SelectAll();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void frmGInvoicePharmaNew1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the item list before it is shown: it is placed relative to the gbWork group
        /// box, limited to the group chosen in cmbGroup, given Program.MyCmp2 and given the
        /// ItemFilter flag as the raw INI string, which is "false" when the key is absent.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // cmbGroup items are AmisysItem objects; with no selection the cast yields null
                // and reading Value throws, which the catch reports, leaving GrpNo, objCmp and
                // SearchFlag as they were.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on every cell entry and first makes the whole grid read-only, so editability is
        /// decided afresh for each cell. The last row always stays read-only; in the second-to-last
        /// row column 0 is opened; in any other cell, including the second-to-last row outside
        /// column 0, editing is allowed only when column 10 holds "I" and the column is one of 28,
        /// 29, 40, 46, 48 or 50.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {

                }
                else if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    // A null or empty column 10 leaves the cell read-only without any recolouring.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {

                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46
                            || e.ColumnIndex == 50)
                            {
                                // The selection colours are set on each editable column of the row
                                // plus column 34, which is tinted but not opened for editing here;
                                // the entered cell is then overwritten with LightSeaGreen.
                                // Example: entering column 40 of an "I" row tints 28, 29, 34, 46,
                                // 48 and 50 pink and 40 green.
                                dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the keyword picker for the transport box on any key press, with the list chosen by
        /// key number 12 and the caption set to "Patient", then writes the pick into txtTransport
        /// and tabs on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oitem;
                ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList();
                ofrm.strKeyCode = "Transport";
                ofrm.Text = "Patient";
                ofrm.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = ((Keys)e.KeyCode).ToString();
                }
                // This second test overrides the first: letter keys A to Z (key codes 65 to 90)
                // seed the picker with the key's name, e.g. Keys.P gives "P", and every other key,
                // Enter included, clears the search text.
                if (Convert.ToInt32(((Keys)e.KeyCode)) >= 65 && Convert.ToInt32(((Keys)e.KeyCode)) <= 90)
                {


                    ofrm.InputText = Convert.ToString((Keys)e.KeyCode);

                }
                else
                {
                    ofrm.InputText = "";
                }
                // Each keyword becomes an AmisysItem of its value and group number; the empty list
                // built first is replaced by FillList's result.
                List<Keyword> alstKeyValue = new List<Keyword>();
                alstKeyValue = Program.ObjKeywordDL.FillList(ofrm.intKeyNo);
                List<AmisysItem> alstitems = new List<AmisysItem>();
                for (int i = 0; i < alstKeyValue.Count; i++)
                {
                    alstitems.Add(new AmisysItem(alstKeyValue[i].KeyValue__Z_KeyValue, alstKeyValue[i].GrpNo__Z_GrpNo));
                }
                ofrm.Myitems = alstitems;
                ofrm.X_Axis = gbWork.Location.X + 500;
                ofrm.Y_Axis = txtTransport.Location.Y - 5;
                ofrm.W_Width = 320;
                ofrm.H_Height = 350;
                // EnterKeyPressed is true only for the Return key; any other key, letters
                // included, sets it false.
                if (e.KeyCode == Keys.Return)
                    ofrm.EnterKeyPressed = true;
                else
                    ofrm.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, and its selection is read before
                // Dispose. If SelItem is null, reading Text throws and the catch reports it, so
                // the box is not changed and no Tab is sent.
                ofrm.ShowDialog();
                oitem = ofrm.SelItem;
                ofrm.Dispose();
                txtTransport.Text = oitem.Text;
                // SendKeys queues a Tab keystroke, moving focus to the next control in tab order
                // once the value is filled in.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Called when the item list's selection changes. The id is copied to
        /// Program.oGlobal.SelectedItemId even when it is 0 or negative, but item data is loaded
        /// only for ids above 0.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                {
                    Program.oGlobal.SelectedItemId = alstItem.SelId;
                    if (alstItem.SelId > 0)
                    {
                        DataTable dt = new DataTable();
                        // ItemRateType picks the rate rule and the id passed with the item: "5"
                        // uses the rate-list combo's value, "2" uses the selected customer's id,
                        // and "4", "1" and any other value pass 0. Types "5", "2" and "4" prefer
                        // CRate when it is above zero and fall back to IM_SRate1; "1" and unknown
                        // values always take IM_SRate1. A missing key counts as "1".
                        string SRate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                        long CusGrpId = 0;
                        if (SRate == "5")
                        {
                            CusGrpId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                            dt = Program.ObjItemDL.ReadItemInvoice_dt(CusGrpId, alstItem.SelId);
                            // The loop runs once per returned row but always reads row 0, so only
                            // the first row's values reach txtRate; with no rows txtRate keeps its
                            // previous text. Example: CRate 0 and IM_SRate1 45.5 give 45.5, while
                            // CRate 42 gives 42.
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // CRate text that does not parse as a number throws here; the
                                // catch then reports it and the HSN, unit and batch steps below
                                // are skipped.
                                if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                {
                                    txtRate.Text = dt.Rows[0]["CRate"].ToString();
                                }
                                else
                                {
                                    txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                                }

                            }
                        }

                        else if (SRate == "2")
                        {
                            CusGrpId = alstcustomerNew.SelId;
                            dt = Program.ObjItemDL.ReadItemInvoice_dt(CusGrpId, alstItem.SelId);
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                {
                                    txtRate.Text = dt.Rows[0]["CRate"].ToString();
                                }
                                else
                                {
                                    txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                                }

                            }
                        }
                        else if (SRate == "4")
                        {
                            dt = Program.ObjItemDL.ReadItemInvoice_dt(CusGrpId, alstItem.SelId);
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                {
                                    txtRate.Text = dt.Rows[0]["CRate"].ToString();
                                }
                                else
                                {
                                    txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                                }

                            }
                        }
                        else if (SRate == "1")
                        {
                            dt = Program.ObjItemDL.ReadItemInvoice_dt(CusGrpId, alstItem.SelId);
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }

                        }
                        else
                        {
                            dt = Program.ObjItemDL.ReadItemInvoice_dt(CusGrpId, alstItem.SelId);
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }

                        }
                        // The HSN id and code and the unit name likewise come from the first row
                        // only, and stay unchanged when the query returns no rows.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // long.Parse throws on an HSN id that is not a whole number, which
                            // also skips the batch fill.
                            alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                            alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                            cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                        }


                        // The batch list is refilled last, for the same item id, after the rate,
                        // HSN code and unit have been set.
                        Fill_ComboBatch(alstItem.SelId);

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the next invoice number from the sales entry chosen in cmbSales, whose items are
        /// DataRowView rows carrying an AM_Prefix column. The prefix is shown in txtPrefix, the
        /// data layer turns it into a number shown in txtInvNo, and that number, converted to int,
        /// is turned into the text of txtInvoiceNo.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                DataRowView dr = (DataRowView)cmbSales.SelectedItem;
                DataRow dr1 = dr.Row;
                string prefix = dr1["AM_Prefix"].ToString();
                txtPrefix.Text = (prefix);

                txtPrefix.Text = prefix;
                string prefix1 = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(prefix1));
                // The round trip through txtInvNo means its text must parse as an Int32; a
                // non-numeric or too large value throws FormatException or OverflowException.
                int invnovalues = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invnovalues);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, failures here show only the bare message and are not
                // written to the exception log. With nothing selected in cmbSales, dr is null,
                // reading Row throws, and all three boxes keep their old values.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the keyword picker for the delivery-at box, using the list with key number 2 and
        /// the "City" key code, and copies the choice back before tabbing on.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)

        {
            try
            {
                AmisysItem oitem;
                ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList();
                ofrm.strKeyCode = "City";

                ofrm.intKeyNo = 2;
                // Only letter keys A to Z set the search text; for other keys InputText is not
                // assigned here, and no caption is set.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = ((Keys)e.KeyCode).ToString();
                }

                List<Keyword> alstKeyValue = new List<Keyword>();
                alstKeyValue = Program.ObjKeywordDL.FillList(ofrm.intKeyNo);
                List<AmisysItem> alstitems = new List<AmisysItem>();
                for (int i = 0; i < alstKeyValue.Count; i++)
                {
                    alstitems.Add(new AmisysItem(alstKeyValue[i].KeyValue__Z_KeyValue, alstKeyValue[i].GrpNo__Z_GrpNo));
                }
                ofrm.Myitems = alstitems;
                

                ofrm.X_Axis = gbWork.Location.X + 500;
                // Placed from gbWork's top edge rather than from the text box, at 300 pixels wide
                // against 320 for the other two pickers.
                ofrm.Y_Axis = gbWork.Location.Y + 65;
                ofrm.W_Width = 300;
                ofrm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    ofrm.EnterKeyPressed = true;
                else
                    ofrm.EnterKeyPressed = false;
                ofrm.ShowDialog();
                oitem = ofrm.SelItem;
                ofrm.Dispose();
                txtDeliveryAt.Text = oitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0 to 9 (character codes 48 to 57) and Backspace (8); setting
        /// Handled to true discards any other typed character, so '.', '-' and spaces never reach
        /// the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same filter as for payment days, keeping typed input in a form that Convert.ToInt32 in
        /// Get_InvNo can read, as long as it fits in an Int32.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches a key filter to the cell editor when editing starts. Filters are considered
        /// only when the cell is in column 34, on the last row, or on a row whose column 10 is not
        /// "I"; then column 3 gets AmiGridView.AllowAll, column 34 gets
        /// AmiGridView.CheckKeyDigitForInvoice, and other columns get no extra handler.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {

                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int colIndex = currentCell.ColumnIndex;
                int rowIndex = currentCell.RowIndex;


                // The tests are short-circuited, so column 10 is read only when the first two
                // fail, and column 34 gets its filter whatever column 10 holds; a null column 10
                // value throws on ToString and the catch reports it.
                if (colIndex == 34 || rowIndex == RowCount - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if (colIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (colIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void cmbSales_Click(object sender, EventArgs e)
        {
        }

        private void cmbSales_Leave(object sender, EventArgs e)
        {

        }

        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// After the form closes, the shared customer, item, supplier and agent ids are cleared and
        /// Program.frmZGInvoiceNew is pointed at a new instance, so the next use of that field gets
        /// a fresh form instead of this closed one.
        /// </summary>
        private void frmGInvoicePharmaNew1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceNew = new frmGInvoicePharmaNew1();
        }

        /// <summary>
        /// Same picker flow as the transport box, but with key number 101, the "DeliveryBy" key
        /// code and the caption "Doctor", writing the choice into txtDeliveryBy.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oitem;
                ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList();
                ofrm.strKeyCode = "DeliveryBy";
                ofrm.Text = "Doctor";
                ofrm.intKeyNo = 101;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrm.InputText = ((Keys)e.KeyCode).ToString();
                }
                if (Convert.ToInt32(((Keys)e.KeyCode)) >= 65 && Convert.ToInt32(((Keys)e.KeyCode)) <= 90)
                {


                    ofrm.InputText = Convert.ToString((Keys)e.KeyCode);

                }
                else
                {
                    ofrm.InputText = "";
                }
                List<Keyword> alstKeyValue = new List<Keyword>();
                alstKeyValue = Program.ObjKeywordDL.FillList(ofrm.intKeyNo);
                List<AmisysItem> alstitems = new List<AmisysItem>();
                for (int i = 0; i < alstKeyValue.Count; i++)
                {
                    alstitems.Add(new AmisysItem(alstKeyValue[i].KeyValue__Z_KeyValue, alstKeyValue[i].GrpNo__Z_GrpNo));
                }
                ofrm.Myitems = alstitems;
                ofrm.X_Axis = gbWork.Location.X + 500;
                // The vertical position is taken from txtTransport, 45 pixels above it, rather
                // than from txtDeliveryBy itself.
                ofrm.Y_Axis = txtTransport.Location.Y - 45;
                ofrm.W_Width = 320;
                ofrm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    ofrm.EnterKeyPressed = true;
                else
                    ofrm.EnterKeyPressed = false;
                ofrm.ShowDialog();
                oitem = ofrm.SelItem;
                ofrm.Dispose();
                txtDeliveryBy.Text = oitem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the ItemLeave setting is exactly "T", which is also the value used when the key is
        /// missing, leaving the item list sends focus straight to the quantity box; any other value
        /// keeps the normal tab order.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }

        /// <summary>
        /// The three GST percentage boxes and the discount-amount box all hand their keystrokes to
        /// KeyPressValidation, passing the box by reference together with the key event.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtsgstper, e);
        }
        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtIgstPer, e);
        }
        /// <summary>
        /// Decides per keystroke, from what the box already holds, which characters may be typed:
        /// digits and Backspace are always allowed, and '.', '=' (61) and '%' (37) mark a decimal
        /// point, a fixed amount and a percentage. With none of them present any of the three is
        /// allowed; after '=' or '%' only a '.' may still be added. The caret position is not
        /// checked, so "%5" can be typed.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once a '.' is present, a second '.' is blocked, but a '%' or '=' may still follow
            // while neither is there, as in "2.5%".
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && ((e.KeyChar != 61 && e.KeyChar != 37) || txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                // The '=' and '%' branches allow the same keys, so once either marker is present
                // no second marker of either kind can be typed.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar!=46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46 && e.KeyChar !=61) && e.KeyChar !=37)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtDiscAmt, e);
        }

        /// <summary>
        /// Each edit of the quantity recomputes the line, so an entry such as "." alone, which
        /// Double.Parse rejects, raises the error message from GST_Fuction while typing.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Computes the current line from the text boxes: quantity times rate, rounded to 2 places
        /// away from zero, is the total; the discount is taken off to give the taxable amount;
        /// CGST, SGST and IGST are each that amount times their percentage over 100, rounded the
        /// same way; their sum is the total GST, and taxable plus GST is the net. Blank boxes count
        /// as 0. Example: 4 × 25.5 = 102, discount "5%" gives 5.1, taxable 96.9, 9% CGST and 9%
        /// SGST give 8.72 each (from 8.721), GST 17.44 and net 114.34.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double TotalQty = 0;
                double TotalRate = 0;
                double Disc_Percent = 0;
                double Disc_Amount = 0;
                double Totalamtbeforetaxandfinaldiscount = 0;
                var val = "";
                double sgstAmt1 = 0, sgstPer = 0, cgstPer = 0, cgstAmt1 = 0, igstPer = 0, igstAmt1 = 0, gstAmt1 = 0;

                if (txtPcs.Text.ToString().Trim() != "")
                {
                    TotalQty = Double.Parse(txtPcs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    TotalRate = Double.Parse(txtRate.Text.ToString());
                }

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    cgstPer = Double.Parse(txtcgstper.Text.ToString());
                }

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgstPer = Double.Parse(txtsgstper.Text.ToString());
                }

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igstPer = Double.Parse(txtIgstPer.Text.ToString());
                }

                Totalamtbeforetaxandfinaldiscount = TotalQty * TotalRate;
                Totalamtbeforetaxandfinaldiscount = Math.Round(Totalamtbeforetaxandfinaldiscount, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = Convert.ToString(Totalamtbeforetaxandfinaldiscount);

                // The discount box has three forms: text with '%' is a percentage, text with '='
                // is a fixed amount ("=7.5" takes 7.5 off), and a bare number is a percentage ("5"
                // takes 5% off). A box holding only "%" or "=" means no discount.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // '%' is tested first, so text holding both markers takes this branch; only
                    // '%' is stripped, and the left-over '=' makes Double.Parse throw.
                    if (txtDiscper.Text.Contains('%'))
                    {
                        val = txtDiscper.Text.ToString();

                        val = val.Replace("%", string.Empty);

                        if (val.Trim().Length > 0)
                        {
                            Disc_Percent = Double.Parse(val.ToString());
                            // Rounded to two places as in the bare-number branch, so 10% of
                            // 33.33 gives 3.33.
                            Disc_Amount = Totalamtbeforetaxandfinaldiscount * Disc_Percent / 100;
                            Disc_Amount = Math.Round(Disc_Amount, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains('='))
                    {
                        val = txtDiscper.Text.ToString();

                        val = val.Replace("=", string.Empty);

                        if (val.Trim().Length > 0)
                        {
                            Disc_Amount = Double.Parse(val.ToString());
                        }
                    }
                    else {
                        // Any text here that is not a plain number, such as a lone ".", throws;
                        // the catch then reports it, and the boxes from txtDiscAmt on keep their
                        // previous values while txtTotal1 already shows the new total.
                        Disc_Percent = Double.Parse(txtDiscper.Text.ToString());
                        Disc_Amount = Totalamtbeforetaxandfinaldiscount * Disc_Percent / 100;
                        Disc_Amount = Math.Round(Disc_Amount, 2, MidpointRounding.AwayFromZero);

                    }
                }

                txtDiscAmt.Text = Convert.ToString(Disc_Amount);

                double amtbeforetaxandfinaldiscount = 0;
                // The taxable and net amounts are left unrounded; each part already has at most
                // two places, but double subtraction and addition can still leave tiny binary
                // fractions in the displayed text.
                amtbeforetaxandfinaldiscount = Totalamtbeforetaxandfinaldiscount - Disc_Amount;

                txtTaxableAmt.Text = Convert.ToString(amtbeforetaxandfinaldiscount);

                // All three taxes are taken from the same post-discount amount, so filling CGST,
                // SGST and IGST together adds all three; the code does not make them exclusive.
                cgstAmt1 = amtbeforetaxandfinaldiscount * cgstPer / 100;
                cgstAmt1 = Math.Round(cgstAmt1, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = Convert.ToString(cgstAmt1);

                sgstAmt1 = amtbeforetaxandfinaldiscount * sgstPer / 100;
                sgstAmt1 = Math.Round(sgstAmt1, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = Convert.ToString(sgstAmt1);

                igstAmt1 = amtbeforetaxandfinaldiscount * igstPer / 100;
                igstAmt1 = Math.Round(igstAmt1, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = Convert.ToString(igstAmt1);

                gstAmt1 = (cgstAmt1 + sgstAmt1 + igstAmt1);
                txtTotalGST.Text = Convert.ToString(gstAmt1);
                gstAmt1 = (amtbeforetaxandfinaldiscount + gstAmt1) ;
                txtNetAmt.Text = Convert.ToString(gstAmt1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

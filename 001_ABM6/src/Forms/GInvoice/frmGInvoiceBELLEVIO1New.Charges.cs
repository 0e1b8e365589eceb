/*
 * Handles item entry and header events for the frmGInvoiceBELLEVIO1New invoice form, and works out
 * the tax figures for the item being entered. Picking an item fills the rate, HSN, barcode,
 * godown, stock and related boxes from Program.ObjItemDL, and an INI setting picks where the rate
 * comes from. Editing the quantity box reruns GST_Fuction. That method backs the pre-tax rate out
 * of the tax-inclusive rate, then builds the taxable amount, CGST, SGST, IGST, cess and net
 * amount. Choosing a sales type fills the prefix and invoice numbers, and key-press handlers limit
 * what the numeric boxes accept. Many handlers catch their exceptions and write them to
 * Program.oGlobal.objLog, and closing the form clears the selected ids shared in Program.oGlobal.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM_6.MDI;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1New : Form
    {


        #region KeyPress_Event

        /// <summary>
        /// Decides on each cell entry whether the grid may be edited, based on the row's position
        /// and its edit-mode marker. When a row marked "I" is being edited, it also tints that
        /// row's cells.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The grid-wide ReadOnly flag is reset on every cell entry, so a cell stays locked
                // unless a branch below unlocks it. Because the flag covers the whole grid, an
                // unlock lasts only until the next cell is entered.
                dataGridView1.ReadOnly = true;
                dataGridView1.ReadOnly = true;

                // The last row is never unlocked here; in a grid of 5 rows, row index 4 keeps
                // ReadOnly true.
                if (!(e.RowIndex == dataGridView1.Rows.Count - 1))
                {
                    // The serial-number cell of the row just above the last row is opened for
                    // typing with no edit-mode check.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == (int)CellIndex.colSrNo)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }

                    // Other rows unlock only when their edit-mode cell holds "I". A null, empty or
                    // any other marker leaves the grid read-only.
                    if (((dataGridView1[(int)CellIndex.colEditMode, e.RowIndex].Value != null) && (dataGridView1[(int)CellIndex.colEditMode, e.RowIndex].Value.ToString() != "")))
                    {
                        if (dataGridView1[(int)CellIndex.colEditMode, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == (int)CellIndex.colCutSrtNo || e.ColumnIndex == (int)CellIndex.colItemName || e.ColumnIndex == (int)CellIndex.colPcs || e.ColumnIndex == (int)CellIndex.colMtrs || e.ColumnIndex == (int)CellIndex.colRate || e.ColumnIndex == (int)CellIndex.colAmount || e.ColumnIndex == (int)CellIndex.colBarCode || e.ColumnIndex == (int)CellIndex.colHindiName)
                            {
                                // All of the row's item cells, HSN code included, get a pink
                                // selection colour. The entered cell is then given sea green, so
                                // the active cell stands out within the row.
                                dataGridView1[(int)CellIndex.colCutSrtNo, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)CellIndex.colItemName, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)CellIndex.colPcs, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)CellIndex.colHSNCode, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)CellIndex.colMtrs, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)CellIndex.colRate, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)CellIndex.colBarCode, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)CellIndex.colAmount, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)CellIndex.colHindiName, e.RowIndex].Style.SelectionBackColor = Color.LightPink;

                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;

                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line joins the form name, the current method name, the exception message
                // and its source, separated by "~" and ":". The same text is shown and then
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the item detail boxes when an item is picked in alstItem. It looks the item up
        /// through Program.ObjItemDL.ReadItemInvoice_dt, sets txtRateNetAmt from a special or
        /// default rate, copies the item's other fields and moves focus to txtMrp.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The chosen id is published to Program.oGlobal even when it is zero or negative.
                // In that case nothing is looked up and only focus moves to txtMrp.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt0 = new DataTable();
                    // txtMrp is cleared first, so it stays blank when the lookup returns no rows.
                    // The other boxes keep their old contents in that case.
                    txtMrp.Text = "";
                    // The INI value decides which id goes in the first argument of
                    // ReadItemInvoice_dt: "5" uses the Value of the entry chosen in cmbratelist,
                    // "2" the customer id, "4" the agent id, and "1" or any other value passes 0.
                    // A missing key gives "1".
                    string SaleRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long Salecustype = 0;
                    int j;
                    if (SaleRateType == "5")
                    {
                        Salecustype = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        dt0 = Program.ObjItemDL.ReadItemInvoice_dt(Salecustype, alstItem.SelId);
                        for (j = 0; j < dt0.Rows.Count; j++)
                        {
                            // Each loop pass reads row 0, so only the first row matters. A
                            // positive CRate wins, otherwise IM_SRate1 is used; with CRate 0 and
                            // IM_SRate1 250, the box shows 250.
                            if (double.Parse(dt0.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRateNetAmt.Text = dt0.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRateNetAmt.Text = dt0.Rows[0]["IM_SRate1"].ToString();
                            }
                        }

                    }
                    else if (SaleRateType == "2")
                    { //===Customer wise
                        Salecustype = alstcustomerNew.SelId;
                        dt0 = Program.ObjItemDL.ReadItemInvoice_dt(Salecustype, alstItem.SelId);
                        for (j = 0; j < dt0.Rows.Count; j++)
                        {
                            if (double.Parse(dt0.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRateNetAmt.Text = dt0.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRateNetAmt.Text = dt0.Rows[0]["IM_SRate1"].ToString();
                            }
                        }

                    }
                    else if (SaleRateType == "4")
                    {
                        Salecustype = alstAgent.SelId;
                        dt0 = Program.ObjItemDL.ReadItemInvoice_dt(Salecustype, alstItem.SelId);
                        for (j = 0; j < dt0.Rows.Count; j++)
                        {
                            if (double.Parse(dt0.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRateNetAmt.Text = dt0.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRateNetAmt.Text = dt0.Rows[0]["IM_SRate1"].ToString();
                            }
                        }

                    }
                    else if (SaleRateType == "1") //===Default Sale Rate
                    {
                        // With the default setting, only IM_SRate1 is shown and no CRate is
                        // consulted.
                        dt0 = Program.ObjItemDL.ReadItemInvoice_dt(Salecustype, alstItem.SelId);
                        for (j = 0; j < dt0.Rows.Count; j++)
                        {
                            txtRateNetAmt.Text = dt0.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt0 = Program.ObjItemDL.ReadItemInvoice_dt(Salecustype, alstItem.SelId);
                        for (j = 0; j < dt0.Rows.Count; j++)
                        {
                            txtRateNetAmt.Text = dt0.Rows[0]["IM_SRate1"].ToString();
                        }
                    }

                    // Copies the item's HSN, barcode, godown, number, MRP, packing and stock from
                    // the first returned row. long.Parse throws on an empty IM_HSNId, which sends
                    // control to the catch below with the later boxes left unset.
                    for (j = 0; j < dt0.Rows.Count; j++)
                    {
                        alstHSNCode.SelId = long.Parse(dt0.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt0.Rows[0]["HSNCode"].ToString(); ;
                        txtBarCode.Text = dt0.Rows[0]["IM_Extra5"].ToString();
                        txtGodown.Text = dt0.Rows[0]["Godown"].ToString();
                        txtSrNo.Text = dt0.Rows[0]["IM_ItemNumber"].ToString();
                        txtMrp.Text = dt0.Rows[0]["IM_Remark1"].ToString();
                        txtIPacking.Text = dt0.Rows[0]["IM_Packing"].ToString();
                        txtStock.Text = dt0.Rows[0]["Stock"].ToString();
                    }


                }
                txtMrp.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each change of sales type recomputes the prefix and invoice numbers through Get_InvNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills txtPrefix from the AM_Prefix column of the selected sales type, then fills the
        /// numeric and formatted invoice numbers derived from that prefix.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // The cast needs cmbSales items to be DataRowView, as when the combo is bound to a
                // DataTable. A null selection throws here and is caught below.
                DataRowView dr = (DataRowView)cmbSales.SelectedItem;
                DataRow drw = dr.Row;
                string AM_Prefix = drw["AM_Prefix"].ToString();
                txtPrefix.Text = AM_Prefix;
                txtPrefix.Text = AM_Prefix;
                string prefx = txtPrefix.Text;
                // GetInvNoTypeWise returns the number for this prefix. It is stored as text, read
                // back as an int, and GetInvoiceNumber turns it into the text shown in
                // txtInvoiceNo.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(prefx));
                int invno = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // Here a failure is only logged, with no message box. Boxes set before the failing
                // step keep their new values.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the frmList picker on any key down in txtDeliveryAt, filled with the keyword list
        /// for key number 2, and writes the picked entry's text into the box.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "City";
                objList.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z. A letter seeds the list's search
                // text, so the typed character carries into the dialog.
                if (e.KeyValue >= 65 && e.KeyValue <= 90) { objList.InputText = e.KeyCode.ToString(); }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(objList.intKeyNo);
                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    // Each keyword becomes a list entry built from its key value and group number.
                    lstItems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = lstItems;

                // The dialog is placed at a fixed offset from the gbWork group box, with a fixed
                // size of 300 by 350.
                objList.X_Axis = gbWork.Location.X + 650;
                objList.Y_Axis = gbWork.Location.Y + 45;
                objList.W_Width = 300;
                objList.H_Height = 350;
                if (e.KeyCode == Keys.Return) objList.EnterKeyPressed = true; else objList.EnterKeyPressed = false;
                objList.ShowDialog();
                // If the dialog closes without a pick, txtDeliveryAt is left as it was. After a
                // pick, the simulated Tab moves focus on to the next control.
                if( objList.SelItem != null)
                {
                    AmisysItem SelectedItem = objList.SelItem;                    
                    txtDeliveryAt.Text = SelectedItem.Text;
                    SendKeys.Send("{TAB}");
                }                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0 to 9 and backspace (character 8); for example '7' goes
        /// through, while '.', '-' and letters are discarded.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same digits-and-backspace filter as txtpymtdays, keeping the invoice number box
        /// integer-only.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Attaches AmiGridView.CheckKeyDigitForRCPT to the cell editor each time editing starts,
        /// so key presses in grid cells pass through that check.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // WinForms reuses the editing control across cells, so the handler is detached
                // before it is attached. Without that, each edit would add another subscription
                // and the check would run once for every earlier edit.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
        /// The amount and percentage boxes pass their key presses to KeyPressValidation, handing
        /// over the box by ref along with the event.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRateNetAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRateNetAmt, e);
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the challan and LR dates in step with the invoice date.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the invoice date overwrites the challan and LR dates. They can still be
                // set separately afterwards, but any later change to dtpDate resets them again.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the form closes: it resets shared state, re-enables the MDI parent's menu and
        /// tool strips and prepares a new form instance.
        /// </summary>
        private void frmGInvoiceBELLEVIO1New_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Resets the shared selected ids to 0, so the item id set in alstItem_SelIndexChanged
            // and the other ids do not outlive the form.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            ((mdi1ABM6)MdiParent).Controls["menuStrip"].Enabled = true;
            ((mdi1ABM6)MdiParent).Controls["toolStrip1"].Enabled = true;
            // Program.frmZGInvoiceNew is replaced with a new instance that has not yet been
            // displayed, so code opening the form through that field gets a fresh one rather than
            // the closed one.
            Program.frmZGInvoiceNew = new frmGInvoiceBELLEVIO1New();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {

        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e);


        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);


        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);


        }

        /// <summary>
        /// Filters discount input to digits, backspace, '.', '=' and '%'. What is allowed depends
        /// on which of '.', '=' and '%' the text already holds.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {


            // The checks run in this order, so text holding both '.' and a marker takes this first
            // branch. After '5.5', '=' or '%' may still be typed, but another '.' is refused.
            if ((txtDiscper.Text).Contains(".".ToString()))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '=' && e.KeyChar != '%'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if ((txtDiscper.Text).Contains("=".ToString()))
            {
                // Once '=' or '%' is present without a '.', only digits, backspace and '.' pass.
                // So '10%' can become '10%.5', but at that point a second '=' or '%' is refused.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if ((txtDiscper.Text).Contains("%".ToString()))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.'))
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
                // With no '.', '=' or '%' yet, any of them may be typed, along with digits and
                // backspace.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%'))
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
            KeyPressValidation(ref txtDiscAmt, e);
        }

        /// <summary>
        /// Every change to the quantity box reruns the whole line calculation.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }


        #endregion

        #region Calculation_Function
        /// <summary>
        /// Computes the line's amounts in two passes. The first backs the pre-tax rate out of the
        /// tax-inclusive rate in txtRateNetAmt and writes it to txtRate. The second re-reads the
        /// boxes and writes the total, discount, taxable amount, each tax and the net amount. A
        /// parse failure is caught and shown, and boxes written before it keep their new values.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {

                double CGSTPer, SGSTPer, IGSTPer, Total, GSTAmt;

                double TotalGST, Amount, Difference, Qty, Disc, Netamt, ratenetamt;
                double cgstper1;
                double sgstper1;
                double igstper1;
                double cessper1;
                double sumallgstper1;

                CGSTPer = GSTAmt = SGSTPer = IGSTPer = Total = 0.0;

                Qty = TotalGST = Amount = Difference = Disc = Netamt = ratenetamt = 0.0;
                cgstper1 = sgstper1 = igstper1 = cessper1 = sumallgstper1 = Difference = 0.0;

                // txtRateNetAmt is read as a tax-inclusive rate. A lone '.' counts as 0, and an
                // empty box leaves the rate at 0.
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        ratenetamt = 0.0;
                    }
                    else
                    {
                        ratenetamt = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }

                if (txtPcs.Text != "")
                {

                    // A lone '.' or '-' counts as zero, so partial input typed so far does not
                    // throw.
                    if (txtPcs.Text == ".")
                    {
                        Qty = 0.0;
                    }
                    else if (txtPcs.Text == "-")
                    {
                        Qty = 0.0;
                    }
                    else
                    {
                        Qty = Convert.ToDouble(txtPcs.Text.ToString());
                    }
                }

                // A zero or empty quantity puts "1" in the box, but Qty stays 0 in this first
                // pass, so txtTotal1 is 0 here. The second pass reads the box again and uses 1.
                if (Qty == 0)
                {
                    txtPcs.Text = "1";
                }

                if (txtcgstper.Text != "")
                    if (txtcgstper.Text == ".")
                    {
                        CGSTPer = 0.0;
                    }
                    else
                    {
                        CGSTPer = Convert.ToDouble(txtcgstper.Text.ToString());
                    }
                if (txtsgstper.Text != "")
                    if (txtsgstper.Text == ".")
                    {
                        SGSTPer = 0.0;
                    }
                    else
                    {
                        SGSTPer = Convert.ToDouble(txtsgstper.Text.ToString());
                    }
                if (txtIgstPer.Text != "")
                    if (txtIgstPer.Text == ".")
                    {
                        IGSTPer = 0.0;
                    }
                    else
                    {
                        IGSTPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                    }

                if (txtCessPer.Text != "")
                    if (txtCessPer.Text == ".")
                    {
                        cessper1 = 0.0;
                    }
                    else
                    {
                        cessper1 = Convert.ToDouble(txtCessPer.Text.ToString());
                    }

                // The percentages become fractions and are summed with 1 to give the tax-inclusive
                // multiplier, and dividing by it backs out the pre-tax rate. With rate 118, CGST
                // 9, SGST 9, IGST 0 and no cess, the multiplier is 1.18 and txtRate becomes 100.
                cgstper1 = CGSTPer / 100;
                sgstper1 = SGSTPer / 100;
                igstper1 = IGSTPer / 100;
                cessper1 = cessper1 / 100;

                sumallgstper1 = cgstper1 + sgstper1 + igstper1 + cessper1 + 1;
                Difference = ratenetamt / sumallgstper1;

                // txtRate carries the pre-tax rate into the second pass, which parses it again
                // from the text.
                txtRate.Text = Difference.ToString();
                txtTotal1.Text = (Difference * Qty).ToString();



                #region new
                // The second pass rebuilds the line from the boxes: amount is rate times quantity,
                // the discount comes off that, then each tax is taken on the taxable amount.
                double monqty = 0, rate = 0, tblamount = 0, discper = 0, taxpamount, totalamt, igstpers = 0, cgstpers = 0, sgstpers = 0;
                double cessamt = 0.0;

                ratenetamt = 0;
                Difference = 0;
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    monqty = double.Parse(txtPcs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    Difference = double.Parse(txtRate.Text.ToString());
                }

                // Continuing the example with quantity 2, 100 times 2 puts 200 in txtTotal1.
                tblamount = Difference * monqty;
                txtTotal1.Text = tblamount.ToString();

                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // "%" and "=" are taken off as the line's column 41 takes them off.
                    double.TryParse(txtDiscper.Text.ToString().Replace("%", "").Replace("=", "").Trim(), out discper);

                }
                // The discount is always a percentage of the amount, even when the box holds '='.
                // With '10%', the discount is 20 and the taxable amount 180. Text that does not
                // parse leaves discper at 0.
                double discamt = tblamount * discper / 100;

                txtDiscAmt.Text = discamt.ToString();
                taxpamount = tblamount - discamt;
                txtTaxableAmt.Text = taxpamount.ToString();

                //================cgst======================
                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    cgstpers = double.Parse(txtcgstper.Text.ToString());
                }
                // sgstamt1 is the CGST amount written to txtcgstAmt: 180 × 9 / 100 = 16.2 in the
                // example.
                double sgstamt1 = taxpamount * cgstpers / 100;

                txtcgstAmt.Text = sgstamt1.ToString();
                //================cgst======================

                //================sgst======================

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgstpers = double.Parse(txtsgstper.Text.ToString());
                }
                // tcsamt is the SGST amount, 16.2 in the example.
                double tcsamt = taxpamount * sgstpers / 100;
                txtsgstAmt.Text = tcsamt.ToString();
                //================sgst======================

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igstpers = double.Parse(txtIgstPer.Text.ToString());
                }

                double igstamt1 = taxpamount * igstpers / 100;
                txtigstAmt.Text = igstamt1.ToString();

                // The cess percent is read from its box again because the first pass turned
                // cessper1 into a fraction. An empty box keeps that fraction, which is then 0.
                if (txtCessPer.Text != "")
                    if (txtCessPer.Text == ".")
                    {
                        cessper1 = 0.0;
                    }
                    else
                    {
                        cessper1 = Convert.ToDouble(txtCessPer.Text.ToString());
                    }

                cessamt = (taxpamount * cessper1 / 100);
                txtCessAmt.Text = cessamt.ToString();

                // Total GST adds CGST, SGST, IGST and cess: in the example 16.2 + 16.2 + 0 + 0 =
                // 32.4. The net amount is then 180 + 32.4 = 212.4.
                double totalgst = sgstamt1 + tcsamt + igstamt1 + cessamt;
                txtTotalGST.Text = totalgst.ToString();
                totalamt = taxpamount + totalgst;

                txtNetAmt.Text = totalamt.ToString();

                #endregion



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }

}

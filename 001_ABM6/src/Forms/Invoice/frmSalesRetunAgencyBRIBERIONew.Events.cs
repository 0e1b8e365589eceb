/*
 * Runs a sales-return entry form: header fields are filled from the selected party and agent
 * accounts, pop-up keyword pickers feed the transport, delivery and origin boxes, and the station
 * choice decides which transport fields can be used. DataGridView2 is an adjustment grid that
 * lists the pending references for the chosen customer and supplier pair, and ticking a row there
 * puts an amount against that reference. Set_DataGridView must rebuild the grid before any
 * reference rows are inserted. The shared flag blnGridChanged turns recalculation in
 * DataGridView2_CellValueChanged on and off, and handlers that write several cells clear it while
 * they do so. Each handler that has a try block catches its exceptions, shows the message and
 * writes it to the exception log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using ABM6_Account;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyBRIBERIONew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs only when the supplier party id is positive: it reads that account, copies its city
        /// into txtfrom and its commission percentage into txtCommPer.
        /// </summary>
        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                long i = alstSupplierParty.SelId;
                if (alstSupplierParty.SelId > 0)
                {
                    ABM6_Account.Account supObj = new ABM6_Account.Account();
                    supObj = Program.ObjAccountDL.ReadAccountNew(alstSupplierParty.SelId);
                    txtfrom.Text = supObj.AccDetails.City__AD_City;
                    // A null or empty commission blanks txtCommPer, so the previous party's
                    // percentage does not carry over to the new one.
                    if (supObj.AccDetails.Comm__AD_Comm != null && supObj.AccDetails.Comm__AD_Comm.ToString() != "")
                    {
                        txtCommPer.Text = supObj.AccDetails.Comm__AD_Comm.ToString();
                    }
                    else
                    {
                        txtCommPer.Text = "";
                    }
                }
                // This sits outside the id check, so alstSupplier1 always gets the party list's
                // current id and text, even when that id is zero or negative.
                this.alstSupplier1.SelId = alstSupplierParty.SelId;
                this.alstSupplier1.SelText = alstSupplierParty.SelText;
            }
            
            catch (Exception ex)
            {
                // Builds the message as "Err ~ form ~ method() : message Source : source" in the
                // shared LogMessage field, then shows it and logs it; every catch block in this
                // form follows the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtCustRefNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtBaleNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every key-down in the box, not only letters, opens the keyword picker for keyword group
        /// 12. The user's choice replaces the text, and an empty choice puts the old text back.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Saved before the modal picker opens, so the text can be restored if nothing is
                // chosen.
                string currVal = txtTransport.Text.ToString();
                MDI.frmList fTransport;
                Weldano.AmisysItem myItem;
                fTransport = new MDI.frmList();
                fTransport.strKeyCode = "Transport";
                fTransport.Text = "Transport";
                fTransport.intKeyNo = 12;
                // Key values 65 to 90 are the A to Z keys, and KeyCode.ToString() gives the
                // letter's name. For example, pressing T starts the picker with "T" already
                // entered; digits and other keys start it with no text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)     //alphabets
                {
                    fTransport.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> KeyList = new List<ABM6_Item.Keyword>();
                // The keyword list is reloaded from the data layer each time the picker opens. The
                // group number passed here matches intKeyNo set above.
                KeyList = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    // Each keyword becomes a picker item built from its value text and its group
                    // number.
                    myItems.Add(new Weldano.AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }
                fTransport.Myitems = myItems;
                // The picker is placed at an offset from gbWork's location. The DeliveryAt picker
                // uses the same X with Y offset 75, and the txtfrom picker uses X offset 730.
                fTransport.X_Axis = (this.gbWork.Location.X + 565);
                fTransport.Y_Axis = (this.gbWork.Location.Y + 45);
                fTransport.W_Width = 250;
                fTransport.H_Height = 300;
                // Tells the picker whether Enter was the key that opened it.
                if (e.KeyCode == Keys.Return)
                    fTransport.EnterKeyPressed = true;
                else
                    fTransport.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, so SelItem can be read safely on the
                // next line.
                fTransport.ShowDialog();
                myItem = fTransport.SelItem;
                // The picker is disposed only after its selection has been read.
                fTransport.Dispose();
                txtTransport.Text = myItem.Text;
                // Queues a Tab so focus moves on to the next control after the choice is made.
                SendKeys.Send("{TAB}");
                // An empty selection, such as a cancelled picker, puts back the value saved in
                // currVal.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = currVal.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The filtering rules for this numeric box live in KeyPressValidation, which gets the text
        /// box by ref together with the key event.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all the text on entry means the first keystroke replaces the old quantity
        /// instead of adding to it.
        /// </summary>
        private void txtQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects all the text on entry, as txtQty does, so typing replaces the old rate.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each change to the invoice date is copied to the LR date. dtpEntryDate_ValueChanged
        /// reaches this handler when it sets the invoice date.
        /// </summary>
        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpLrDate.Value = dtpInvoiceDate.Value;
            }
            
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The match with "Local" is exact and case-sensitive. Local disables the transport box and
        /// button, the LR number and LR date, and three labels, and clears the transport and LR
        /// number text. Any other station enables them again but does not bring back the cleared
        /// text.
        /// </summary>
        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbStation.Text == "Local")
                {
                    txtTransport.Enabled = false;
                    btnTransport.Enabled = false;
                    txtTransport.Text = "";
                    txtLrNo.Text = "";
                    txtLrNo.Enabled = false;
                    dtpLrDate.Enabled = false;
                    label11.Enabled = false;
                    label7.Enabled = false;
                    label2.Enabled = false;
                }
                else
                {
                    txtTransport.Enabled = true;
                    btnTransport.Enabled = true;
                    txtLrNo.Enabled = true;
                    dtpLrDate.Enabled = true;
                    label11.Enabled = true;
                    label7.Enabled = true;
                    label2.Enabled = true;
                }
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

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Editing the prefix runs the invoice-number text handler, so both fields lead to the same
        /// update.
        /// </summary>
        private void txtprifix_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtInvNo_TextChanged(sender, e);
            }
            
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void dtpLrDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Works like txtTransport_KeyDown, but uses keyword group 11, sets no window title and
        /// places the picker 75 below gbWork's Y position.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string currVal = txtDeliveryAt.Text.ToString();
                MDI.frmList fTransport;
                Weldano.AmisysItem myItem;
                fTransport = new MDI.frmList();
                fTransport.strKeyCode = "DeliveryAt";
                // Group 11 is the same keyword group that txtfrom_KeyDown shows.
                fTransport.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)     //alphabets
                {
                    fTransport.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> KeyList = new List<ABM6_Item.Keyword>();
                KeyList = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    myItems.Add(new Weldano.AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }
                fTransport.Myitems = myItems;
                fTransport.X_Axis = (this.gbWork.Location.X + 565);
                fTransport.Y_Axis = (this.gbWork.Location.Y + 75);
                fTransport.W_Width = 250;
                fTransport.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    fTransport.EnterKeyPressed = true;
                else
                    fTransport.EnterKeyPressed = false;
                fTransport.ShowDialog();
                myItem = fTransport.SelItem;
                fTransport.Dispose();
                txtDeliveryAt.Text = myItem.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = currVal.ToString();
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
        /// Uses the same group-11 list and "DeliveryAt" key code as txtDeliveryAt_KeyDown, with the
        /// picker moved further right (X offset 730 instead of 565).
        /// alstSupplierParty_SelIndexChanged can also fill this box from the party's city.
        /// </summary>
        private void txtfrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string currVal = txtfrom.Text.ToString();
                MDI.frmList fTransport;
                Weldano.AmisysItem myItem;
                fTransport = new MDI.frmList();
                fTransport.strKeyCode = "DeliveryAt";
                fTransport.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)     //alphabets
                {
                    fTransport.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> KeyList = new List<ABM6_Item.Keyword>();
                KeyList = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeyList.Count; i++)
                {
                    myItems.Add(new Weldano.AmisysItem(KeyList[i].KeyValue__Z_KeyValue, KeyList[i].GrpNo__Z_GrpNo));
                }
                fTransport.Myitems = myItems;
                fTransport.X_Axis = (this.gbWork.Location.X + 730);
                fTransport.Y_Axis = (this.gbWork.Location.Y + 75);
                fTransport.W_Width = 250;
                fTransport.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    fTransport.EnterKeyPressed = true;
                else
                    fTransport.EnterKeyPressed = false;
                fTransport.ShowDialog();
                myItem = fTransport.SelItem;
                fTransport.Dispose();
                txtfrom.Text = myItem.Text;
                SendKeys.Send("{TAB}");
                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = currVal.ToString();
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
        /// Uses the same validation as txtRate, so the key filter is the same for both boxes.
        /// </summary>
        private void txtCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCommPer, e);
            }
            
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The agent commission box uses the same key filter as the other numeric boxes.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
           
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the agent id from SelectedItem.Value, not SelId. A positive id loads that
        /// account's commission into txtAgentComPer; a zero or negative id leaves the box
        /// unchanged.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                AmisysItem myAgent = alstAgent.SelectedItem;
                long i = myAgent.Value;
                if (i > 0)
                {
                    ABM6_Account.Account supObj = new ABM6_Account.Account();
                    supObj = Program.ObjAccountDL.ReadAccountNew(i);
                    // A null or empty commission blanks the box, so an earlier agent's rate is not
                    // kept.
                    if (supObj.AccDetails.Comm__AD_Comm != null && supObj.AccDetails.Comm__AD_Comm.ToString() != "")
                    {
                        txtAgentComPer.Text = supObj.AccDetails.Comm__AD_Comm.ToString();
                    }
                    else
                    {
                        txtAgentComPer.Text = "";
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
        /// The editing control is reused from cell to cell, so both key filters are detached first.
        /// Removing a handler that was never attached does nothing, and only one filter at most
        /// stays attached to the current cell.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int rCount = dataGridView1.Rows.Count;
                int colIndex = oCell.ColumnIndex;
                int rowIndex = oCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Any column except 34, on any row except the last, whose column 10 holds "I"
                // makes the whole grid read-only and stops there. The flag applies to the grid,
                // not to the cell, and dataGridView1_CellEnter also sets it.
                if (colIndex != 34 && rowIndex != rCount - 1 && dataGridView1[10, rowIndex].Value.ToString() == "I")
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                // Column 3 accepts every key.
                if (colIndex == 3)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    return;
                }
                // Column 34 uses the invoice digit check. Other columns get no key filter at all.
                if (colIndex == 34)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    return;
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
        /// Sets whether the grid can be edited for the cell just entered. Rows 0 to 2 and the last
        /// row are locked, and so are columns 0 to 10 and the final column. For example, row 3
        /// column 11 can be edited, but row 3 column 5 and row 2 column 11 cannot. ReadOnly only
        /// stops typing by the user; code can still write these cells.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = DataGridView2.CurrentCell;
                int rCount = DataGridView2.Rows.Count;
                int colIndex = oCell.ColumnIndex;
                int rowIndex = oCell.RowIndex;
                // Rows 0 to 2 are the hidden account row and the "Total On A/c." and "On A/c."
                // rows set up in Set_DataGridView; the last row is the running "Total".
                if (rowIndex == 0 || rowIndex == 1 || rowIndex == 2 || rowIndex == rCount - 1)
                {
                    this.DataGridView2.ReadOnly = true;
                    return;
                }
                if (colIndex <= 10 || colIndex == DataGridView2.Columns.Count - 1)
                {
                    this.DataGridView2.ReadOnly = true;
                    return;
                }
                this.DataGridView2.ReadOnly = false;
            }
            
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does nothing while blnGridChanged is false, which lets other handlers write several
        /// cells without a recalculation after each one. Otherwise the grid helper recalculates the
        /// whole grid, and the last row's results are then copied out.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        // The last row's column 11 total becomes txtRecAmt, which
                        // txtTotal_TextChanged later compares with txtTotal.
                        this.txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[12, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        // Columns 12 to 18 of the last row are copied into row 1, which is
                        // labelled "Total On A/c.". These are the same columns where
                        // Set_DataGridView puts the charge account values in hidden row 0.
                        DataGridView2[12, 1].Value = DataGridView2[12, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[13, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[13, 1].Value = DataGridView2[13, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[14, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[14, 1].Value = DataGridView2[14, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[15, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[15, 1].Value = DataGridView2[15, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[16, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[16, 1].Value = DataGridView2[16, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[17, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[17, 1].Value = DataGridView2[17, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                    if (DataGridView2[18, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        DataGridView2[18, 1].Value = DataGridView2[18, DataGridView2.Rows.Count - 1].Value.ToString();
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
        /// Acts only on a click in column 1 (the tick box) of a reference row, meaning rows after
        /// row 2 and before the last row. A click there toggles the tick and sets that row's column
        /// 11 amount.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strType = "F";
                if (e.RowIndex > 2 && e.RowIndex != DataGridView2.Rows.Count - 1)
                {
                    if (e.ColumnIndex == 1)
                    {
                        // The flag is turned on so that the column 11 writes below go through
                        // CellValueChanged and recalculate the grid.
                        blnGridChanged = true;
                        double Cash = 0;
                        double AdjAmt = 0;
                        double CurAmt = 0;
                        double Tot = 0;
                        // The values read are: Cash from row 1 ("Total On A/c."), AdjAmt from row
                        // 2 ("On A/c."), CurAmt from this row's column 20, and Tot from the last
                        // row. An empty or null cell counts as 0.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            Cash = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            AdjAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            CurAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            Tot = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When the running total is already above the row 1 amount, the clicked
                        // row is zeroed and unticked instead of being toggled.
                        if (Tot > Cash)
                        {
                            // The flag is off for the two writes so they do not each trigger a
                            // recalculation. It is then turned back on and one recalculation is
                            // forced directly.
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            this.DataGridView2_CellValueChanged(sender, e);
                            return ;
                        }
                        // The tick cell may hold the strings "0" and "1" or a boolean. "0" and
                        // false both count as unticked, and ticking is refused while AdjAmt is 0.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // With no on-account amount left, the click is ignored and the row
                            // stays unticked with its amount unchanged.
                            if (AdjAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            strType = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (AdjAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            strType = "T";
                        }
                        else
                        {
                            // Ticked states ("1" or true) are cleared, which sets the row amount
                            // to 0 further down.
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strType = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strType = "F";
                            }
                        }
                        // A newly ticked row gets the smaller of AdjAmt and CurAmt. For example,
                        // AdjAmt 500 and CurAmt 800 give 500, while AdjAmt 1000 and CurAmt 800
                        // give 800.
                        if (strType == "T")
                        {
                            if (AdjAmt >= CurAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = CurAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = AdjAmt.ToString();
                            }
                        }
                        else
                        {
                            // Unticking writes the number 0 rather than the string "0" used in the
                            // Tot > Cash branch.
                            DataGridView2[11, e.RowIndex].Value = 0;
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

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Compares the invoice total with the received amount; empty boxes count as 0 and
        /// non-numeric text ends up in the catch. When the received amount is higher, every ticked
        /// reference is cleared first. In both cases the "Total On A/c." and "On A/c." cells are
        /// then set to the total.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double Total = 0;
                if (this.txtTotal.Text != null && this.txtTotal.Text.ToString() != "")
                {
                    Total = System.Convert.ToDouble(this.txtTotal.Text.ToString());
                }
                double RecAmt = 0;
                if (this.txtRecAmt.Text != null && this.txtRecAmt.Text.ToString() != "")
                {
                    RecAmt = System.Convert.ToDouble(this.txtRecAmt.Text.ToString());
                }
                if (RecAmt > Total)
                {
                    if (RecAmt > 0)
                    {
                        // A grid with one row or none has no rows 1 and 2 to write, so nothing
                        // changes.
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // The flag stays off while reference rows are cleared so that each
                            // cleared cell does not recalculate. Rows 1 and 2 are passed over
                            // because their column 0 holds 0, not "I".
                            this.blnGridChanged = false;
                            for (int i = 1; i < this.DataGridView2.Rows.Count - 1; i++)
                            {
                                if (this.DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    if (this.DataGridView2[11, i].Value != null && this.DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        this.DataGridView2[11, i].Value = "0";
                                        this.DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            // The flag is back on before rows 1 and 2 are written, so these writes
                            // trigger a recalculation. For example, total 1000 with received 1200
                            // clears every ticked reference and sets both cells to 1000.
                            this.blnGridChanged = true;
                            this.DataGridView2[11, 1].Value = (Total).ToString();
                            this.DataGridView2[11, 2].Value = (Total).ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        // When the received amount is not higher, for example total 1000 and
                        // received 600, both cells are set to 1000 and the existing ticks are
                        // kept.
                        DataGridView2[11, 1].Value = (Total).ToString();
                        DataGridView2[11, 2].Value = (Total).ToString();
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
        /// Rebuilds DataGridView2 from nothing using the "selesReturnBillNew" layout. Hidden row 0
        /// carries the account values from global settings, rows 1 to 3 get their labels, and
        /// blnGridChanged ends up true. alstSupplier1_SelIndexChanged calls it before inserting
        /// reference rows.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // User row-adding is turned off, so the only rows are the fixed ones and those
                // inserted in code.
                this.DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                // Column 11 gets the cash account and columns 12 to 18 get the charge settings.
                // These match the columns that CellValueChanged copies into row 1.
                DataGridView2[11, 0].Value = Program.oGlobal.cashAcc;
                DataGridView2[12, 0].Value = Program.oGlobal.chrg2;
                DataGridView2[13, 0].Value = Program.oGlobal.chrg3;
                DataGridView2[14, 0].Value = Program.oGlobal.chrg4;
                DataGridView2[15, 0].Value = Program.oGlobal.chrg5;
                DataGridView2[16, 0].Value = Program.oGlobal.chrg6;
                DataGridView2[17, 0].Value = Program.oGlobal.chrg7;
                DataGridView2[18, 0].Value = Program.oGlobal.chrg10;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                // Row 3 is labelled "Total". Reference rows are later inserted before the last
                // row, which keeps this row at the bottom.
                DataGridView2[4, 3].Value = "Total";
                // Row 0 ends up hidden, so its account values stay in the grid without being
                // shown.
                DataGridView2.Rows[0].Visible = false;
                this.blnGridChanged = true;
            }
            
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRecAmt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A positive supplier id loads the pending references for the current customer and
        /// supplier pair, resets the grid and inserts one row per reference. A zero or negative id
        /// leaves the grid as it is.
        /// </summary>
        private void alstSupplier1_SelIndexChanged()
        {
            try
            {
                if (this.alstSupplier1.SelId > 0)
                {
                    List<ABM6_reference.referenceM> adjustM = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM adj = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Both ids are passed as strings. The customer id comes from alstCustomer1, so
                    // that list's current choice affects which references are returned.
                    adjustM = adj.Read_Pending_AgencyreferencesBRIBERIO_08_03_2021(this.alstCustomer1.SelId.ToString(), this.alstSupplier1.SelId.ToString());
                    int a_MaxCnt = adjustM.Count;
                    this.Set_DataGridView();
                    for (int i = 0; i < a_MaxCnt; i++)
                    {
                        // RCnt is worked out again on each pass so every row goes just above the
                        // last row. For example, with four fixed rows the first reference goes in
                        // at index 3 and the next at index 4, and the references keep their read
                        // order.
                        int RCnt = this.DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(RCnt, 1);
                        // The "I" in column 0 marks a reference row; txtTotal_TextChanged looks
                        // for this marker when it clears ticks.
                        DataGridView2[0, RCnt].Value = "I";
                        DataGridViewCheckBoxCell chk1 = new DataGridViewCheckBoxCell();
                        // Column 1 of a reference row becomes a new check box cell that starts
                        // unticked, which is the cell CellClick toggles.
                        this.DataGridView2.Rows[RCnt].Cells[1] = chk1;
                        DataGridView2[1, RCnt].Value = false;
                        DataGridView2[2, RCnt].Value = adjustM[i].Id__R_Id;
                        DataGridView2[3, RCnt].Value = adjustM[i].Type__R_Type;
                        DataGridView2[4, RCnt].Value = adjustM[i].No__R_No;
                        DataGridView2[5, RCnt].Value = "";
                        DataGridView2[6, RCnt].Value = adjustM[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, RCnt].Value = "";
                        DataGridView2[8, RCnt].Value = adjustM[i].Amount__R_Amt;
                        DataGridView2[9, RCnt].Value = adjustM[i].TotalAmountRcvd;
                        // Columns 8 to 10 hold the reference amount, the total received and the
                        // amount still pending; columns 5 and 7 are left empty.
                        DataGridView2[10, RCnt].Value = adjustM[i].AmountPending;
                        DataGridView2.Rows[RCnt].DefaultCellStyle.BackColor = Color.Pink;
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
        /// Turns Enter into Tab, so pressing Enter moves to the next field.
        /// </summary>
        private void frmSalesRetunAgencyBRIBERIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits 0 to 9 and backspace (character 8) get through; any other key is
            // marked as handled and dropped.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != Convert.ToChar(8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// The entry date is pushed into both the invoice date and the LR date. The invoice date
        /// change also runs dtpInvoiceDate_ValueChanged, which sets the LR date to the same value.
        /// </summary>
        private void dtpEntryDate_ValueChanged(object sender, EventArgs e)
        {
            dtpInvoiceDate.Value = dtpEntryDate.Value;
            dtpLrDate.Value = dtpEntryDate.Value;
        }

        /// <summary>
        /// Sets the four global selected ids back to 0 and stores a new instance of this form in
        /// Program.frmZSalesReturnNew, so the next open uses a fresh form instead of the closed
        /// one.
        /// </summary>
        private void frmSalesRetunAgencyBRIBERIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnNew = new ABM_6.Forms.Invoice.frmSalesRetunAgencyBRIBERIONew();
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Only column 34 of a row that is not the last row and whose column 10 is not "I" can
            // be edited. For example, row 0 column 34 with "I" in column 10 stays read-only.
            if (e.ColumnIndex != 34 || e.RowIndex == dataGridView1.Rows.Count - 1 || dataGridView1[10, e.RowIndex].Value.ToString() == "I")
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }
    }
}

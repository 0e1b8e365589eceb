using System;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using Weldano;
using MySql.Data.MySqlClient;
using ABM6_Reports.Defination;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{    
    public partial class frmInvoiceWELNEFENNew : Form
    {
        #region ~ Methodss ~

        /// <summary>
        /// Writes the entry boxes back into the grid row at IntRow, which
        /// Fill_Controls_From_GridView set when the row was picked for editing. If IntRow is -1, as
        /// Clear_GridTextBoxes leaves it, the first grid write throws and the catch block reports
        /// it.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int row = IntRow;
                int GridTotalCnt = dataGridView1.Rows.Count;

                if (txtPcs.Text.ToString() == "") { txtPcs.Text = "0"; }
                if (txtMeterQty.Text == "") { txtMeterQty.Text = "0"; }
                if (txtRate.Text == "") { txtRate.Text = "0"; }
                if (txtMeterQty.Text.ToString() == "") { txtMeterQty.Text = "0"; }
                DialogResult DR;

                // In meter mode a zero or negative meter quantity or rate needs confirmation;
                // answering No sets Flag to "N" and leaves the row unchanged. The Pcs branch does
                // the same for pieces.
                if (cmbPCSMtrs.Text.ToString() == "Mtrs")
                {
                    if (System.Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    { DR = MessageBox.Show("Do You want to allow Zero Mtrs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question); if (DR != DialogResult.No) { } else { Flag = "N"; return; } }
                }
                else {
                    if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                         { DR = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question); if (DR != DialogResult.No) { } else { Flag = "N"; return; } } 
                }
                // This check applies in both modes. With zero pieces nothing is written and Flag
                // stays as it was, so the next AddItem call comes back to this edit path.
                if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0) { MessageBox.Show("Pcs. Must be greater then zero"); return; }

                // Column 10 set to "I" marks the row as an item row. Fill_Controls_From_GridView
                // and Fill_SequenceNo only act on rows marked this way.
                dataGridView1[2, row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, row].Value = alstItem.SelGroup.ToString();
                dataGridView1[0, row].Value = row;
                dataGridView1[4, row].Value = alstItem.SelId.ToString();
                dataGridView1[5, row].Value = alstItem.SelText.ToString();
                dataGridView1[10, row].Value = "I";
                dataGridView1[28, row].Value = txtPcs.Text.ToString();
                dataGridView1[29, row].Value = txtMeterQty.Text.ToString();
                // Column 31 holds the unit type as "P" or "M". Fill_Controls_From_GridView reads
                // it back to pick "Pcs" or "Mtrs" in the combo.
                if (cmbPCSMtrs.Text == "Pcs") { dataGridView1[31, row].Value = "P"; }
                else { dataGridView1[31, row].Value = "M"; }

                // Column 32 holds whichever quantity matches the chosen unit, while columns 28/33
                // always hold pieces and column 29 always holds meters.
                if (cmbPCSMtrs.Text == "Pcs")
                { dataGridView1[32, row].Value = txtPcs.Text.ToString(); }
                else { dataGridView1[32, row].Value = txtMeterQty.Text.ToString(); }
                dataGridView1[33, row].Value = txtPcs.Text.ToString();
                dataGridView1[29, row].Value = txtMeterQty.Text.ToString();
                dataGridView1[34, row].Value = txtRate.Text.ToString();
                double qty = 0;
                // The amount in column 35 is the chosen quantity times the rate. For example, 12
                // pieces at a rate of 150 gives 1800, and 45.5 meters at 80 gives 3640.
                if (cmbPCSMtrs.Text == "Pcs")
                {
                    qty = System.Convert.ToDouble(txtPcs.Text);
                    double rate = System.Convert.ToDouble(txtRate.Text);
                    double total = qty * rate;
                    dataGridView1[35, row].Value = total.ToString();
                }
                else
                {
                    if ((txtMeterQty.Text != null) && (txtMeterQty.Text.ToString() != ""))
                        qty = System.Convert.ToDouble(txtMeterQty.Text);
                    double rate = System.Convert.ToDouble(txtRate.Text);
                    double total = qty * rate;
                    dataGridView1[35, row].Value = total.ToString();
                }
                dataGridView1[21, row].Value = txtItemRemarks.Text;

                // These two boxes are read from the last grid row, counted when the method
                // started, not from the edited row.
                txtP.Text = dataGridView1[28, GridTotalCnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, GridTotalCnt - 1].Value.ToString();


                // Going back to Flag "N" sends the next AddItem call to SetAddItemNew. The
                // ampersand in "&Add" makes Alt+A the button's shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                // Every catch block in this class builds the same message: the form name, the
                // current method name found through reflection, and the exception text and source.
                // It is shown to the user and written to the exception log, and the method then
                // returns normally.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      
        /// <summary>
        /// Chooses between adding a new row and updating the row being edited. This only happens
        /// when the form is in "New" or "Edit" mode. In any other SaveFlag mode, or with any Flag
        /// other than "N" or "E", nothing is done.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                #region ~ New ~

                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    { SetAddItemNew(); }
                    else if (Flag == "E")
                    { SetAddItemEdit(); }
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
 
        /// <summary>
        /// Resets the item entry area after a row is added or edited. The unit combo is rebuilt so
        /// "Mtrs" (index 1) is the default. IntRow goes to -1 so no grid row counts as being
        /// edited.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtBales.Text = "";
                txtNoOfBale.Text = "";
                txtPcs.Text = "";
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("Pcs");
                cmbPCSMtrs.Items.Add("Mtrs");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                cmbGroup.Focus();
                IntRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the invoice with this Id, of type "I", through the data layer and copies its
        /// header fields into the controls. It then fills the item grid and the charges from the
        /// same Id.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                #region ~ Local Variables ~   

                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                #endregion

                #region ~ Filling Controls ~

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                txteditOrderId.Text = Convert.ToInt64(ObjInvoice.OrderId__IM_OrderId).ToString();
                EdityOrderId = Convert.ToInt64(ObjInvoice.OrderId__IM_OrderId.ToString());
                // int.Parse on the ToString result throws if the stored id is not a whole number
                // in int range. The catch then stops the rest of the load.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                alstHaste.SelId = int.Parse(ObjInvoice.HasteId__IM_HasteId.ToString());
                alstHaste.SelText = ObjInvoice.HasteName.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtWeight.Text = ObjInvoice.Weight__IM_Weight.ToString();
                txtFrieght.Text = ObjInvoice.Freight__IM_Freight.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                // Scans the sales account combo for the item whose Value equals the invoice's
                // sales account id. If several match, the last one's text wins. If none match, the
                // combo text stays as it was.
                int i = 0;
                for (i = 0; i < cmbsales.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbsales.Items[i];
                    if (item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = item.Text;
                    }
                }
                // Both order id fields start out holding the loaded invoice's order id.
                SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                OldSelectedOrderId = ObjInvoice.OrderId__IM_OrderId;

                #region ~ Invoice Numbering ~

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                #endregion

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                DirectChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                // Only the exact stored value "Cash" shows "Cash Sales". Any other value,
                // including an empty one, shows "Credit Sales".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sales";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sales";
                }

                // A non-empty challan id list locks the customer picker. A null value also passes
                // this test, because null is not equal to "".
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                #endregion

                #region ~ SQRFlag For TALMERA ~

                SRFlag = Program.ObjInvoiceDL.GetTotalSRFlagForTALMERA(Id);

                #endregion

                #region ~ Grid and Charges ~

                // The grid is filled before the charges and totals are set.
                Fillgv(Id);
                FillSetChargesAndTotal();

                #endregion

                // In "View" mode the work group box and the Save button are disabled. In every
                // other mode both are enabled.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }

                // The received-amount label and box are only turned on when the amount is
                // positive. Otherwise they keep whatever visibility they already had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // This runs after FillSetChargesAndTotal, so the total box ends up showing the
                // stored bill amount rather than anything that call put there.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString(); // Total refresh on edit
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the generic form clear and then restores the state a new entry needs. The LR number
        /// is saved before ClearFormControls and written back afterwards, so it carries over to the
        /// next invoice. The sales and item-group combos are then refilled.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                string LrNo;
                LrNo = txtLrNo.Text.ToString();
                Weldano.AmiTheme.ClearFormControls(this);
                alstHaste.SelId = 0;
                alstHaste.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = LrNo;
                txtOrderNo.Text = "";
                txtPurchaseInvNo.Text = "";
                fill_comboSales();
                Fill_ComboItemGrp();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("Pcs");
                cmbPCSMtrs.Items.Add("Mtrs");
                // The unit combo defaults to "Mtrs" (index 1). The cash/credit combo, filled in
                // the opposite order, defaults to "Credit Sales" (index 0).
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sales");
                cmbCashCredit.Items.Add("Cash Sales");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                txtFrieght.Text = "";
                txtWeight.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the grid's current row into the entry controls and switches the form into edit
        /// mode. Rows whose column 10 is empty or not "I" are ignored. If there is no current row,
        /// reading r.Index throws and the catch reports it.
        /// </summary>
        public void Fill_Controls_From_GridView()
        { 
            string strLrNo = "";
            try
            {
                DataGridViewRow r = new DataGridViewRow();
                r = dataGridView1.CurrentRow;

                if (dataGridView1[10, r.Index].Value != null && dataGridView1[10, r.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, r.Index].Value.ToString() == "I")
                    {
                        // IntRow remembers which row SetAddItemEdit must write back to.
                        IntRow = r.Index;

                        GrpId = int.Parse(dataGridView1[2, r.Index].Value.ToString());
                        string Grp = dataGridView1[3, r.Index].Value.ToString();
                        cmbGroup.Text = Grp.ToString();
                        alstItem.SelGroup = Grp.ToString();
                        alstItem.SelGroupId = this.GrpId;

                        int ItemId = int.Parse(dataGridView1[4, r.Index].Value.ToString());
                        string Item = dataGridView1[5, r.Index].Value.ToString();       

                        alstItem.SelText = Item.ToString();
                        alstItem.SelId = ItemId;
                        string strType = dataGridView1[31, r.Index].Value.ToString();
                        if (strType == "P")
                        {
                            cmbPCSMtrs.Text = "Pcs";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "Mtrs";
                        }

                        txtRate.Text = dataGridView1[34, r.Index].Value.ToString();

                        // The bale fields are only copied when the grid cell has a value.
                        // Otherwise the boxes keep their previous text.
                        if (dataGridView1[24, r.Index].Value != null && dataGridView1[24, r.Index].Value.ToString() != "")
                        {
                            txtNoOfBale.Text = dataGridView1[24, r.Index].Value.ToString();
                        }

                        if (dataGridView1[23, r.Index].Value != null && dataGridView1[23, r.Index].Value.ToString() != "")
                        {
                            txtBales.Text = dataGridView1[23, r.Index].Value.ToString();
                            // The bale text is kept in strLrNo so the matching entry in the bale
                            // list can be ticked below.
                            strLrNo = txtBales.Text;
                        }

                        // At this point txtPcs still holds its old value, because the row's pieces
                        // are only loaded at the end of this method.
                        LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                        // Flag "E" makes the next AddItem call go to SetAddItemEdit.
                        Flag = "E";
                        // The bale list is refilled first, then every entry whose text equals the
                        // row's bale value is ticked. If the bale cell was empty, only entries
                        // with empty text match.
                        Fill_ListBox();
                        int i;
                        for (i = 0; i < lstBaleNo.Items.Count; i++)
                        {                        
                          if (strLrNo == lstBaleNo.Items[i].ToString())
                          {
                              lstBaleNo.SetItemCheckState(i, CheckState.Checked);
                          }
                        }
                        
                        // Pieces and meters are set after fill_TransactionData, so the grid's
                        // values are what the boxes end up showing, even if that call changed
                        // them.
                        fill_TransactionData();
                        txtPcs.Text = dataGridView1[28, r.Index].Value.ToString();
                        txtMeterQty.Text = dataGridView1[29, r.Index].Value.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks for confirmation when a grid row is being deleted. On Yes, the grid totals are only
        /// recalculated when blnGridChanged is set. On No, the deletion is cancelled and the row is
        /// kept visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;

                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets column 0 of each item row to that row's grid index. The numbers therefore follow
        /// grid position, with gaps where other rows sit. For example, item rows at 0 and 2 with a
        /// different row at 1 get 0 and 2. A null column 10 throws, and the loop stops in the
        /// catch.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long GridRecordCount = dataGridView1.Rows.Count;
                for (int i = 0; i < GridRecordCount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves the focus to the item picker.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Splits a comma-separated string into five parts and writes them into the given row. The
        /// first part goes to column 31, the second (parsed as a number) to column 5, the third to
        /// column 34 and the fourth to column 2. The fifth part is added after the rate unless it
        /// is "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strData = "";
                strData = strPerc;
                // Each step takes the text up to the next comma and keeps the rest. With fewer
                // than four commas, IndexOf returns -1 and Substring throws, which the catch
                // reports.
                string strTypeHSN = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - strTypeHSN.Length - 1);
                string strTypeItemID = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - strTypeItemID.Length - 1);
                // Parsing the second part as a number means a non-numeric value throws a
                // FormatException. It also normalises the text written to column 5, so "12.50" is
                // stored as "12.5".
                double dblChargeRate = System.Convert.ToDouble(strTypeItemID);
                //charge rate
                string strTypeRate = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - strTypeRate.Length - 1);
                string strTypeGrpId = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - strTypeGrpId.Length - 1);

                string strAddPer;
                strAddPer = strData;

                dataGridView1[31, intRow].Value = strTypeHSN;
                dataGridView1[5, intRow].Value = dblChargeRate.ToString();
                dataGridView1[34, intRow].Value = strTypeRate;
                dataGridView1[2, intRow].Value = strTypeGrpId;
                // Column 34 is written again here, after the plain rate was written above. For
                // example, "X,12.5,7,4,#" leaves column 34 as "7", while "X,12.5,7,4,%" makes it
                // "7%".
                if (strAddPer == "#")
                {
                    dataGridView1[34, intRow].Value = strTypeRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strTypeRate + strAddPer;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

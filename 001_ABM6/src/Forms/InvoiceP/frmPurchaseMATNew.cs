/*
 * Drives the item grid and header fields of a purchase entry form. One set of editor controls
 * (item, pieces, meters, rate, color, remarks) is checked and written into a grid row, and a grid
 * row can be loaded back into those controls for editing. The shared Flag and IntRow fields link
 * the two paths: loading a row sets Flag to "E" and IntRow to its index so the next add overwrites
 * it, while an add with Flag "N" inserts a new row after the rows marked "I" in column 10.
 * Fill_ControlsWithData loads a saved purchase by id and seeds SRFlag, which later adds use to
 * number rows when challan ids are present. Clear_Controls resets the form to defaults read from
 * the company INI file, and every method catches its own exceptions, shows them and logs them.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM6_Account;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMATNew : Form
    {
        #region Set_Add_Item_In_Grid
        /// <summary>
        /// Checks the editor controls and writes them into the grid, either into a newly inserted
        /// row (Flag "N") or over the row at IntRow (Flag "E"). On success it resets Flag to "N",
        /// relabels the button and clears the editor. Any early return leaves the grid and editor
        /// unchanged and moves focus to the field the user must correct.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // An item must be picked; SelId 0 means none is selected.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "")
                    txtPcs.Text = "0";
                if (txtMeterQty.Text.ToString() == "")
                    txtMeterQty.Text = "0";
                if (txtRate.Text.ToString() == "")
                    txtRate.Text = "0";

                // Only the quantity matching the unit is checked: meters when the combo reads MTRS
                // in any letter case, pieces otherwise. A value of zero or below asks for
                // confirmation; only No stops the add, and Yes lets the row through with that
                // quantity.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        System.Windows.Forms.DialogResult result = MessageBox.Show("Do You want to allow Zero Meters ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.No)
                        {
                        }
                        else
                        {
                            txtMeterQty.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        System.Windows.Forms.DialogResult result = MessageBox.Show("Do You want to allow Zero Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.No)
                        {
                        }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                // The rate gets the same confirm-or-stop check, so a zero rate goes in only after
                // the user answers Yes.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    System.Windows.Forms.DialogResult result = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // intNr starts at 1 so that, for a new row, it ends up one past the count of item
                // rows; Pos is taken once before the loop.
                int intNr = 1, Pos;
                string strDup;
                strDup = "";
                Pos = dataGridView1.Rows.Count;
                // Scans item rows (column 10 is "I") for one already holding the chosen item id in
                // column 4, skipping IntRow so that re-saving an edited row does not match itself.
                for (int i = 0; i < Pos; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (i != IntRow)
                        {
                            if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                            {
                                strDup = "T";
                            }
                        }
                    }
                }
                // A duplicate is only a warning: Yes goes on and adds the item again, No returns
                // focus to the item picker.
                if (strDup.ToString() == "T")
                {
                    System.Windows.Forms.DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    {

                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // New row: count the item rows and insert right after them. Example: with three
                // item rows intNr goes from 1 to 4 and the blank row is inserted at index 4, so
                // rows after the items stay below it. In edit mode the row at IntRow is
                // overwritten in place.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intNr = intNr + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(intNr, 1);
                }
                else
                    intNr = IntRow;
                // Column 0 gets the row index as its sequence number, the same value
                // Fill_SequenceNo writes; columns 1 to 5 hold the customer id, item group id and
                // name, and item id and text.
                dataGridView1[0, intNr].Value = intNr;
                dataGridView1[1, intNr].Value = alstCustomer.SelId;
                dataGridView1[2, intNr].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, intNr].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, intNr].Value = alstItem.SelId;
                dataGridView1[5, intNr].Value = alstItem.SelText;
                // Only new rows take a fresh number from GetMaxNo_srno into column 6; an edited
                // row keeps the one it had.
                if (Flag == "N")
                {
                    int intMaxNo = GetMaxNo_srno();
                    dataGridView1[6, intNr].Value = intMaxNo.ToString();
                }
                // When the purchase carries challan ids, each new row gets the current SRFlag in
                // column 30 and the counter is advanced, so successive adds get consecutive values
                // starting from what Fill_ControlsWithData loaded.
                if ((Flag == "N") && (strChallanId != ""))
                {
                    if (strChallanId != "")
                    {
                        dataGridView1[30, intNr].Value = SRFlag;
                        SRFlag++;
                    }
                }
                // The "I" in column 10 is what makes the row count as an item row for the
                // duplicate scan, the insert position and Fill_SequenceNo.
                dataGridView1[10, intNr].Value = "I";
                dataGridView1[11, intNr].Value = txtColor.Text;
                dataGridView1[24, intNr].Value = txtItemRemarks.Text;
                dataGridView1[28, intNr].Value = txtPcs.Text.ToString();
                dataGridView1[29, intNr].Value = txtMeterQty.Text.ToString();
                // Column 31 records the unit as "P" or "M" and column 32 the quantity in that
                // unit; this test is exact, so any text other than "PCS" is stored as meters.
                if (cmbPCSMtrs.Text == "PCS")
                    dataGridView1[31, intNr].Value = "P";
                else
                    dataGridView1[31, intNr].Value = "M";
                if (cmbPCSMtrs.Text == "PCS")
                    dataGridView1[32, intNr].Value = txtPcs.Text.ToString();
                else
                    dataGridView1[32, intNr].Value = txtMeterQty.Text.ToString();
                dataGridView1[33, intNr].Value = txtPcs.Text.ToString();
                // The rate is stored as a double, while the quantities and the amount are stored
                // as text.
                dataGridView1[34, intNr].Value = double.Parse(txtRate.Text.ToString());
                double x;
                x = 0;
                // The amount in column 35 is the quantity in the chosen unit times the rate, e.g.
                // 10 pcs at 25.5 gives 255, or 12.5 meters at 40 gives 500.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    x = Convert.ToDouble(txtPcs.Text);
                    double y = Convert.ToDouble(txtRate.Text);
                    double z = x * y;
                    dataGridView1[35, intNr].Value = z.ToString();
                }
                else
                {
                    if ((txtMeterQty.Text != null) && (txtMeterQty.Text.ToString() != ""))
                        x = Convert.ToDouble(txtMeterQty.Text);
                    double y = Convert.ToDouble(txtRate.Text);
                    double z = x * y;
                    dataGridView1[35, intNr].Value = z.ToString();
                }
                // Column 21 receives the item remarks as well as column 24.
                dataGridView1[21, intNr].Value = txtItemRemarks.Text;
                // The current cell moves to the last row and then to the written row, leaving the
                // written row selected.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, intNr];
                // txtP and txtTotal are read from whichever row is last in the grid, columns 28
                // and 35, which need not be the row just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Resetting Flag to "N" ends edit mode, so the next add inserts again unless a row
                // is loaded first.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception Ex)
            {
                // The error text joins the form name, this method's name, the exception message
                // and its source; it is shown to the user and written to the exception log, and
                // the method returns without rethrowing. Every other method here handles errors
                // the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Set_Add_Item_In_Grid

        #region Clear_GridTextBoxes
        /// <summary>
        /// Resets the item editor for the next entry: the unit list is rebuilt as PCS and MTRS with
        /// MTRS selected, focus goes to the group combo, and IntRow becomes -1, which matches no
        /// row, so the next duplicate scan skips nothing. Flag is left alone; SetAddItemNew sets it
        /// to "N" before calling this.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                this.alstItem.Clear();
                txtMeterQty.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                this.cmbPCSMtrs.Items.Clear();
                this.cmbPCSMtrs.Items.Add("PCS");
                this.cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                this.cmbGroup.Focus();
                txtColor.Text = "";
                IntRow = -1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Clear_GridTextBoxes

        #region Fill_Control_with_Data
        /// <summary>
        /// Loads the saved purchase with the given id into the header, then rebuilds the grid and
        /// totals. The steps run in order: header fields, SRFlag, Fillgv, FillSetChargesAndTotal,
        /// view-mode locking, received amount, and finally the stored bill amount.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // Ids are turned into int through their text, so a value outside the int range
                // throws and ends in the catch block.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // The sales account combo is matched by each item's Value against the stored
                // account id and shows that item's Text; if nothing matches, the combo text stays
                // as it was.
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem ObjGrp = new AmisysItem();
                    ObjGrp = (AmisysItem)cmbsales.Items[i];
                    if (ObjGrp.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                        cmbsales.Text = ObjGrp.Text;
                }

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                // Stored "Cash" shows as Cash Purchase and any other value as Credit Purchase;
                // commission flag 'Q' shows Qty and anything else shows Rate.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                    cmbCashCredit.Text = "Cash Purchase";
                else
                    cmbCashCredit.Text = "Credit Purchase";
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                    cmbComm.Text = "Qty";
                else
                    cmbComm.Text = "Rate";

                // A purchase with challan ids has its customer picker disabled; SetAddItemNew also
                // uses strChallanId to decide whether new rows get an SRFlag number.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtBaleWeight.Text = ObjInvoice.Weight__IM_Weight.ToString();
                txtMarketing.Text = ObjInvoice.Note1__IM_Note1.ToString();
                txtTempo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();

                #region Get_Send_Total_SRFalg
                // SRFlag is seeded from the stored data so rows added in this session continue
                // that numbering.
                SRFlag = ObjPurchaseDL.GetTotalSRFlag_MAT(Id);
                #endregion

                Fillgv(Id);
                FillSetChargesAndTotal();
                // In View mode the work group box and Save are disabled; any other mode enables
                // them.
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
                // The received amount label and box are made visible only when more than zero has
                // been received; this method does not hide them for zero.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = (ObjInvoice.ReceivedAmount).ToString();
                }
                // Set last, so the total box shows the stored bill amount whatever earlier steps
                // placed there.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Fill_Control_with_Data

        #region Clear_Controls
        /// <summary>
        /// Resets the whole form for a new purchase: general clearing first, then explicit blanking
        /// of pickers and text boxes, refilling of the sales and item group combos, and defaults
        /// taken from the company INI file.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtMarketing.Text = "";
                txtBaleWeight.Text = "";
                txtTempo.Text = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                fill_comboSales();
                Fill_ComboItemGrp();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // The DefaultUnit setting picks the starting unit: "P" selects PCS, and any other
                // value, or a missing key read as "M", selects MTRS.
                string strUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (strUnit == "P")
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                else
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();

                // Cash/credit always starts as Credit Purchase, the first entry added.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // When DefaultPurchaseItem is "T", the item picker is preset to the configured
                // default item with its name looked up, and both quantities start at 1.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                {
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_Control_From_Grid
        /// <summary>
        /// Loads the current grid row back into the item editor and switches to edit mode by
        /// setting IntRow to that row and Flag to "E", so the next SetAddItemNew overwrites it. A
        /// row is skipped, leaving the editor and Flag unchanged, if column 10 is empty or not "I",
        /// or if column 1 contains a "T" anywhere.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                if ((dataGridView1[10, row.Index].Value != null) && (dataGridView1[10, row.Index].Value.ToString() != ""))
                {
                    if (!dataGridView1[1, row.Index].Value.ToString().Contains("T"))
                    {
                        if (dataGridView1[10, row.Index].Value.ToString() == "I")
                        {
                            IntRow = row.Index;
                            GrpId = int.Parse(this.dataGridView1[2, row.Index].Value.ToString());
                            string strGroup = dataGridView1[3, row.Index].Value.ToString();
                            this.cmbGroup.Text = strGroup.ToString();
                            alstItem.SelGroup = strGroup.ToString();
                            alstItem.SelGroupId = GrpId;
                            int intItem = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                            string strItem = dataGridView1[5, row.Index].Value.ToString();
                            alstItem.SelText = strItem.ToString();
                            alstItem.SelId = intItem;
                            txtColor.Text = dataGridView1[11, row.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[24, row.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, row.Index].Value.ToString();
                            txtMeterQty.Text = dataGridView1[29, row.Index].Value.ToString();
                            // The stored unit letter maps back to the combo: "P" to PCS, anything
                            // else to MTRS; column 34 gives back the rate.
                            string strPOqty = dataGridView1[31, row.Index].Value.ToString();
                            if (strPOqty == "P")
                                cmbPCSMtrs.Text = "PCS";
                            else
                                cmbPCSMtrs.Text = "MTRS";
                            txtRate.Text = dataGridView1[34, row.Index].Value.ToString();
                            // The pieces and rate are appended to LogMessage, which keeps growing
                            // across edits until a catch block here replaces it.
                            LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Delet_Row_From_ItemGridView_Object
        /// <summary>
        /// Confirms a row deletion with the user and has the signature of a DataGridView
        /// UserDeletingRow handler. Yes lets the deletion proceed and, when blnGridChanged is true,
        /// recalculates the grid through InvoiceGridCalculate with "F". No cancels the deletion and
        /// makes the row visible again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(System.Object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                System.Windows.Forms.DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        e.Cancel = true;
                        if ((e.Cancel == true))
                        {
                            e.Row.Visible = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers column 0 of every item row with its row index, matching the numbering
        /// SetAddItemNew gives new rows. Example: with items at 1, 2 and 3, deleting index 2 moves
        /// the last item up, so the items now at 1 and 2 are numbered 1 and 2. Rows not marked "I"
        /// keep their column 0.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Rcnt = dataGridView1.Rows.Count;
                for (int i = 0; i < Rcnt; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Delete_Row_From_ItemGridView_Object

        /// <summary>
        /// Moves focus to the item picker, with the same error handling as the other methods.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Takes a comma-separated string of five fields and writes them into the given grid row:
        /// the first into column 31, the second parsed as a double into column 5, the third into
        /// column 34, the fourth into column 2, and the fifth decides the final column 34 text.
        /// Each step cuts off the field before the next comma and keeps the rest.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strFlag, strValue, strTemp;
                strTemp = strPerc;
                // For "A,5,100,12,#" the first comma is at 1, so strFlag is "A" and the rest is
                // Substring(2, 12 - 1 - 1 = 10), which is "5,100,12,#". Repeating gives "5", then
                // "100", then "12", and "#" is left as strType. With fewer than five fields
                // IndexOf returns -1 and Substring throws, ending in the catch block.
                strFlag = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strFlag.Length - 1);
                string strSymbol = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strSymbol.Length - 1);
                // A second field that is not a number throws here, before anything has been
                // written to the row.
                double dblPerc = Convert.ToDouble(strSymbol);
                string strRate = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strRate.Length - 1);
                string strType, strItemId;
                strItemId = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strItemId.Length - 1);
                strType = strTemp;
                dataGridView1[31, intRow].Value = strFlag;
                dataGridView1[5, intRow].Value = dblPerc.ToString();
                dataGridView1[34, intRow].Value = strRate;
                dataGridView1[2, intRow].Value = strItemId;
                // A type of "#" leaves the rate as given; any other type is appended to it, so
                // rate "100" with type "%" gives "100%".
                if (strType == "#")
                {
                    dataGridView1[34, intRow].Value = strRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strRate + strType;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

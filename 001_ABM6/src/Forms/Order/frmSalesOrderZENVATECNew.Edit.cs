/*
 * Loads a saved sales order into this form for editing, and holds the form's small key and date
 * handlers. Fill_ControlsWithData reads the order header into the shared table dt and copies it
 * into ObjInvoice and the controls. It calls Fill_AdvancePayment when the advance flag is set,
 * then Fillgv to insert the item rows, then FillSetChargesAndTotal to write the header totals into
 * the 33 footer rows at the end of the grid. The order matters: GvId must be set before
 * Fill_AdvancePayment reads it, and the footer is written after the item grid is recalculated,
 * while dt still holds the header. Each method catches its own exceptions, shows the message and
 * writes it to the exception log, so a failure stops only that method's remaining steps.
 */
#region ////---- Using----///
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObbeNix;
using LorraTor;
using IxveRix;
using IxveRix.DataLayer;
using IxveRix.Defination;
using MySql.Data.MySqlClient;
using Weldano;
using ABM6_Voucher;

#endregion
namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderZENVATECNew : Form
    {
        #region ////.....Fill_ControlsWithData......//

        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {

                // Read_SalesOrder_ZENVATEC fills the field this.dt by ref with the header of order
                // Id. Only row 0 is used below, and with no rows the form is left untouched.
                ObjOrderDL.Read_SalesOrder_ZENVATEC(Id, "O", ref this.dt);

                if (this.dt.Rows.Count > 0)
                {
                    // GvId and ObjInvoice.Id__IM_Id both take IM_Id, and Fill_AdvancePayment reads
                    // GvId, so this must come before that call. Any Convert on an empty or DBNull
                    // column throws FormatException and jumps to the catch, leaving the later
                    // controls with their previous values.
                    GvId = Convert.ToInt64(this.dt.Rows[0]["IM_Id"].ToString());
                    ObjInvoice.Id__IM_Id = Convert.ToInt64(this.dt.Rows[0]["IM_Id"].ToString());
                    ObjInvoice.MacId__IM_MacId = Convert.ToInt32(this.dt.Rows[0]["IM_MacId"].ToString());
                    ObjInvoice.RecordId__IM_RecId = Convert.ToInt32(this.dt.Rows[0]["IM_RecId"].ToString());
                    ObjInvoice.UserId__IM_UserId = Convert.ToInt32(this.dt.Rows[0]["IM_UserId"].ToString());
                    ObjInvoice.Type__IM_Type = this.dt.Rows[0]["IM_Type"].ToString();
                    ObjInvoice.Year__IM_Year = this.dt.Rows[0]["IM_Year"].ToString();
                    // Each lookup list gets its display text and then its id from the same row;
                    // int.Parse throws if the id column is empty.
                    alstCustomer.SelText = this.dt.Rows[0]["CustName"].ToString();
                    alstCustomer.SelId = int.Parse(this.dt.Rows[0]["IM_CustId"].ToString());
                    dtpDate.Value = Convert.ToDateTime(this.dt.Rows[0]["IM_Date"].ToString());
                    txtAccNo.Text = this.dt.Rows[0]["IM_InvNo"].ToString();
                    txtSuffix.Text = this.dt.Rows[0]["IM_Suffix"].ToString();
                    txtorderNo.Text = this.dt.Rows[0]["IM_OrderNo"].ToString();
                    // This is set after dtpDate, so the stored order date replaces whatever
                    // dtpDate_ValueChanged copied into this picker a few lines above.
                    dtpChallanDate.Value = Convert.ToDateTime(this.dt.Rows[0]["IM_OrderDate"].ToString());
                    txtRemarks.Text = this.dt.Rows[0]["IM_Remarks1"].ToString();
                    txtpymtdays.Text = this.dt.Rows[0]["IM_PymtDays"].ToString();
                    txtDiscDays.Text = this.dt.Rows[0]["IM_NetPymtDays"].ToString();
                    txtpymtterms.Text = this.dt.Rows[0]["IM_PaymentRemarks"].ToString();
                    txtSpecialDisc.Text = this.dt.Rows[0]["IM_Remarks2"].ToString();
                    txtWholesaleDisc.Text = this.dt.Rows[0]["IM_Remarks3"].ToString();
                    txtDeliveryAt.Text = this.dt.Rows[0]["IM_DeliveryAt"].ToString();
                    alstAgent.SelText = this.dt.Rows[0]["AgentName"].ToString();
                    alstAgent.SelId = int.Parse(this.dt.Rows[0]["IM_AgentId"].ToString());
                    alstSalesMan.SelText = this.dt.Rows[0]["SalesMan"].ToString();
                    alstSalesMan.SelId = int.Parse(this.dt.Rows[0]["IM_SalesManId"].ToString());
                    alstTransport.SelText = this.dt.Rows[0]["TransportName"].ToString();
                    alstTransport.SelId = int.Parse(this.dt.Rows[0]["IM_TransportId"].ToString());
                    txtSalesManPer.Text = this.dt.Rows[0]["IM_SComm"].ToString();
                    cmbSCommtype.Text = this.dt.Rows[0]["IM_SCommType"].ToString();
                    // long.Parse needs whole-number text, so a value such as "3.5" or an empty
                    // column throws; the parsed value is then stored as a double.
                    ObjInvoice.CommId__IM_CommId = (double)(long.Parse(this.dt.Rows[0]["IM_CommId"].ToString()));
                    alstHaste.SelText = this.dt.Rows[0]["HasteName"].ToString();
                    alstHaste.SelId = int.Parse(this.dt.Rows[0]["IM_HasteId"].ToString());
                    // Both check boxes are cleared first, so they end unchecked unless the stored
                    // flag says otherwise; when CopyFlag is "T" the stored flags are not read at
                    // all.
                    ChkCancelOrder.Checked = false;
                    if (CopyFlag != "T")
                    {
                        // A DataRow returns DBNull rather than null for a missing value, and
                        // DBNull.ToString() is empty, so the empty-string test is what skips unset
                        // values. Only the exact text "T" checks the box.
                        if (this.dt.Rows[0]["IM_Note3"] != null && this.dt.Rows[0]["IM_Note3"].ToString() != "")
                        {
                            if (this.dt.Rows[0]["IM_Note3"].ToString() == "T")
                            {
                                ChkCancelOrder.Checked = true;
                            }
                            else
                            {
                                ChkCancelOrder.Checked = false;
                            }
                        }
                    }
                    chkAdvance.Checked = false;
                    if (CopyFlag != "T")
                    {
                        if (this.dt.Rows[0]["IM_Note2"] != null && this.dt.Rows[0]["IM_Note2"].ToString() != "")
                        {
                            if (this.dt.Rows[0]["IM_Note2"].ToString() == "T")
                            {
                                // Fill_AdvancePayment runs only when IM_Note2 is "T" and CopyFlag
                                // is not "T"; it finds the receipt through the GvId set above.
                                chkAdvance.Checked = true;
                                Fill_AdvancePayment();
                            }
                            else
                            {
                                chkAdvance.Checked = false;
                            }
                        }
                    }

                    // Fillgv reads the item lines into its own local table, so this.dt still holds
                    // the header when FillSetChargesAndTotal reads it next.
                    Fillgv(Id);

                    // Runs after Fillgv so the footer rows, which are addressed from the end of
                    // the grid, receive the stored totals after the grid calculation and below
                    // every inserted item row.
                    FillSetChargesAndTotal();
                    // This button is shown only when a header row was found for Id.
                    btnUpdateColor.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // The log line joins the form's Name, the running method's name, the exception
                // message and its source; it is shown and then written to the exception log, and
                // the method returns with whatever was already set.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //------------------------------------------------------------------------//
        
        public void Fill_AdvancePayment()
        {
            try
            {
                // Reads the advance receipt linked to GvId into a local table; with no rows
                // nothing on the form or on ObjReceipt changes. With a row, ObjReceipt takes the
                // stored voucher identity, and the controls take the account, amount, cheque
                // details and the adjusted amount.
                DataTable oReceiptDt = new DataTable();
                this.ObjOrderDL.Read_AdvancePayment(this.GvId, ref oReceiptDt, 0);

                if (oReceiptDt.Rows.Count > 0)
                {
                    // The user id comes from the current Program.UserId rather than the stored
                    // voucher, and the year below from Program.CurrentYear; prefix, type and
                    // ReferenceFlag are fixed texts.
                    this.ObjReceipt.UserId__V_UserId = Program.UserId;

                    this.ObjReceipt.ID__V_Id = long.Parse(oReceiptDt.Rows[0]["V_Id"].ToString());
                    this.ObjReceipt.MacId__V_MacId = int.Parse(oReceiptDt.Rows[0]["V_MacId"].ToString());
                    this.ObjReceipt.RecordId__V_RecId = long.Parse(oReceiptDt.Rows[0]["V_RecId"].ToString());

                    this.ObjReceipt.Prefix__V_Prefix = "RC";
                    this.ObjReceipt.Year__V_Year = Program.CurrentYear;

                    this.ObjReceipt.VchNo__V_VchNo = int.Parse(oReceiptDt.Rows[0]["V_VchNo"].ToString());
                    this.ObjReceipt.VoucherNo__V_VoucherNo = oReceiptDt.Rows[0]["V_VoucherNo"].ToString();

                    this.ObjReceipt.VoucherType__V_Type = "Receipt";

                    // V_Date is copied only when present; otherwise VoucherDate__V_Date keeps
                    // whatever ObjReceipt already held.
                    if (oReceiptDt.Rows[0]["V_Date"] != null && oReceiptDt.Rows[0]["V_Date"].ToString() != "")
                    {
                        this.ObjReceipt.VoucherDate__V_Date = Convert.ToDateTime(oReceiptDt.Rows[0]["V_Date"].ToString());
                    }

                    this.ObjReceipt.ReferenceFlag__V_ReferenceFlag = "F";

                    // Finds the combo item whose Value equals V_AccId and sets Text to its display
                    // text. The loop does not stop at a match, so with duplicate values the last
                    // one wins; with no match Text is left as it was.
                    for (int index = 0; index < this.cmbCashBank.Items.Count; index++)
                    {
                        if (((AmisysItem)this.cmbCashBank.Items[index]).Value.ToString() == oReceiptDt.Rows[0]["V_AccId"].ToString())
                        {
                            this.cmbCashBank.Text = this.cmbCashBank.Items[index].ToString();
                        }
                    }

                    this.txtAmt.Text = oReceiptDt.Rows[0]["V_Amt"].ToString();

                    // ObjReceipt.SaveFlag takes the form's SaveFlag as it is at the time this
                    // runs.
                    this.ObjReceipt.SaveFlag = SaveFlag;

                    // Setting a ComboBox's Text to an item's text selects that item, which is what
                    // this read relies on. If nothing is selected, SelectedItem is null, the Value
                    // call throws, and the catch skips the cheque and reference steps.
                    string slctWeldano = ((AmisysItem)this.cmbCashBank.SelectedItem).Value.ToString();

                    // For the cash account the cheque fields are cleared and dtpChequedate and
                    // BankDate__V_BankDate are left untouched. Any other account takes cheque
                    // number, drawn-on and branch from the row, and each date is copied only when
                    // it is not empty.
                    if (Program.oGlobal.cashAcc.ToString() == slctWeldano.ToString())
                    {
                        this.txtChqno.Text = "";
                        this.txtDrawnOn.Text = "";
                        this.txtBranch.Text = "";
                    }
                    else
                    {
                        this.txtChqno.Text = oReceiptDt.Rows[0]["V_ChqNo"].ToString();
                        if (oReceiptDt.Rows[0]["V_ChqDate"] != null && oReceiptDt.Rows[0]["V_ChqDate"].ToString() != "")
                        {
                            this.dtpChequedate.Value = Convert.ToDateTime(oReceiptDt.Rows[0]["V_ChqDate"].ToString());
                        }
                        this.txtDrawnOn.Text = oReceiptDt.Rows[0]["V_DrawnOn"].ToString();
                        this.txtBranch.Text = oReceiptDt.Rows[0]["V_Branch"].ToString();
                        if (oReceiptDt.Rows[0]["V_BankDate"] != null && oReceiptDt.Rows[0]["V_BankDate"].ToString() != "")
                        {
                            this.ObjReceipt.BankDate__V_BankDate = Convert.ToDateTime(oReceiptDt.Rows[0]["V_BankDate"].ToString());
                        }
                    }
                    double refAmt = 0;
                    // ReadCount_Reference returns a string and also fills refAmt through ref;
                    // refAmt is shown in txtRefAmt even when the string is empty.
                    string slrNo = ObjOrderDL.ReadCount_Reference(ObjReceipt.ID__V_Id, ref refAmt);
                    txtRefAmt.Text = refAmt.ToString();

                    // A non-empty string means the warning is shown and the customer list and
                    // advance check box are disabled, so neither can be changed for this order
                    // from here.
                    if (slrNo.Length > 0)
                    {
                        MessageBox.Show("Advance payment of this order as already been adjusted again bill no  : " + slrNo + " . So you can not Change Customer for this order", "Stop", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Enabled = false;
                        chkAdvance.Enabled = false;
                    }



                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //--------------------------------------------------------------------------------------//
        private void FillSetChargesAndTotal()
        {
            // Writes the stored header amounts into the last 33 grid rows, counted from Rows.Count
            // so the number of item rows above them does not matter. From the top: total 01,
            // charges 01 to 05, total 02, tax 01 to 05, total 03, charges 06 to 10, total 04, tax
            // 06 to 10, total 05, charges 11 to 15, total 06, round-off and bill amount. With
            // fewer than 33 rows an index goes negative, the indexer throws and the catch stops
            // the remaining writes.
            try
            {
                // With 40 grid rows, total 01 lands in row 7, charges 01 in row 8, tax 01 in row
                // 14 and the bill amount in row 39.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = this.dt.Rows[0]["IM_TotalAmt01"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = this.dt.Rows[0]["IM_Charges01Desc"].ToString();
                // ReversSetChargesPerc writes columns 31, 5, 34 and 2 of the same row, so it does
                // not disturb the description in column 3 or the amount written to column 35 next.
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, this.dt.Rows[0]["IM_Charges01Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = this.dt.Rows[0]["IM_Charges01Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = this.dt.Rows[0]["IM_Charges02Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, this.dt.Rows[0]["IM_Charges02Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = this.dt.Rows[0]["IM_Charges02Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = this.dt.Rows[0]["IM_Charges03Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, this.dt.Rows[0]["IM_Charges03Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = this.dt.Rows[0]["IM_Charges03Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = this.dt.Rows[0]["IM_Charges04Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, this.dt.Rows[0]["IM_Charges04Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = this.dt.Rows[0]["IM_Charges04Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = this.dt.Rows[0]["IM_Charges05Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, this.dt.Rows[0]["IM_Charges05Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = this.dt.Rows[0]["IM_Charges05Amt"].ToString();
                // Total rows take only an amount in column 35; they get no description and no Perc
                // text.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = this.dt.Rows[0]["IM_TotalAmt02"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = this.dt.Rows[0]["IM_Tax01Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, this.dt.Rows[0]["IM_Tax01Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = this.dt.Rows[0]["IM_Tax01Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = this.dt.Rows[0]["IM_Tax02Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, this.dt.Rows[0]["IM_Tax02Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = this.dt.Rows[0]["IM_Tax02Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = this.dt.Rows[0]["IM_Tax03Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, this.dt.Rows[0]["IM_Tax03Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = this.dt.Rows[0]["IM_Tax03Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = this.dt.Rows[0]["IM_Tax04Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, this.dt.Rows[0]["IM_Tax04Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = this.dt.Rows[0]["IM_Tax04Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = this.dt.Rows[0]["IM_Tax05Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, this.dt.Rows[0]["IM_Tax05Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = this.dt.Rows[0]["IM_Tax05Amt"].ToString();
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = this.dt.Rows[0]["IM_TotalAmt03"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = this.dt.Rows[0]["IM_Charges06Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, this.dt.Rows[0]["IM_Charges06Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = this.dt.Rows[0]["IM_Charges06Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = this.dt.Rows[0]["IM_Charges07Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, this.dt.Rows[0]["IM_Charges07Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = this.dt.Rows[0]["IM_Charges07Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = this.dt.Rows[0]["IM_Charges08Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, this.dt.Rows[0]["IM_Charges08Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = this.dt.Rows[0]["IM_Charges08Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = this.dt.Rows[0]["IM_Charges09Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, this.dt.Rows[0]["IM_Charges09Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = this.dt.Rows[0]["IM_Charges09Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = this.dt.Rows[0]["IM_Charges10Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, this.dt.Rows[0]["IM_Charges10Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = this.dt.Rows[0]["IM_Charges10Amt"].ToString();
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = this.dt.Rows[0]["IM_TotalAmt04"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = this.dt.Rows[0]["IM_Tax06Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, this.dt.Rows[0]["IM_Tax06Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = this.dt.Rows[0]["IM_Tax06Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = this.dt.Rows[0]["IM_Tax07Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, this.dt.Rows[0]["IM_Tax07Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = this.dt.Rows[0]["IM_Tax07Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = this.dt.Rows[0]["IM_Tax08Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, this.dt.Rows[0]["IM_Tax08Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = this.dt.Rows[0]["IM_Tax08Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = this.dt.Rows[0]["IM_Tax09Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, this.dt.Rows[0]["IM_Tax09Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = this.dt.Rows[0]["IM_Tax09Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = this.dt.Rows[0]["IM_Tax10Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, this.dt.Rows[0]["IM_Tax10Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = this.dt.Rows[0]["IM_Tax10Amt"].ToString();
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = this.dt.Rows[0]["IM_TotalAmt05"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = this.dt.Rows[0]["IM_Charges11Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, this.dt.Rows[0]["IM_Charges11Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = this.dt.Rows[0]["IM_Charges11Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = this.dt.Rows[0]["IM_Charges12Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, this.dt.Rows[0]["IM_Charges12Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = this.dt.Rows[0]["IM_Charges12Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = this.dt.Rows[0]["IM_Charges13Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, this.dt.Rows[0]["IM_Charges13Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = this.dt.Rows[0]["IM_Charges13Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = this.dt.Rows[0]["IM_Charges14Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, this.dt.Rows[0]["IM_Charges14Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = this.dt.Rows[0]["IM_Charges14Amt"].ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = this.dt.Rows[0]["IM_Charges15Desc"].ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, this.dt.Rows[0]["IM_Charges15Perc"].ToString());
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = this.dt.Rows[0]["IM_Charges15Amt"].ToString();
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = this.dt.Rows[0]["IM_TotalAmt06"].ToString();
                // Round-off and bill amount fill the last two rows of the grid.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = this.dt.Rows[0]["IM_RndOff"].ToString();
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = this.dt.Rows[0]["IM_BillAmt"].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the item rows of the grid from the stored order lines, one grid row per line,
        /// then recalculates the grid once. Its effects are the grid contents, the row colours and
        /// the enabled state of ChkCancelOrder.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                AddColumns();
                // This local dt hides the field this.dt inside Fillgv, so the header table that
                // FillSetChargesAndTotal reads afterwards is left intact.
                DataTable dt = new DataTable();
                this.ObjOrderDL.Read_SalesOrderTra_ZENVATEC(Id, ref dt, "S");
                // The flag stays false while cells are filled and is set back after the grid is
                // recalculated. If an exception is thrown part way, the catch sets it back.
                blnGridChanged = false;
                for (int temp = 0; temp < dt.Rows.Count; temp++)
                {
                    // Each line is inserted at index temp + 1, which needs at least one row
                    // already in the grid. Row 0 stays first, the lines follow in read order, and
                    // the rows already below, including the 33 footer rows, move down. Three lines
                    // land in rows 1 to 3 and are numbered 1 to 3 in column 0.
                    dataGridView1.Rows.Insert(temp + 1, 1);
                    dataGridView1[0, temp + 1].Value = temp + 1;
                    dataGridView1[1, temp + 1].Value = dt.Rows[temp]["IT_Id"].ToString();
                    dataGridView1[2, temp + 1].Value = dt.Rows[temp]["GrpNo"].ToString();
                    dataGridView1[3, temp + 1].Value = dt.Rows[temp]["GrpName"].ToString();
                    dataGridView1[4, temp + 1].Value = dt.Rows[temp]["IT_ItemId"].ToString();
                    dataGridView1[5, temp + 1].Value = dt.Rows[temp]["ItemName"].ToString();
                    dataGridView1[6, temp + 1].Value = dt.Rows[temp]["IT_Extra4"].ToString();
                    // Column 10 takes the fixed marker "I", so the size quantities skip it: XS, S
                    // and M go in columns 7 to 9, and L to 10XL in columns 11 to 21.
                    dataGridView1[10, temp + 1].Value = "I";
                    dataGridView1[7, temp + 1].Value = dt.Rows[temp]["IT_XS"].ToString();
                    dataGridView1[8, temp + 1].Value = dt.Rows[temp]["IT_S"].ToString();
                    dataGridView1[9, temp + 1].Value = dt.Rows[temp]["IT_M"].ToString();
                    dataGridView1[11, temp + 1].Value = dt.Rows[temp]["IT_L"].ToString();
                    dataGridView1[12, temp + 1].Value = dt.Rows[temp]["IT_XL"].ToString();
                    dataGridView1[13, temp + 1].Value = dt.Rows[temp]["IT_2XL"].ToString();
                    dataGridView1[14, temp + 1].Value = dt.Rows[temp]["IT_3XL"].ToString();
                    dataGridView1[15, temp + 1].Value = dt.Rows[temp]["IT_4XL"].ToString();
                    dataGridView1[16, temp + 1].Value = dt.Rows[temp]["IT_5XL"].ToString();
                    dataGridView1[17, temp + 1].Value = dt.Rows[temp]["IT_6XL"].ToString();
                    dataGridView1[18, temp + 1].Value = dt.Rows[temp]["IT_7XL"].ToString();
                    dataGridView1[19, temp + 1].Value = dt.Rows[temp]["IT_8XL"].ToString();
                    dataGridView1[20, temp + 1].Value = dt.Rows[temp]["IT_9XL"].ToString();
                    dataGridView1[21, temp + 1].Value = dt.Rows[temp]["IT_10XL"].ToString();
                    dataGridView1[25, temp + 1].Value = dt.Rows[temp]["RcvdQty"].ToString();
                    if (Convert.ToDouble(dt.Rows[temp]["PendingQty"].ToString()) == 0)
                    {
                        dataGridView1.Rows[temp + 1].DefaultCellStyle.BackColor = Color.LightGreen;
                        ChkCancelOrder.Enabled = false;
                    }
                    else if (Convert.ToDouble(dt.Rows[temp]["RcvdQty"].ToString()) > 0)
                    {
                        dataGridView1.Rows[temp + 1].DefaultCellStyle.BackColor = Color.LightBlue;
                        ChkCancelOrder.Enabled = false;
                    }
                    dataGridView1[24, temp + 1].Value = dt.Rows[temp]["ColorCode"].ToString();
                    dataGridView1[23, temp + 1].Value = dt.Rows[temp]["ColorIds"].ToString();
                    dataGridView1[27, temp + 1].Value = dt.Rows[temp]["IT_Cut"].ToString();
                    dataGridView1[28, temp + 1].Value = dt.Rows[temp]["TotalPcs"].ToString();
                    dataGridView1[31, temp + 1].Value = dt.Rows[temp]["IT_RateType"].ToString();
                    dataGridView1[34, temp + 1].Value = dt.Rows[temp]["IT_Rate"].ToString();
                    dataGridView1[35, temp + 1].Value = dt.Rows[temp]["IT_SubTotal"].ToString();
                    // An IT_Extra1 of "T" sets the last grid column of this row to true, unless
                    // CopyFlag is "T"; otherwise that cell keeps its default.
                    string Ext1 = dt.Rows[temp]["IT_Extra1"].ToString();
                     if (CopyFlag != "T")
                    {
                        if (Ext1 == "T")
                        {
                            dataGridView1[dataGridView1.Columns.Count - 1, temp + 1].Value = true;
                        }
                    }
                }
                // The calculation runs once, after all lines are in place; Fill_ControlsWithData
                // calls FillSetChargesAndTotal after Fillgv returns, so the stored header values
                // are written into the footer after this calculation.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                blnGridChanged = true;
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Unpacks a comma-separated Perc text into the columns of one footer row; empty text
        /// returns at once and leaves the row unchanged. The parts, in order, are strTaxType,
        /// strAcCode, strPerc1, strSetRound and strRnd, which is everything after the fourth comma.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTempPerc = "";
                if (strPerc == "")
                {
                    return;
                }
                strTempPerc = strPerc;
                // Each step takes the text before the first comma and keeps what follows it; the
                // kept length is the remaining length minus the field minus one comma. Tracing
                // "P,0012,5,T,#" gives "P", "0012", "5", "T" and "#". With fewer than four commas
                // IndexOf returns -1, Substring throws, and the catch reports it.
                string strTaxType = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strTaxType.Length - 1);
                string strAcCode = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strAcCode.Length - 1);
                // Passing through double normalises the code text, so "0012" is written to column
                // 5 as "12"; a non-numeric code throws FormatException.
                double dblAcCode = Convert.ToDouble(strAcCode);
                string strPerc1 = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strPerc1.Length - 1);
                string strSetRound = strTempPerc.Substring(0, strTempPerc.IndexOf(','));
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(',') + 1, strTempPerc.Length - strSetRound.Length - 1);
                string strRnd;
                strRnd = strTempPerc;
                dataGridView1[31, intRow].Value = strTaxType;
                dataGridView1[5, intRow].Value = dblAcCode.ToString();
                dataGridView1[34, intRow].Value = strPerc1;
                dataGridView1[2, intRow].Value = strSetRound;
                // A strRnd of "#" leaves column 34 holding strPerc1 alone; any other text is
                // appended to it, so "5" with "U" becomes "5U".
                if (strRnd == "#")
                {
                    dataGridView1[34, intRow].Value = strPerc1;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPerc1 + strRnd;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through digits as judged by char.IsDigit, which also accepts non-ASCII digits, plus
        /// backspace (8) and the period (46); any other key is marked handled and is not typed.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stricter than the payment-days filter: only ASCII '0' to '9' and backspace pass, so no
        /// decimal point can be typed.
        /// </summary>
        private void txtAccNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter (13) is turned into a Tab keystroke sent to the active window, which moves focus
        /// to the next control in tab order.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the order date into dtpChallanDate. The round trip through ToString and
        /// Convert.ToDateTime uses the current culture and drops fractions of a second.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.dtpChallanDate.Value = Convert.ToDateTime(this.dtpDate.Value.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the four global selection ids and stores a new form instance, not yet displayed,
        /// in Program.frmZOrderSalesNew, so code that opens the form through that field gets a
        /// fresh instance rather than this closed one.
        /// </summary>
        private void frmSalesOrderZENVATECNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZOrderSalesNew = new frmSalesOrderZENVATECNew();
        }



        #endregion
    }

}

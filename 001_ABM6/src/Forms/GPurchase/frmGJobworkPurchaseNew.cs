/*
 * Form logic for entering a jobwork purchase. Set_DataObject copies the header controls into the
 * shared purchase object ObjInvoice and appends their text to MasterLogString. It then runs
 * SetChargesAndTotal and SetAddLess, derives the reference amount and cleared flag, and rebuilds
 * the item list from grid rows marked "I". Fillgv does the reverse for saved items: it reads them
 * through ObjPurchaseDL and writes them into the same grid column indexes that Set_DataObject
 * reads, starting at row 1. KeyPressValidation filters numeric typing, and fill_comboTDS fills the
 * TDS combo that Set_DataObject later reads. Every method catches its own exceptions, shows and
 * logs them, and never rethrows, so callers get no failure signal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseNew : Form
    {
        #region Varibale & Objects...

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Copied once when the form instance is created, so a later change to the global value
        /// does not reach an already open form.
        /// </summary>
        private double TcsPer = Program.oGlobal.TcsPer;

        /// <summary>
        /// Set_DataObject only appends to this string and never clears it, so text from every
        /// earlier call stays in front of the new text.
        /// </summary>
        public string MasterLogString = "";

        /// <summary>
        /// Set_DataObject reassigns this at the start of the item loop, then appends to it and
        /// writes the whole string after each item row, so each log entry repeats the text of the
        /// rows before it.
        /// </summary>
        public string TransactionLogString = "";

        double Discount = 0;
        double ClosingBal = 0;
        double CreaditLimit = 0;
        private string TDSRoundOffFlag = "";

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// One purchase object lives as long as the form, and Set_DataObject overwrites its fields
        /// in place. Fields set only under a condition (bale count, agent commission, payment days,
        /// TDS account, address, GST number) keep their earlier values when their input is blank or
        /// missing.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Both data-layer objects are built when the form is created, with the company and global
        /// objects held by Program at that moment.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);

        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        #endregion Objects...

        public frmGJobworkPurchaseNew()
        {
            // Must run before any control is touched, because every method here reads or writes
            // designer-created controls.
            InitializeComponent();
        }

        #region Status and Mode variables...
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject checks for "New" to decide whether to stamp EntryDate and whether to
        /// reread the TDS round-off flag from the company INI file.
        /// </summary>
        public string SaveFlag = "New";
        #endregion           
        
        #region Set, Move and  Manage Fields...
        /// <summary>
        /// Fillgv resets this to false after loading rows.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Stored unchanged into Note3 of the purchase object by Set_DataObject.
        /// </summary>
        public string PFlag = "";
        /// <summary>
        /// Copied as-is into ChallanIds of the purchase object when the data is set.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Defaults to "T" and is stored into DeliveryPaidFlag on every Set_DataObject call.
        /// </summary>
        public string ProcessStockSaveFlag = "T";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        #endregion

        #region Amisys Setting Variables 
        bool blnDateWiseNumber = false;
        #endregion

        #region Set Data...

        /// <summary>
        /// Fills ObjInvoice from the form and grid before it is saved. It returns early, with a
        /// warning, when no customer is chosen. A parse or cast failure part way stops at the
        /// catch, leaving the fields assigned before it changed.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");

                // This check comes before any assignment, so ObjInvoice is left untouched when no
                // customer is chosen.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                // Set Basic Fields...
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // SelectedValue.ToString() throws when a combo has no selection, and Int32.Parse
                // throws on non-numeric text; either way control jumps to the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.Note3__IM_Note3 = PFlag;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // A blank or non-numeric invoice number makes Int32.Parse throw, so nothing after
                // this line is set.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                // The flag comes from the "Common" section, key "GSTTDSRoundOff", of the company
                // INI file, with "T" as the default when the key is absent. When editing, a
                // non-empty flag already on the object is kept.
                if (SaveFlag == "New" || ObjInvoice.TDSRndFlag__IM_TDSRndFlag == "")
                    ObjInvoice.TDSRndFlag__IM_TDSRndFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "GSTTDSRoundOff", "T");

                ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = ProcessStockSaveFlag;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                // Only the exact text "Cash Purchase" gives "Cash". Any other text, including an
                // empty combo, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // With no selected item, address and GST number keep whatever the object held
                // before.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                // EntryDate is stamped only for a new entry, while ModifiedDate below is refreshed
                // on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day, so only the calendar date is
                // stored.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // SelId is converted through its string form, so a value outside Int32 range
                // throws OverflowException.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // Convert.ToInt16 throws OverflowException above 32767 and FormatException on
                // non-numeric text; both go to the catch.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The log line uses the full LR date value with its time, while the stored value
                // is the date only.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                // Blank commission or payment-day text leaves the earlier values on the object
                // rather than zeroing them.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());

                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text.ToString());
                }

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject" + "   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;

                // The selected TDS item's Value goes into both TDSAccId and OrderId. If the combo
                // has items but nothing selected, the cast yields null, and reading Value throws
                // into the catch.
                if (cmbTDS.Items.Count > 0)
                {
                    ObjInvoice.TDSAccId = ((Weldano.AmisysItem)(this.cmbTDS.SelectedItem)).Value;
                    ObjInvoice.OrderId__IM_OrderId = ((Weldano.AmisysItem)(this.cmbTDS.SelectedItem)).Value;
                }

                // Only the exact text "Rate" gives 'R'; anything else gives 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }

                // Assumes cmbSales is bound to DataTable rows; any other item type makes this cast
                // throw InvalidCastException.
                DataRowView dr1 = (DataRowView)cmbSales.SelectedItem;
                DataRow row = dr1.Row;

                // AddInStock defaults to "T" and is replaced only by a non-empty value in that
                // column of the chosen sales account row. A DBNull cell converts to an empty
                // string and so keeps "T".
                ObjInvoice.AddInStock__IM_AddInStock = "T";

                if (row["AD_CtPerson5"].ToString() != null && row["AD_CtPerson5"].ToString() != "")
                {
                    ObjInvoice.AddInStock__IM_AddInStock = row["AD_CtPerson5"].ToString();
                }

                // This reads ReceivedAmount before SetChargesAndTotal and SetAddLess run, so it
                // takes the value held at this point.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Both calls run before the steps below, which read GTaxable, charge, tax,
                // round-off and BillAmt values.
                SetChargesAndTotal();
                SetAddLess();
                // This value is always replaced by one of the two branches that follow.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;

                // Reads section "PurchaseJobworkGNew", key "TDSRow", defaulting to "28". When the
                // key is absent or "28", Charges05Amt is subtracted; otherwise Tax06Amt is. Both
                // add RoundOff and Charges15Amt. Example: GTaxable 10000, Charges05Amt 100,
                // RoundOff 0.40, Charges15Amt 50 gives 10000 - 100 + 0.40 + 50 = 9950.40.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "TDSRow", "28") == "28")
                {
                    ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable - ObjInvoice.Charges05Amt__IM_Charges05Amt + ObjInvoice.RoundOff__IM_RndOff + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable - ObjInvoice.Tax06Amt__IM_Tax06Amt + ObjInvoice.RoundOff__IM_RndOff + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }


                // Cleared is "F" only while the bill exceeds the received amount. Example: BillAmt
                // 5000 with 4999.50 received gives "F"; with 5000 received it gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Removes every item left from an earlier call, so rebuilding does not duplicate
                // rows. Going from the last index down keeps each remaining index valid while
                // removing.
                int TotRows = ObjInvoice.InvoiceItemDetail.Count;//Clear Existing Rows, if any...
                if (TotRows > 0)
                {
                    for (int a = TotRows - 1; a >= 0; a--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[a]);
                    }
                }

                TransactionLogString = "frmGJobworkPurchaseNew ~ Set_DataObject" + " Set Transaction Data" + "   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Only rows whose column 10 reads "I" become items, and Fillgv writes "I" into
                // every row it loads. A row with a null column 10 makes ToString throw, which ends
                // the whole method in the catch.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction objTransaction = new ABM6_Invoice.Defination.PurchaseTransaction();

                        // Serial number, Id, item Id and item name are parsed without a blank
                        // check, as are rate type (31) and Total1 (35) below. These cells must
                        // hold values or the conversion throws.
                        objTransaction.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        objTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        objTransaction.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        objTransaction.ItemName = dataGridView1[5, i].Value.ToString();

                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            objTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }

                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            objTransaction.Remark2__IT_Remark2 = dataGridView1[24, i].Value.ToString();
                        }

                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            objTransaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        }

                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            objTransaction.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        }

                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            objTransaction.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        }

                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            objTransaction.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            objTransaction.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }

                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            objTransaction.InvQty__IT_InvQty = System.Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }

                        // Stock quantity follows the rate type. Example: Pcs 4 and Mtrs 120.5 give
                        // 120.5 for type "M" and 4 for any other type.
                        objTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (objTransaction.RateType__IT_RateType == "M")
                        {
                            objTransaction.StockQty__IT_StockQty = objTransaction.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            objTransaction.StockQty__IT_StockQty = objTransaction.Pcs__IT_Pcs;
                        }

                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            objTransaction.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }

                        objTransaction.Total1__IT_Total1 = System.Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            objTransaction.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }

                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            objTransaction.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }

                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            objTransaction.DiscPer__IT_DisPer = System.Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }

                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            objTransaction.DisAmt__IT_DisAmt = System.Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }

                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            objTransaction.TaxablAmt__IT_TaxablAmt = System.Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            objTransaction.CGSTPer__IT_CGSTPer = System.Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }

                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            objTransaction.CGSTAmt__IT_CGSTAmt = System.Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }

                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            objTransaction.SGSTPer__IT_SGSTPer = System.Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }

                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            objTransaction.SGSTAmt__IT_SGSTAmt = System.Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }

                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            objTransaction.IGSTPer__IT_IGSTPer = System.Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }

                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            objTransaction.IGSTAmt__IT_IGSTAmt = System.Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }

                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            objTransaction.TotalGST__IT_TotalGST = System.Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }

                        // A positive IGST percent replaces the total GST read from column 52 with
                        // the IGST amount. Otherwise CGST and SGST are summed. Example: 2.5% and
                        // 25 each gives GSTPer 5 and TotalGST 50.
                        if (objTransaction.IGSTPer__IT_IGSTPer > 0)
                        {
                            objTransaction.GSTPer__IT_GSTPer = objTransaction.IGSTPer__IT_IGSTPer;
                            objTransaction.TotalGST__IT_TotalGST = objTransaction.IGSTAmt__IT_IGSTAmt;
                        }
                        else
                        {
                            objTransaction.GSTPer__IT_GSTPer = objTransaction.SGSTPer__IT_SGSTPer + objTransaction.CGSTPer__IT_CGSTPer;
                            objTransaction.TotalGST__IT_TotalGST = objTransaction.SGSTAmt__IT_SGSTAmt + objTransaction.CGSTAmt__IT_CGSTAmt;

                        }

                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            objTransaction.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        // Items are added in grid order, so their list order matches the row order
                        // on screen.
                        ObjInvoice.InvoiceItemDetail.Add(objTransaction);

                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction" + "   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Set Data...

        /// <summary>
        /// Loads the saved items of purchase Id into the grid using the column indexes that
        /// Set_DataObject reads back. Existing rows are not removed first. Inserting at index 1
        /// needs at least one row already in the grid, or Rows.Insert throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Purchase objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> lstTransaction = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                lstTransaction = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;

                for (int i = 0; i < lstTransaction.Count; i++)
                {
                    // Each pass inserts one row at i + 1, so n loaded items occupy rows 1 to n in
                    // order, and any rows that were at index 1 or later move below them.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Every row gets the header Id passed in, which Set_DataObject reads back as
                    // the item Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = lstTransaction[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lstTransaction[i].GrpName;
                    dataGridView1[4, i + 1].Value = lstTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTransaction[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = lstTransaction[i].ChallanId__IT_ChallanId.ToString();
                    // Marks the row as an item so Set_DataObject turns it back into a transaction.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = lstTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = lstTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = lstTransaction[i].Desc4__IT_Desc4;
                    dataGridView1[24, i + 1].Value = lstTransaction[i].Remark2__IT_Remark2;
                    dataGridView1[31, i + 1].Value = lstTransaction[i].RateType__IT_RateType.ToString();
                    // These three quantities are stored as doubles, the other values as strings.
                    // Set_DataObject converts every cell through ToString, so both forms read back
                    // the same way.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstTransaction[i].Mtrs__IT_Mtrs.ToString());
                    // Stock quantity is shown here, but Set_DataObject recomputes it from the rate
                    // type instead of reading this column.
                    dataGridView1[32, i + 1].Value = lstTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = lstTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTransaction[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, i + 1].Value = lstTransaction[i].HSNCode;
                    dataGridView1[12, i + 1].Value = lstTransaction[i].HSNId__IT_HSNId;
                    dataGridView1[40, i + 1].Value = lstTransaction[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = lstTransaction[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = lstTransaction[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = lstTransaction[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = lstTransaction[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = lstTransaction[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = lstTransaction[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = lstTransaction[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = lstTransaction[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = lstTransaction[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = lstTransaction[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = lstTransaction[i].SubTotal__IT_SubTotal.ToString();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Blocks a keystroke by setting e.Handled to true. Digits and backspace always pass, '.'
        /// passes only while the text has no '.', and '-' only while it has no '-', at any
        /// position. Every other character is blocked, including control keys other than backspace.
        /// Example: with "12.5" typed, '.' is blocked and '-' passes. Only typed keys are checked,
        /// not pasted text.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains(".") && t.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
                else
                {
                    if (t.Text.Contains("."))
                    {
                        if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '-')
                        {
                            e.Handled = true;
                        }
                        else
                            e.Handled = false;
                    }
                    else
                        if (t.Text.Contains("-"))
                        {
                            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                            {
                                e.Handled = true;
                            }
                            else
                                e.Handled = false;
                        }
                        else
                            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.' && e.KeyChar != '-')
                            {
                                e.Handled = true;
                            }
                            else
                                e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGJobworkPurchaseNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");

                // The theme is applied before focus moves to the customer list, the control that
                // Set_DataObject requires to be filled.
                Weldano.AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the TDS combo from the accounts in the group Program.oGlobal.GrpTdsGroup. It
        /// shows the item whose Id equals Program.oGlobal.TDSAcc; if none matches it shows the
        /// first item, and if several match the last one wins. An empty group leaves the combo
        /// empty, so Set_DataObject then skips the TDS assignment.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();

                string GroupNo = "0";
                GroupNo = Program.oGlobal.GrpTdsGroup.ToString();

                List<ABM6_Account.Account> lstGroup = new List<ABM6_Account.Account>();
                lstGroup = Program.ObjAccountDL.ReadAllAccountByGroupNo(GroupNo.ToString(), "", "", "");

                int selIndex = 0;

                if (lstGroup.Count > 0)
                {
                    for (int j = 0; j < lstGroup.Count; j++)
                    {
                        // Each entry keeps the account name for display and the account Id, which
                        // Set_DataObject later reads through the Value property.
                        cmbTDS.Items.Add(new Weldano.AmisysItem(lstGroup[j].Name__AM_AccName.ToString(), lstGroup[j].Id__AM_AccId, lstGroup[j].AccDetails.ContactPerson1__AD_CtPerson1, 0));

                        if (lstGroup[j].Id__AM_AccId == Program.oGlobal.TDSAcc)
                        {
                            selIndex = j;
                        }
                    }

                    // Sets the combo text to the chosen item's string form. This runs only when
                    // the group returned at least one account, so index 0 always exists here.
                    cmbTDS.Text = cmbTDS.Items[selIndex].ToString();
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, the message joins the form name, the method name found
                // by reflection, the exception message and its source, then is shown and written
                // to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Builds a sales invoice and its linked reference entries from this form's controls and two grids,
 * and can also load a stored invoice's lines back into the item grid. Set_DataObject checks that a
 * customer is chosen, copies header fields into the reused ObjInvoice and logs them, calls
 * SetChargesAndTotal, rebuilds the line list from dataGridView1 rows marked "I", then calls
 * Set_TransactionData. That method refills ObjreferenceMLst from DataGridView2, and
 * Set_reference_transactionData adds the detail rows for each entry. Fillgv writes stored lines
 * into the same dataGridView1 columns that Set_DataObject reads, then calls Fill_PendingBill_Edit.
 * Each method catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew1 : Form
    {
        public string Flag  = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject compares this with "New": only then is EntryDate stamped, while
        /// ModifiedDate is set on every call.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv resets this to false before it inserts the loaded rows.
        /// </summary>
        bool blnGridChanged = false;

        /// <summary>
        /// Set_DataObject copies this as it stands into the invoice's ChallanIds field.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        double Discount = 0;
        double ClosingBal = 0;
        double CreaditLimit = 0;
        /// <summary>
        /// Set_DataObject appends header values to this and writes the whole string to the log. The
        /// string keeps growing across calls.
        /// </summary>
        public string MasterLogString  = "";
        /// <summary>
        /// Set_DataObject overwrites this at the start of each line pass, then appends to it once
        /// per item row.
        /// </summary>
        public string TransactionLogString  = "";

        /// <summary>
        /// Set_TransactionData clears and refills this on every call, with one entry for each
        /// DataGridView2 row that has a positive amount in column 11.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// One invoice object is kept for the form's lifetime. Set_DataObject overwrites its fields
        /// and rebuilds its line list on each call, so any field it does not set keeps its earlier
        /// value.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Built with the shared company and global objects from Program.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        public frmGSRPharmaNew1()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Copies controls and grid rows into ObjInvoice, then builds the reference list. Callers
        /// should read ObjInvoice and ObjreferenceMLst only after this returns without showing an
        /// error.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
              
                // With no customer text, the method returns before it touches any field, so
                // ObjInvoice still holds whatever the last call left in it.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                
              
              this.ObjInvoice.UserId__IM_UserId = Program.UserId;
                this.ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // int.Parse runs on the combo boxes' SelectedValue. A combo with nothing selected
                // makes ToString fail, and the catch block at the end reports the error.
                this.ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                this.ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                this.ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The rate list id comes from the selected item's Value, not from SelectedValue,
                // so this combo must hold AmisysItem objects.
                this.ObjInvoice.RateListId__IM_RateListId = ((Weldano.AmisysItem) cmbratelist.SelectedItem).Value;

                
                    this.ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                  MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                this.ObjInvoice.Suffix__IM_Suffix = this.txtSuffix.Text.ToString();
                this.ObjInvoice.Prefix__IM_Prefix = this.txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, which stops the
                // whole build at this point.
                this.ObjInvoice.InvNo__IM_InvNo = int.Parse(this.txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                this.ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                this.ObjInvoice.ChallanNo__IM_ChallanNo = this.txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";

                this.ObjInvoice.LRNo__IM_LRNo = this.txtLrNo.Text;

                this.ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash". Any other text, an empty box
                // included, gives "Credit".
                if (this.cmbCashCredit.Text == "Cash Sale")
                {
                    this.ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    this.ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                this.ObjInvoice.ChallanId__IM_ChallanIds = this.strChallanId;
                // The address and GST number set here from the list item are replaced below by the
                // values from Readaccount_detail. The stored values therefore come from the
                // account read whenever that read succeeds.
                if (this.alstcustomerNew.SelectedItem != null)
                {
                    this.ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    this.ObjInvoice.GSTNo__IM_GSTNo = this.alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account Obj = new ABM6_Account.Account();
                // The account is read again by customer id so the printed address and GST number
                // match the stored account record.
                Obj = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                this.ObjInvoice.CustomerAdd__IM_CustAdd = Obj.AccDetails.PrintingAddress__AD_PrintingAddress;
                this.ObjInvoice.GSTNo__IM_GSTNo = Obj.AccDetails.CGSTNo__AD_CGSTNo;
                if (this.SaveFlag == "New")
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                this.ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day, so only the calendar date is
                // stored. The challan, LR and order dates below follow the same rule.
                this.ObjInvoice.Date__IM_Date = this.dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                this.ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                // The selected id goes through a string and is parsed as Int32, so an id above the
                // Int32 range throws here.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString += " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                this.ObjInvoice.HasteName = this.alstHaste.SelText.ToString();
                MasterLogString += " Haste Name : " + ObjInvoice.HasteName + " ,";
                this.ObjInvoice.BaleNo__IM_BaleNo = this.txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                // When the bales box is empty, NoOfBale is left unchanged and keeps any value set
                // earlier on this reused object.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    this.ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16( txtNoOfBales.Text.ToString());
                    MasterLogString += txtNoOfBales.Text.ToString() + " ,";

                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";

                // The commission percentage and payment days below are set only when their text is
                // present. Otherwise the earlier values on ObjInvoice remain.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
              
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                if (txtpymtdays.Text !=null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                this.ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                this.ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                this.ObjInvoice.Remarks1__IM_Remarks1 = this.txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                this.ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs.
                this.ObjInvoice.NetAmt__IM_NetAmt = this.ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(this.MasterLogString);
                // Totals are worked out here, after the header fields are set. The lines below
                // read GTaxable and BillAmt, so they must stay after this call.
                this.SetChargesAndTotal();
                // RefAmt is copied from GTaxable as it stands after SetChargesAndTotal.
                this.ObjInvoice.RefAmt__IM_RefAmt = this.ObjInvoice.GTaxable__IM_GTaxable; 
                // Reset to zero here, then overwritten in the row loop by each line with a
                // positive discount. With line discounts of 5, 0 and 8, the header ends at 8, the
                // last positive one.
                this.ObjInvoice.DiscPer__IM_DiscPer = 0;
                // The invoice counts as cleared only when the received amount covers the bill. A
                // bill of 1000 with 600 received gives "F". With 1000 received it gives "T".
                if (this.ObjInvoice.BillAmt__IM_BillAmt > this.ObjInvoice.ReceivedAmount)
                    this.ObjInvoice.Cleared__IM_Cleared = "F";
                else
                    this.ObjInvoice.Cleared__IM_Cleared = "T";



                // The line list is emptied before rebuilding so repeated calls don't add the same
                // lines twice. Removing from the last index down keeps each remaining index valid
                // while the list shrinks.
                int Count = this.ObjInvoice.InvoiceItemDetail.Count;
                if (Count > 0)
                {
                    for (int i = Count - 1; i >= 0; i--)
                        this.ObjInvoice.InvoiceItemDetail.Remove(this.ObjInvoice.InvoiceItemDetail[i]);
                }             



                this.TransactionLogString = "frmGSRPharmaNew1 ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                // Only rows with "I" in column 10 become invoice lines. Fillgv sets that marker on
                // every row it loads.
                for (int RowIndex = 0; RowIndex < this.dataGridView1.Rows.Count; RowIndex++)
                {
                    if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                    {

                        ABM6_Invoice.Defination.InvoiceTransaction Objtran = new ABM6_Invoice.Defination.InvoiceTransaction();

                        // Serial number, line id, item id and name are parsed with no empty check,
                        // so a blank cell in these columns throws and stops the whole build.
                        Objtran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, RowIndex].Value.ToString());
                        Objtran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, RowIndex].Value.ToString());
                        Objtran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, RowIndex].Value.ToString());
                        Objtran.ItemName = dataGridView1[5, RowIndex].Value.ToString();
                        // Optional cells follow one pattern: a null or empty cell leaves the new
                        // line's property at its default value.
                        if (dataGridView1[6, RowIndex].Value != null && dataGridView1[6, RowIndex].Value.ToString() != "")
                        {
                            Objtran.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[6, RowIndex].Value.ToString());
                        }
                        Objtran.Extra1__IT_Extra1 = dataGridView1[16, RowIndex].Value.ToString();
                        if (dataGridView1[17, RowIndex].Value != null && dataGridView1[17, RowIndex].Value.ToString() != "")
                        {
                            Objtran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[17, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[18, RowIndex].Value != null && dataGridView1[18, RowIndex].Value.ToString() != "")
                        {
                            Objtran.MRP__IT_MRP = Convert.ToDouble(dataGridView1[18, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[19, RowIndex].Value != null && dataGridView1[19, RowIndex].Value.ToString() != "")
                        {
                            Objtran.PTS__IT_PTS = Convert.ToDouble(dataGridView1[19, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[20, RowIndex].Value != null && dataGridView1[20, RowIndex].Value.ToString() != "")
                        {
                            Objtran.PTR__IT_PTR = Convert.ToDouble(dataGridView1[20, RowIndex].Value.ToString());
                        }

                        if (dataGridView1[14, RowIndex].Value != null && dataGridView1[14, RowIndex].Value.ToString() != "")
                        {
                            Objtran.Packing__IT_Packing = Convert.ToDouble(dataGridView1[14, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[15, RowIndex].Value != null && dataGridView1[15, RowIndex].Value.ToString() != "")
                        {
                            Objtran.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[15, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[28, RowIndex].Value != null && dataGridView1[28, RowIndex].Value.ToString() != "")
                        {
                            Objtran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, RowIndex].Value.ToString());
                        }
                        // Both quantities are pieces plus free pieces, for example 10 + 2 = 12.
                        // Grid columns 32 and 33, which Fillgv fills from the stored quantities,
                        // are not read back here.
                        Objtran.InvQty__IT_InvQty = Objtran.Pcs__IT_Pcs + Objtran.FreeQty__IT_FreeQty;
                        Objtran.StockQty__IT_StockQty = Objtran.Pcs__IT_Pcs + Objtran.FreeQty__IT_FreeQty;
                        Objtran.RateType__IT_RateType = dataGridView1[31, RowIndex].Value.ToString();



                        if (dataGridView1[34, RowIndex].Value != null && dataGridView1[34, RowIndex].Value.ToString() != "")
                        {
                            Objtran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, RowIndex].Value.ToString());
                        }
                        // Unlike the guarded cells around it, the line total in column 35 is
                        // parsed with no empty check.
                        Objtran.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, RowIndex].Value.ToString());
                        if (dataGridView1[12, RowIndex].Value != null && dataGridView1[12, RowIndex].Value.ToString() != "")
                        {
                            Objtran.HSNId__IT_HSNId = Int64.Parse(dataGridView1[12, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[40, RowIndex].Value != null && dataGridView1[40, RowIndex].Value.ToString() != "")
                        {
                            Objtran.Remark4__IT_Remark4 = dataGridView1[40, RowIndex].Value.ToString();
                        }
                        if (dataGridView1[41, RowIndex].Value != null && dataGridView1[41, RowIndex].Value.ToString() != "")
                        {
                            Objtran.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, RowIndex].Value.ToString());
                        }
                        // This raises the header discount to the line's percentage. Lines with
                        // zero discount leave it as it was.
                        if (Objtran.DiscPer__IT_DisPer > 0)
                        {
                            this.ObjInvoice.DiscPer__IM_DiscPer = Objtran.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, RowIndex].Value != null && dataGridView1[42, RowIndex].Value.ToString() != "")
                        {
                            Objtran.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, RowIndex].Value.ToString()); 
                        }
                        if (dataGridView1[45, RowIndex].Value != null && dataGridView1[45, RowIndex].Value.ToString() != "")
                        {
                            Objtran.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[46, RowIndex].Value != null && dataGridView1[46, RowIndex].Value.ToString() != "")
                        {
                            Objtran.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[47, RowIndex].Value != null && dataGridView1[47, RowIndex].Value.ToString() != "")
                        {
                            Objtran.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[48, RowIndex].Value != null && dataGridView1[48, RowIndex].Value.ToString() != "")
                        {
                            Objtran.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[49, RowIndex].Value != null && dataGridView1[49, RowIndex].Value.ToString() != "")
                        {
                            Objtran.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[50, RowIndex].Value != null && dataGridView1[50, RowIndex].Value.ToString() != "")
                        {
                            Objtran.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[51, RowIndex].Value != null && dataGridView1[51, RowIndex].Value.ToString() != "")
                        {
                            Objtran.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, RowIndex].Value.ToString());
                        }
                        if (dataGridView1[52, RowIndex].Value != null && dataGridView1[52, RowIndex].Value.ToString() != "")
                        {
                            Objtran.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, RowIndex].Value.ToString());
                        }
                        // A positive IGST rate is taken as the whole rate. Otherwise CGST and SGST
                        // are added, for example 6 + 6 = 12. With IGST 12 and the others zero, the
                        // result is also 12.
                        if (Objtran.IGSTPer__IT_IGSTPer > 0)
                        {
                            Objtran.GSTPer__IT_GSTPer = Objtran.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            Objtran.GSTPer__IT_GSTPer = Objtran.SGSTPer__IT_SGSTPer + Objtran.CGSTPer__IT_CGSTPer;
                        }
                        if (dataGridView1[55, RowIndex].Value != null && dataGridView1[55, RowIndex].Value.ToString() != "")
                        {
                            Objtran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, RowIndex].Value.ToString());
                        }
                        this.ObjInvoice.InvoiceItemDetail.Add(Objtran);
                        // The log message grows by one phrase per item row, and the whole string
                        // is written each time.
                        this.TransactionLogString = this.TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                    }
                }
               
                // Runs after the item lines are built, so the invoice lines and the reference list
                // are both refreshed by one call of this method.
                this.Set_TransactionData();
                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2. Rows whose column 0 holds "I" and whose
        /// column 11 holds a positive amount each give one reference master entry with its detail
        /// rows.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                this.ObjreferenceMLst.Clear();
                int rCount = DataGridView2.Rows.Count;
                // Rows 0 to 2 and the last row of DataGridView2 are skipped. With 10 rows, i runs
                // from 3 through 8.
                for (int i = 3; i < rCount - 1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double ReceivedAmt = 0;
                        // An empty or missing amount in column 11 counts as zero, and such a row
                        // is skipped.
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            ReceivedAmt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        if (ReceivedAmt > 0)
                        {
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT Objreferencetran = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "SR";
                            // The entry is keyed by the id in column 2 and the type in column 3 of
                            // this row. The same values are copied into each detail row.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId numbers the rows from 1, because the first scanned row, i = 3,
                            // gives 3 - 2 = 1.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // Every entry carries this invoice's number and date, while the row's
                            // own invoice number from column 4 is kept separately in InvoiceNo.
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            ObjreferenceM.Date__R_Date = this.dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstcustomerNew.SelId;
                            // Column 11 is checked again although the outer test already made it
                            // positive, so Amount always equals ReceivedAmt here.
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";
                            double NetAmount = 0;
                            // NetAmount is column 9 plus column 11, and stays zero unless both
                            // cells hold text.
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "" && DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                NetAmount = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                // The entry is marked cleared when column 8 equals NetAmount
                                // exactly. Column 8 = 500, column 9 = 300 and column 11 = 200
                                // gives 500 = 500, so "T". Column 11 = 150 gives 450, so "F".
                                if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == NetAmount)
                                    ObjreferenceM.Clear__R_Clear = "T";
                                else
                                    ObjreferenceM.Clear__R_Clear = "F";
                            }
                            else
                                ObjreferenceM.Clear__R_Clear = "F";
                            // Detail rows are added before the entry goes into the list. Errors in
                            // the helper are caught inside it, so the entry is still added with
                            // whatever detail rows were built before the error.
                            this.Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Adds one detail row to ObjreferenceM for each non-zero amount in columns 11 through 18
        /// of DataGridView2 row i.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                // Column 11 is also the master's amount, so it always becomes detail row 1
                // whenever the master was created.
                for (int cIndex = 11; cIndex < 19; cIndex++)
                {
                    // A cell is skipped when it is null, empty or the exact text "0".
                    if (DataGridView2[cIndex, i].Value != null && DataGridView2[cIndex, i].Value.ToString() != "0" && DataGridView2[cIndex, i].Value.ToString() != "0" && DataGridView2[cIndex, i].Value.ToString() != "")
                    {
                        ABM6_reference.referenceT Objreferencetran = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        Objreferencetran.Type__R_Type = "SR";
                        Objreferencetran.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        Objreferencetran.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        // Detail serial numbers run 1 to 8 as the column goes from 11 to 18, so
                        // column 14 gives serial 3 + 1 = 4.
                        Objreferencetran.SrNo__R_SrNo = cIndex - 10;
                        // Every detail row is posted to the cash account from the global settings.
                        // The value is read through its string form and parsed as int.
                        Objreferencetran.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        Objreferencetran.Flag__R_Flag = "SR";
                        // The null test repeats the guard above, so the else branch cannot be
                        // reached.
                        if (DataGridView2[cIndex, i].Value != null)
                            Objreferencetran.Amt__R_Amt = Convert.ToDouble(DataGridView2[cIndex, i].Value.ToString());
                        else
                            Objreferencetran.Amt__R_Amt = 0;
                        Objreferencetran.Sign__R_Sign = "D";

                        ObjreferenceM.ItemDetail.Add(Objreferencetran);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the stored lines of invoice Id into dataGridView1 and then hands off to
        /// Fill_PendingBill_Edit. The objI parameter is not read.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> trnlst = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // Lines come from the invoice data layer for this Id, with 0 as the second
                // argument.
                trnlst = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                this.blnGridChanged = false;
              
                // Rows are inserted at i + 1, so row 0 stays above the loaded lines, and each
                // line's serial number starts at 1.
                for (int i = 0; i < trnlst.Count; i++)
                {
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    this.dataGridView1[0, i + 1].Value = (i + 1);
                    // Column 1 gets the invoice's own Id on every row, and Set_DataObject later
                    // reads that column back as the line id.
                    this.dataGridView1[1, i + 1].Value = Id;
                    this.dataGridView1[2, i + 1].Value = trnlst[i].GroupNo;
                    this.dataGridView1[3, i + 1].Value = trnlst[i].GrpName;
                    this.dataGridView1[4, i + 1].Value = trnlst[i].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[5, i + 1].Value = trnlst[i].ItemName.ToString();
                    this.dataGridView1[6, i + 1].Value = trnlst[i].ItemId1__IT_ItemId1.ToString();
                    this.dataGridView1[7, i + 1].Value = trnlst[i].ItemName1.ToString();
                    this.dataGridView1[16, i + 1].Value = trnlst[i].Extra1__IT_Extra1.ToString();
                    // The date and numbers are written as text in the current culture's format,
                    // and Set_DataObject parses them back with the Convert methods.
                    this.dataGridView1[17, i + 1].Value = trnlst[i].MfgDate__IT_MfgDate.ToString();
                    // Every loaded row is marked "I", so Set_DataObject treats all of them as
                    // invoice lines.
                    this.dataGridView1[10, i + 1].Value = "I";
                    this.dataGridView1[18, i + 1].Value = trnlst[i].MRP__IT_MRP.ToString();
                    this.dataGridView1[19, i + 1].Value = trnlst[i].PTS__IT_PTS.ToString();
                    this.dataGridView1[20, i + 1].Value = trnlst[i].PTR__IT_PTR.ToString();
                    // Packing, free quantity, pieces and invoice quantity are stored as doubles,
                    // while most other cells hold strings. Set_DataObject reads both through
                    // ToString.
                    this.dataGridView1[14, i + 1].Value = Convert.ToDouble(trnlst[i].Packing__IT_Packing.ToString());
                    this.dataGridView1[15, i + 1].Value = Convert.ToDouble(trnlst[i].FreeQty__IT_FreeQty.ToString());
                    this.dataGridView1[31, i + 1].Value = trnlst[i].RateType__IT_RateType.ToString();
                  
                    this.dataGridView1[33, i + 1].Value = Convert.ToDouble(trnlst[i].InvQty__IT_InvQty.ToString());
                    this.dataGridView1[28, i + 1].Value = Convert.ToDouble(trnlst[i].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[32, i + 1].Value = trnlst[i].StockQty__IT_StockQty.ToString();
                    this.dataGridView1[34, i + 1].Value = trnlst[i].Rate__IT_Rate.ToString();
                    this.dataGridView1[35, i + 1].Value = trnlst[i].Total1__IT_Total1.ToString();
                    // The HSN code is shown in column 11, and its id goes into column 12, which is
                    // the column Set_DataObject saves.
                    this.dataGridView1[11, i + 1].Value = trnlst[i].HSNCode;
                    this.dataGridView1[12, i + 1].Value = trnlst[i].HSNId__IT_HSNId;
                    this.dataGridView1[40, i + 1].Value = trnlst[i].Remark4__IT_Remark4.ToString();
                    this.dataGridView1[41, i + 1].Value = trnlst[i].DiscPer__IT_DisPer.ToString();
                    this.dataGridView1[42, i + 1].Value = trnlst[i].DisAmt__IT_DisAmt.ToString();
                    this.dataGridView1[45, i + 1].Value = trnlst[i].TaxablAmt__IT_TaxablAmt.ToString();
                    this.dataGridView1[46, i + 1].Value = trnlst[i].CGSTPer__IT_CGSTPer.ToString();
                    this.dataGridView1[47, i + 1].Value = trnlst[i].CGSTAmt__IT_CGSTAmt.ToString();
                    this.dataGridView1[48, i + 1].Value = trnlst[i].SGSTPer__IT_SGSTPer.ToString();
                    this.dataGridView1[49, i + 1].Value = trnlst[i].SGSTAmt__IT_SGSTAmt.ToString();
                    this.dataGridView1[50, i + 1].Value = trnlst[i].IGSTPer__IT_IGSTPer.ToString();
                    this.dataGridView1[51, i + 1].Value = trnlst[i].IGSTAmt__IT_IGSTAmt.ToString();
                    this.dataGridView1[52, i + 1].Value = trnlst[i].TotalGST__IT_TotalGST.ToString();
                    this.dataGridView1[55, i + 1].Value = trnlst[i].SubTotal__IT_SubTotal.ToString();

                }
                // Runs after all item rows are in place, with the same invoice Id.
                this.Fill_PendingBill_Edit(Id);



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

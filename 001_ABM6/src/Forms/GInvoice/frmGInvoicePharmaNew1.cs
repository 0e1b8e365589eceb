/*
 * Windows Forms screen that moves one invoice between its controls, its item grid and a single
 * reused ObjInvoice object. Set_DataObject reads the customer, header fields and every grid row
 * flagged "I" into ObjInvoice and its InvoiceItemDetail list, writing progress text to the program
 * log as it goes. Fillgv does the reverse: it loads saved transaction lines into grid rows using
 * the same column indexes. Those indexes are therefore a contract between the two methods (for
 * example 10 for the row flag, 28 for pieces, 15 for free quantity, 35 for the line total). The
 * form's public string flags carry the mode, and SaveFlag decides whether an entry date is
 * stamped; helper methods fill the rate list combo and the print preview checkbox before entry
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using Weldano;
using ClassLibrary1;
using System.Reflection;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.Defination;
using IxveRix.Defination;
using ABM6_Account;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Challan.DataLayer;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaNew1 : Form
    {
        public string Flag = "N";
        /// <summary>
        /// SaveFlag is compared with "New" in Set_DataObject; only in that mode is EntryDate taken
        /// from dtpCreatedOn, so an edit keeps the entry date already held in ObjInvoice.
        /// </summary>
        public string SFlag = "F";
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv resets this to false after it reads the saved lines and before it writes them
        /// into the grid.
        /// </summary>
        bool blnGridChanged = false;                  
        /// <summary>
        /// Copied unchanged into the invoice's ChallanIds field by Set_DataObject, so it must hold
        /// the final id text before that method runs.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        double Discount = 0;
        double ClosingBal = 0;
        double CreaditLimit = 0;
        /// <summary>
        /// Set_DataObject appends to this without clearing it first, so each call logs everything
        /// gathered by earlier calls plus the new values.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The one invoice object filled by Set_DataObject; its header fields are overwritten on
        /// each call, but its item list is emptied and rebuilt from the grid.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Built once per form with the shared company and global objects from Program.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);

        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        public frmGInvoicePharmaNew1()
        {
            InitializeComponent();
        }

        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // With no customer text the method warns, moves focus to the customer list and
                // returns normally, leaving ObjInvoice as any earlier call left it.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                //**Set Master Class
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // These int.Parse calls throw when a combo has no selected value or a non-numeric
                // text box is empty; the catch block then logs the error and rethrows it, so the
                // save stops.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.AgentId__IM_AgentId = int.Parse(cmbBank.SelectedValue.ToString());
                // The direct cast expects an AmisysItem; fill_comboRateList puts a "------" item
                // with value 0 first, so choosing no rate list stores 0.
                ObjInvoice.RateListId__IM_RateListId= ((AmisysItem)cmbratelist.SelectedItem).Value;
                ObjInvoice.CustomerId__IM_CustId = (alstcustomerNew.SelId);
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                // The combo's display text is mapped to the stored words "Cash" or "Credit"; any
                // other text is stored exactly as typed.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = cmbCashCredit.Text;
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The address and GST number set here are replaced a few lines later by the values
                // read from the database for the same customer id, so the database read is what
                // ends up in the invoice.
                if (alstcustomerNew.SelectedItem != null)
                {

                        ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                        ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account objacc = new ABM6_Account.Account();
                // SelId is widened to a 64-bit id for the account lookup; the account's printing
                // address and CGST number then become the invoice's customer address and GST
                // number.
                objacc = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objacc.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo       = objacc.AccDetails.CGSTNo__AD_CGSTNo;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Only a new invoice takes its entry date from the picker, while ModifiedDate
                // below is stamped with the current time on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = dtpCreatedOn.Value;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part drops the time of day and does not depend on the current
                // culture's date order.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString () + " ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                // Bales and payment days are optional: a blank box leaves the previous value in
                // ObjInvoice, and non-numeric text throws, which the catch block logs and
                // rethrows.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale =  Convert.ToInt64(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.PackedBy__IM_PackedBy = txtpatientAddress.Text.ToString();
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {                   
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                } 
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                // NetAmt is copied from ReceivedAmount before SetChargesAndTotal runs, so it holds
                // the received amount as it stood at this point.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // SetChargesAndTotal runs before RefAmt and the Cleared flag are taken from the
                // invoice totals, so those two read the values as they stand after this call.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The header discount is reset to 0 and then set by the item loop to the last row
                // whose discount percent is positive; rows with 5, 0 and 8 percent leave 8.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // An invoice counts as cleared only when the received amount covers the bill: bill
                // 1000 with 600 received gives "F", while bill 1000 with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // The item list is emptied from the last index down to 0, so each removal leaves
                // the remaining indexes valid; rebuilding from the grid therefore never duplicates
                // lines from an earlier call.
                int index = ObjInvoice.InvoiceItemDetail.Count;

                if (index > 0)
                {
                    for (int i = index - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmGInvoicePharmaNew1 ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 holds "I" become transactions; Fillgv writes that flag
                // on every row it loads.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction objtransaction = new InvoiceTransaction();
                        // Serial number, id and item id (columns 0, 1 and 4) are parsed without a
                        // blank check, so an empty value in any of them throws and stops the save.
                        objtransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        objtransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        objtransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());


                        objtransaction.ItemName = dataGridView1[5, i].Value.ToString();
                        // The guarded columns below are optional: a null or empty cell leaves the
                        // new transaction's default value for that field.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            objtransaction.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                        }
                        // Column 16 is read without a null check, unlike the guarded cells around
                        // it.
                        objtransaction.Extra1__IT_Extra1 = dataGridView1[16, i].Value.ToString();
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            objtransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            objtransaction.MRP__IT_MRP = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            objtransaction.PTS__IT_PTS = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                        }
                         if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                        {
                            objtransaction.PTR__IT_PTR = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        {
                            objtransaction.Packing__IT_Packing = Convert.ToDouble(dataGridView1[14, i].Value.ToString());
                        }

                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            objtransaction.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            objtransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        // Invoice quantity is pieces plus free quantity, for example 10 pieces and
                        // 2 free give 12, and stock quantity takes the same total.
                        objtransaction.InvQty__IT_InvQty = objtransaction.Pcs__IT_Pcs + objtransaction.FreeQty__IT_FreeQty;
                        objtransaction.StockQty__IT_StockQty = objtransaction.InvQty__IT_InvQty;
                        // The rate type in column 31 and the line total in column 35 are read
                        // without a blank check.
                        objtransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            objtransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        objtransaction.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());


                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            objtransaction.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }

                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            objtransaction.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();

                        }

                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            objtransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }                       
                        // Carries a positive line discount up to the header, so the last
                        // discounted row decides the invoice discount percent.
                        if(objtransaction.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = objtransaction.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            objtransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            objtransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            objtransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            objtransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            objtransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            objtransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());

                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            objtransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            objtransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            objtransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        // A positive IGST percent is used as the GST percent by itself; otherwise
                        // CGST and SGST are added, so 6 and 6 give 12.
                        if(objtransaction.IGSTPer__IT_IGSTPer > 0)
                        {
                            objtransaction.GSTPer__IT_GSTPer = objtransaction.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            objtransaction.GSTPer__IT_GSTPer = objtransaction.SGSTPer__IT_SGSTPer + objtransaction.CGSTPer__IT_CGSTPer;
                        }

                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            objtransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        ObjInvoice.InvoiceItemDetail.Add(objtransaction);
                        // The log string grows with every item row and the whole string is written
                        // each time, so the log repeats the earlier text once per row.
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
              
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so btnSave_Click shows it once and saves
                // nothing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
        /// <summary>
        /// Reads the saved lines for invoice Id and writes each into a new grid row at the column
        /// indexes Set_DataObject reads back, marking it "I"; objI is not read here.
        /// </summary>
        public void Fillgv(Int64 Id,ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> objInvoiceTransaction = new List<InvoiceTransaction>();
                  // The second argument is passed as the fixed value 0.
                  objInvoiceTransaction = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                     blnGridChanged = false;
                
                for (int i = 0; i < objInvoiceTransaction.Count; i++)
                {
                    // Rows are inserted at index i + 1, so loaded lines begin at grid row 1,
                    // whatever already sits in row 0 stays first, and the serial numbers start at
                    // 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 receives the invoice Id passed in, not a per-line id, and
                    // Set_DataObject reads this column back as the transaction id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = objInvoiceTransaction[i].GroupNo;
                    dataGridView1[3, i + 1].Value = objInvoiceTransaction[i].GrpName;
                    dataGridView1[4, i + 1].Value = objInvoiceTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objInvoiceTransaction[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = objInvoiceTransaction[i].ItemId1__IT_ItemId1.ToString();
                    dataGridView1[7, i + 1].Value = objInvoiceTransaction[i].ItemName1.ToString();

                    dataGridView1[16, i + 1].Value = objInvoiceTransaction[i].Extra1__IT_Extra1.ToString();
                    dataGridView1[17, i + 1].Value = objInvoiceTransaction[i].MfgDate__IT_MfgDate.ToString();
                    // The "I" flag is what makes Set_DataObject include this row when the invoice
                    // is saved.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[18, i + 1].Value = objInvoiceTransaction[i].MRP__IT_MRP.ToString();
                    dataGridView1[19, i + 1].Value = objInvoiceTransaction[i].PTS__IT_PTS.ToString();
                    dataGridView1[20, i + 1].Value = objInvoiceTransaction[i].PTR__IT_PTR.ToString();
                    dataGridView1[14, i + 1].Value = Convert.ToDouble(objInvoiceTransaction[i].Packing__IT_Packing.ToString());
                    dataGridView1[15, i + 1].Value = Convert.ToDouble(objInvoiceTransaction[i].FreeQty__IT_FreeQty.ToString());
                    dataGridView1[31, i + 1].Value = objInvoiceTransaction[i].RateType__IT_RateType.ToString();
                    // Invoice quantity (33) and stock quantity (32) are shown here, but
                    // Set_DataObject recomputes both from pieces (28) and free quantity (15).
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objInvoiceTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objInvoiceTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[32, i + 1].Value = objInvoiceTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = objInvoiceTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objInvoiceTransaction[i].Total1__IT_Total1.ToString();

                    dataGridView1[11, i + 1].Value = objInvoiceTransaction[i].HSNCode;
                    dataGridView1[12, i + 1].Value = objInvoiceTransaction[i].HSNId__IT_HSNId;
                    dataGridView1[40, i + 1].Value = objInvoiceTransaction[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = objInvoiceTransaction[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = objInvoiceTransaction[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, i + 1].Value = objInvoiceTransaction[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = objInvoiceTransaction[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = objInvoiceTransaction[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = objInvoiceTransaction[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = objInvoiceTransaction[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = objInvoiceTransaction[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = objInvoiceTransaction[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = objInvoiceTransaction[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = objInvoiceTransaction[i].SubTotal__IT_SubTotal.ToString();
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
        /// Filters key presses for a numeric text box: digits (codes 48 to 57) and backspace (8)
        /// always pass, and a period (46) passes only while the text has no period yet; for
        /// example, a second period typed into "12.5" is blocked by setting Handled.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                // Once the text holds a period, the period code is no longer in the allowed set,
                // which limits the value to one decimal point.
                if (t.Text.Contains('.'))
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
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar!=46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        #region DataLayerFunctions

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key from the SalesInvoiceNew section of the company
                // settings file, using "T" when the key is missing.
                string Check = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                // "T" ticks the box and "F" clears it; any other value leaves the checkbox in its
                // current state.
                if (Check == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Check == "F")
                {
                    chkPrintPreview.Checked = false;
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
        /// Rebuilds the rate list combo from the accounts in the group held in
        /// Program.oGlobal.RateListAcc, with a "------" entry carrying value 0 always first.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                // Clearing first stops repeat calls from adding the accounts twice.
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> Ac = new List<ABM6_Account.Account>();
                Ac = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));                
                if (Ac.Count > 0)
                {
                    for (int i = 0; i < Ac.Count; i++)
                    {
                            // Each entry pairs the account name for display with the account id,
                            // which Set_DataObject reads back as the invoice's rate list id.
                            cmbratelist.Items.Add(new AmisysItem(Ac[i].Name__AM_AccName.ToString(), Ac[i].Id__AM_AccId));
                        
                    }
                }
                // The displayed text is set to the placeholder, so a fresh list starts with no
                // rate list chosen; with no accounts the placeholder is the only entry.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        /// <summary>
        /// On load the form applies the shared theme and puts focus on the customer list, so entry
        /// starts with the customer.
        /// </summary>
        private void frmGInvoicePharmaNew1_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes through WriteFormLog while the end entry below goes through
                // WriteLog.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the customer list popup at a fixed offset from the gbWork group box and hands the
        /// list control the company object and the customer group number.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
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

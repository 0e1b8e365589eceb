/*
 * Builds one invoice object from this form's header controls and item grid, reloads saved invoice
 * rows into that grid, filters numeric key presses, and applies company INI settings for print
 * preview and the design field. Set_DataObject copies the header values, calls SetChargesAndTotal,
 * then empties and rebuilds the invoice's item list from grid rows marked "I" in column 10. Fillgv
 * writes saved rows into the same column positions and sets that marker, so the two methods depend
 * on one shared grid column layout. Each method catches any exception, shows its text in a message
 * box and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Reports;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using System.Reflection;
using LorraTor;
using ClassLibrary1;
using Microsoft.VisualBasic;
using System.Drawing.Printing;
using ABM6_Utilites;
using System.Data.Odbc;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using ABM6_Reference;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHNew : Form
    {
        public string Flag = "N";
        public string SFlag = "F";

        /// <summary>
        /// Set_DataObject stamps EntryDate only while this holds "New"; ModifiedDate is stamped on
        /// every call whatever this value is.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv sets this to false before it loads saved rows into the grid.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject copies this text as the header's challan id string.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string EditDirectFlag = "F";
        private double Discount = 0;
        private double ClosingBal = 0;
        private double CreaditLimit = 0;

        // variable assigned for add log
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of its grid pass and appends each item row's
        /// values. After each row it writes the whole string so far, so each log line repeats the
        /// rows before it.
        /// </summary>
        public string TransactionLogString = "";

        public string stringKeyValue = "";
        private baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// One invoice object is reused across calls. Its item list is emptied and rebuilt on each
        /// Set_DataObject call, but header fields that are set only under a condition keep their
        /// earlier values when that condition fails.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        public frmGInvoiceRSHNew()
        {
            InitializeComponent();
        }

        #region " Set Data to Object"
        /// <summary>
        /// Fills ObjInvoice in place and returns nothing. With no customer text selected it warns,
        /// moves focus to the customer list and returns before anything is changed.
        /// </summary>
        public void Set_DataObject()
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstcustomerNew.Focus();
                    return;
                }


                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // These parses throw when a combo has no selected value or the invoice number
                // isn't an integer. The catch below then shows the error, and ObjInvoice keeps
                // whatever fields were already set.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(this.cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(this.cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                // Values are appended to MasterLogString, comma separated, without clearing it
                // first, so the text from earlier calls stays in front. Only the customer fields
                // carry labels.
                MasterLogString = MasterLogString + "Customer Id :" + this.alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + this.alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                if (ObjInvoice.ChallanNo__IM_ChallanNo.ToString().Trim() != "")
                {
                    // The challan date keeps only the date part, which drops the
                    // time of day. It is set only when a challan number is entered; otherwise the
                    // earlier value stays.
                    ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                    MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString()+ " ,";
                }
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                // The LR date is stored only when an LR number is given, by the same date-only
                // step as the challan date.
                if (ObjInvoice.LRNo__IM_LRNo.ToString().Trim() != "")
                {
                    ObjInvoice.LRDate__IM_LRDate = this.dtpLrDate.Value.Date;
                }
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                // Only the exact text "Rate" gives 'R'; any other text, including an empty box,
                // gives 'Q'.
                if (this.cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }
                // Only the exact text "Cash Sale" gives "Cash"; anything else, including empty, is
                // stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The address and GST number copied here from the list item are replaced by the
                // account read just below, so the stored values come from that read.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account objA = new ABM6_Account.Account();
                // Loads the customer's account by the selected id. If this read throws, the catch
                // ends the method before the item rows are rebuilt.
                objA = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                 ObjInvoice.CustomerAdd__IM_CustAdd = objA.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = objA.AccDetails.CGSTNo__AD_CGSTNo;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Only the date part of the picker value is kept, so the invoice date carries no
                // time of day.
                ObjInvoice.Date__IM_Date = this.dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.HasteId__IM_HasteId = alstQuality.SelId;
                ObjInvoice.AgentId__IM_AgentId = this.alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // Commission percent and payment days are set only when their boxes hold text. An
                // empty box leaves the earlier value, and text that is not a number throws into
                // the catch.
                if (this.txtAgentComPer.Text != null && this.txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(this.txtAgentComPer.Text.ToString());
                }
                if (this.txtpymtdays.Text != null && this.txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(this.txtpymtdays.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = this.txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = this.txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = this.txtLotNo.Text.ToString();
                ObjInvoice.OtherRef__IM_OtherRef = this.txtJobNo.Text.ToString();
                ObjInvoice.Rno__IM_RNo = this.txtReportNo.Text.ToString();
                // Net amount is taken from ReceivedAmount as it stands at this point, before the
                // charge totals are worked out.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Both notes are reset to "F" on every call and turned to "T" only by a ticked
                // box, so clearing a box also clears its flag.
                ObjInvoice.Note3__IM_Note3 = "F";
                ObjInvoice.Note2__IM_Note2 = "F";
                if (this.chkdetailsummory.Checked)
                {
                    ObjInvoice.Note3__IM_Note3 = "T";
                }
                if (this.chkItemwise.Checked)
                {
                    ObjInvoice.Note2__IM_Note2 = "T";
                }
                // Must run before the next lines, which read the grand taxable and bill amounts
                // from ObjInvoice right after this call.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The header discount starts at 0 on each call and is later overwritten by any
                // item row that has a positive discount percent.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // Example: bill 1000 with 800 received gives "F"; with 1000 or more received gives
                // "T". Equal amounts count as cleared.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // The item list is emptied from the last index down so that removal does not shift
                // items still to be visited. Without this, each call would add the grid rows again
                // on top of the previous ones.
                int MaxCnt = ObjInvoice.InvoiceItemDetail.Count;
                if (MaxCnt > 0)
                {
                    for (int i = MaxCnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmGInvoiceRSHNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is visited, but only rows whose column 10 holds "I" become items.
                // Fillgv writes that marker on the rows it loads.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    InvoiceTransaction objInvoiceDetail;
                    // A row whose column 10 value is null throws here, and the catch ends the
                    // whole pass with the list only partly rebuilt.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        objInvoiceDetail = new InvoiceTransaction();
                        // Columns 0, 1, 4 and 5 are required: serial number, id, item id and item
                        // name. An empty or non-numeric cell in any of them throws.
                        objInvoiceDetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        objInvoiceDetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        objInvoiceDetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        objInvoiceDetail.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Optional cells are checked for null and empty text first. A blank cell
                        // leaves the matching item field at the value a new InvoiceTransaction
                        // starts with.
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.ChallanId__IT_ChallanId = long.Parse(dataGridView1[8, i].Value.ToString());
                        }
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        }
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        }
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString().Trim() != "")
                        {
                            objInvoiceDetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString().Trim() != "")
                        {
                            // Column 29 fills both cut and metres. Fillgv writes the metres value
                            // back into this column, so both fields round-trip through one cell.
                            objInvoiceDetail.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            objInvoiceDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        // Convert.ToString turns a null pieces cell into empty text, so logging it
                        // does not throw.
                        TransactionLogString = TransactionLogString + " PCS : " + Convert.ToString(dataGridView1[28, i].Value) + " ,";
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString().Trim() != "")
                        {
                            objInvoiceDetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        // Rate type in column 31 and total in column 35 have no blank check; a
                        // null or empty cell there throws into the catch.
                        objInvoiceDetail.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString().Trim() != "")
                        {
                            objInvoiceDetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        objInvoiceDetail.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        // The header discount takes the percent of the last row that has one above
                        // zero. Example: rows at 5, 0 and 3 leave the header at 3.
                        if (objInvoiceDetail.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = objInvoiceDetail.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        // A positive IGST percent is used as the GST percent on its own; otherwise
                        // CGST and SGST are added. Example: IGST 18 gives 18; CGST 9 with SGST 9
                        // also gives 18.
                        if (objInvoiceDetail.IGSTPer__IT_IGSTPer > 0)
                        {
                            objInvoiceDetail.GSTPer__IT_GSTPer = objInvoiceDetail.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            objInvoiceDetail.GSTPer__IT_GSTPer = objInvoiceDetail.SGSTPer__IT_SGSTPer + objInvoiceDetail.CGSTPer__IT_CGSTPer;
                        }

                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            objInvoiceDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }
                        // The item is added only inside the "I" branch, so rows with other markers
                        // never reach the invoice.
                        ObjInvoice.InvoiceItemDetail.Add(objInvoiceDetail);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Fill Grid (Invoice Transactions)"
        /// <summary>
        /// Reads the saved rows for this id (second argument 0) and inserts each as a new grid row
        /// at index i + 1, leaving the row at index 0 above them. Example: three saved rows become
        /// rows 1 to 3 with serial numbers 1 to 3. Inserting at i + 1 throws unless the grid
        /// already has at least i + 1 rows.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)     // Inv Id
        {
            try
            {
                List<InvoiceTransaction> objITList = new List<InvoiceTransaction>();
                objITList = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                // Cleared before filling, so row values written here start from an unchanged
                // state.
                blnGridChanged = false;
                for (int i = 0; i < objITList.Count; i++)
                {
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 gets the id passed in, and Set_DataObject reads this column back as
                    // each item's id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = objITList[i].GroupNo;
                    dataGridView1[3, i + 1].Value = objITList[i].GrpName;
                    dataGridView1[4, i + 1].Value = objITList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objITList[i].ItemName.ToString();
                    // The "I" marker in column 10 is what makes Set_DataObject turn this row back
                    // into an invoice item.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = objITList[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = (objITList[i].Desc2__IT_Desc2);
                    dataGridView1[8, i + 1].Value = (objITList[i].ChallanId__IT_ChallanId.ToString());
                    dataGridView1[21, i + 1].Value = (objITList[i].Desc3__IT_Desc3);
                    dataGridView1[23, i + 1].Value = (objITList[i].Desc4__IT_Desc4);
                    dataGridView1[31, i + 1].Value = (objITList[i].RateType__IT_RateType.ToString());
                    // Quantity, pieces and metres go in as doubles; most other values go in as
                    // strings. Set_DataObject parses both back through ToString.
                    dataGridView1[33, i + 1].Value = (Convert.ToDouble(objITList[i].InvQty__IT_InvQty.ToString()));
                    dataGridView1[28, i + 1].Value = (Convert.ToDouble(objITList[i].Pcs__IT_Pcs.ToString()));
                    dataGridView1[29, i + 1].Value = (Convert.ToDouble(objITList[i].Mtrs__IT_Mtrs.ToString()));
                    dataGridView1[31, i + 1].Value = (objITList[i].RateType__IT_RateType.ToString());
                    dataGridView1[32, i + 1].Value = (objITList[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[34, i + 1].Value = (objITList[i].Rate__IT_Rate.ToString());
                    dataGridView1[35, i + 1].Value = (objITList[i].Total1__IT_Total1.ToString());
                    // Column 11 holds the HSN code text and column 12 its id; Set_DataObject reads
                    // only the id back.
                    dataGridView1[11, i + 1].Value = (objITList[i].HSNCode);
                    dataGridView1[12, i + 1].Value = (objITList[i].HSNId__IT_HSNId);
                    dataGridView1[40, i + 1].Value = (objITList[i].Remark4__IT_Remark4.ToString());
                    dataGridView1[41, i + 1].Value = (objITList[i].DiscPer__IT_DisPer.ToString());
                    dataGridView1[42, i + 1].Value = (objITList[i].DisAmt__IT_DisAmt.ToString());
                    dataGridView1[45, i + 1].Value = (objITList[i].TaxablAmt__IT_TaxablAmt.ToString());
                    dataGridView1[46, i + 1].Value = (objITList[i].CGSTPer__IT_CGSTPer.ToString());
                    dataGridView1[47, i + 1].Value = (objITList[i].CGSTAmt__IT_CGSTAmt.ToString());
                    dataGridView1[48, i + 1].Value = (objITList[i].SGSTPer__IT_SGSTPer.ToString());
                    dataGridView1[49, i + 1].Value = (objITList[i].SGSTAmt__IT_SGSTAmt.ToString());
                    dataGridView1[50, i + 1].Value = (objITList[i].IGSTPer__IT_IGSTPer.ToString());
                    dataGridView1[51, i + 1].Value = (objITList[i].IGSTAmt__IT_IGSTAmt.ToString());
                    dataGridView1[52, i + 1].Value = (objITList[i].TotalGST__IT_TotalGST.ToString());
                    dataGridView1[55, i + 1].Value = (objITList[i].SubTotal__IT_SubTotal.ToString());
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "validation in Textbox"
        /// <summary>
        /// Blocks a typed key by setting Handled to true. Digits 0 to 9 (codes 48 to 57) and
        /// backspace (8) always pass, and a dot (46) passes only while the text has no dot yet.
        /// Example: "12" accepts '.', but "12.5" rejects a second '.'; a minus sign or letter is
        /// always rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
        #endregion

        #region"Fill PrintPreview Check_Box"
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Both keys come from the "SalesGInvoiceNew" section of the company INI file. A
                // missing PrintPreview key reads as "T", and a missing DesignVisible key reads as
                // empty text.
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintPreview", "T");
                string DesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DesignVisible", "");
                // Only the exact value "T" shows the design label and colour box; any other value,
                // including empty, hides both.
                if (DesignVisible == "T")
                {
                    lblDesign.Visible = true;
                    txtColor.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtColor.Visible = false;
                }
                // "T" ticks the preview box and "F" clears it. Any other value leaves the box as
                // it already was.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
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
        #endregion
    }
}

/*
 * Collects an invoice from this form's header controls and item grid into a form-level Invoice
 * object, and loads saved item lines back into that grid. It also filters numeric key presses,
 * sets up a check box and design field from settings, fills the rate-list combo from accounts, and
 * themes the form on load. Set_DataObject first checks that a customer is chosen, copies the
 * header fields and fetches the customer's address and GST number from the account details. It
 * then calls SetChargesAndTotal, empties the item list and rebuilds it from grid rows marked "I"
 * in column 10, which is the same mark Fillgv writes on every row it loads. Every method except
 * the constructor catches its own exceptions, shows the message and writes it to the exception log
 * instead of passing it on. The methods also write their progress to the general log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using ABM6_Account;
using ObbeNix;
using System.Linq;
using ABM6_Voucher.Defination;
using Excel = Microsoft.Office.Interop.Excel;

using ABM6_Utilites;
using System.Data.OleDb;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELNew : Form
    {
        public frmGInvoiceVALVIVELNew()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        private string BlockCustomerMaster = "";
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp a fresh entry date; any other value
        /// keeps the entry date already on ObjInvoice, while the modified date is stamped every
        /// time.
        /// </summary>
        public string SaveFlag = "New";

        /// <summary>
        /// Fillgv resets this to false before it inserts loaded rows.
        /// </summary>
        private bool blnGridChanged = false;

        /// <summary>
        /// Set_DataObject copies this as it stands into the invoice's challan ids, so an empty
        /// string goes through unchanged.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;

        double Discount = 0;
        double ClosingBal = 0;
        double CreaditLimit = 0;

        /// <summary>
        /// Set_DataObject appends header values here and never clears it, so each log write carries
        /// the text from earlier calls ahead of the new values.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item loop and then extended row by row, so each per-row log
        /// write repeats every earlier row of that call.
        /// </summary>
        public string TransactionLogString = "";

        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Set_DataObject fills this object in place across calls: header fields it skips on empty
        /// input keep their earlier values, while the item list is emptied and rebuilt on every
        /// call.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // Returns before anything on ObjInvoice is changed, so a call with no customer
                // leaves the earlier invoice data as it was.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // int.Parse throws when a combo has no selected value or a non-numeric one; the
                // catch then ends the method with ObjInvoice only partly updated.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // An empty or non-numeric invoice number throws at this point, before any item
                // rows are read.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
                // one, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // Whatever is set here is overwritten a few lines below by the account-detail
                // lookup for the same customer id.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account o = new ABM6_Account.Account();
                // Reads the account by the selected customer id widened to Int64; the address and
                // GST number stored on the invoice come from this result.
                o = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = o.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = o.AccDetails.CGSTNo__AD_CGSTNo;


                ObjInvoice.TransportId__IM_TransportId = (long)alstTransport.SelId;

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part keeps only the date and drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The selected id goes through its string form and Convert.ToInt32, so an id
                // outside the Int32 range throws an OverflowException.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // The bale count is only set when the box has text; Int16 limits it to 32767, and
                // a larger number throws. An empty box leaves the earlier count on ObjInvoice.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // Commission percent and payment days are optional; an empty box leaves whatever
                // value ObjInvoice already holds for that field.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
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
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // Net amount is taken from ReceivedAmount here, before SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // SetChargesAndTotal has to run first, because the reference amount and the
                // cleared flag below read GTaxable and BillAmt after it returns.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // Starts at zero so that only item rows read in this call can set the invoice
                // discount percent.
                ObjInvoice.DiscPer__IM_DiscPer = 0;

                // Example: a bill of 1000 with 400 received gives "F"; 1000 or more received gives
                // "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Each pass removes one item, walking down from the last index, so after Count
                // passes the list is empty and is ready to be rebuilt from the grid.
                int i = ObjInvoice.InvoiceItemDetail.Count;
                if (i > 0)
                {

                    for (int k = i - 1; k >= 0; k--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[k]);

                    }
                }

                TransactionLogString = "frmGInvoiceVALVIVELNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is visited, but only rows whose column 10 holds "I" become
                // invoice items; the rows Fillgv loads carry that mark.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        {
                            InvoiceTransaction objInvoiceTransaction = new InvoiceTransaction();

                            // Columns 0, 1, 4, 5, 7, 21, 23, 31 and 35 are read without a null
                            // check, so a null cell in any of them throws and the catch ends the
                            // method with the item list only partly rebuilt. Column 1 holds the id
                            // that Fillgv writes.
                            objInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                            TransactionLogString += dataGridView1[0, j].Value.ToString() + " ,";
                            objInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, j].Value.ToString());
                            TransactionLogString += " Id : " +dataGridView1[1, j].Value.ToString() + " ,";
                            objInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                            TransactionLogString += " Item Id : " + dataGridView1[4, j].Value.ToString() + " ,";
                            objInvoiceTransaction.ItemName = dataGridView1[5, j].Value.ToString();
                            TransactionLogString += " Item Name : " + dataGridView1[5, j].Value.ToString() + " ,";
                            objInvoiceTransaction.Desc2__IT_Desc2 = dataGridView1[7, j].Value.ToString();
                            objInvoiceTransaction.Desc3__IT_Desc3 = dataGridView1[21, j].Value.ToString();
                            objInvoiceTransaction.Desc4__IT_Desc4 = dataGridView1[23, j].Value.ToString();

                            // Pieces, metres, quantities and rate are set only when the cell is
                            // non-null; otherwise the new transaction keeps its default value.
                            if (dataGridView1[28, j].Value != null && dataGridView1[28, j].Value.ToString() != " ")
                            {

                                objInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                            }
                            if (dataGridView1[29, j].Value != null && dataGridView1[29, j].Value.ToString() != " ")
                            {
                                objInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                            }
                            // Every item row gets the same fixed cut value, whatever the grid
                            // holds.
                            objInvoiceTransaction.Cut__IT_Cut = 4.5;
                            TransactionLogString += " PCS : " + Convert.ToString(dataGridView1[28, j].Value) + " ,";
                            if (dataGridView1[33, j].Value != null && dataGridView1[33, j].Value.ToString() != " ")
                            {
                                objInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, j].Value.ToString());
                            }
                            if (dataGridView1[32, j].Value != null && dataGridView1[32, j].Value.ToString() != " ")
                            {
                                objInvoiceTransaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, j].Value.ToString());
                            }
                            TransactionLogString += " Qty : " + Convert.ToString(dataGridView1[33, j].Value) + " ,";
                            objInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();
                            if (dataGridView1[34, j].Value != null && dataGridView1[34, j].Value.ToString() != " ")
                            {
                                objInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                            }
                            objInvoiceTransaction.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, j].Value.ToString());

                            // HSN id, remark, discount, tax and subtotal cells are skipped when
                            // they are null or empty, so those properties keep their defaults.
                            if (dataGridView1[12, j].Value != null && dataGridView1[12, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.HSNId__IT_HSNId = long.Parse(dataGridView1[12, j].Value.ToString());
                            }

                            if (dataGridView1[40, j].Value != null && dataGridView1[40, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.Remark4__IT_Remark4 = dataGridView1[40, j].Value.ToString();
                            }

                            if (dataGridView1[41, j].Value != null && dataGridView1[41, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, j].Value.ToString());
                            }
                            
                            // Each row with a positive discount overwrites the invoice discount.
                            // Example: rows with 5, 0 and 3 percent leave the invoice at 3.
                            if(objInvoiceTransaction.DiscPer__IT_DisPer > 0)
                            {
                                ObjInvoice.DiscPer__IM_DiscPer = objInvoiceTransaction.DiscPer__IT_DisPer;
                            }

                            if (dataGridView1[42, j].Value != null && dataGridView1[42, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, j].Value.ToString());
                            }

                            if (dataGridView1[45, j].Value != null && dataGridView1[45, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, j].Value.ToString());
                            }
                            if (dataGridView1[46, j].Value != null && dataGridView1[46, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, j].Value.ToString());
                            }
                            if (dataGridView1[47, j].Value != null && dataGridView1[47, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, j].Value.ToString());
                            }

                            if (dataGridView1[48, j].Value != null && dataGridView1[48, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, j].Value.ToString());
                            }
                            if (dataGridView1[49, j].Value != null && dataGridView1[49, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, j].Value.ToString());
                            }
                            if (dataGridView1[50, j].Value != null && dataGridView1[50, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, j].Value.ToString());
                            }
                            if (dataGridView1[51, j].Value != null && dataGridView1[51, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, j].Value.ToString());
                            }
                            if (dataGridView1[52, j].Value != null && dataGridView1[52, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, j].Value.ToString());
                            }

                            // Example: IGST 12 gives a GST percent of 12; with IGST 0, CGST 2.5
                            // plus SGST 2.5 gives 5.
                            if (objInvoiceTransaction.IGSTPer__IT_IGSTPer > 0)
                            {
                                objInvoiceTransaction.GSTPer__IT_GSTPer = objInvoiceTransaction.IGSTPer__IT_IGSTPer;
                            }
                            else
                            {
                                objInvoiceTransaction.GSTPer__IT_GSTPer = objInvoiceTransaction.SGSTPer__IT_SGSTPer + objInvoiceTransaction.CGSTPer__IT_CGSTPer;


                            }

                            if (dataGridView1[55, j].Value != null && dataGridView1[55, j].Value.ToString() != "")
                            {
                                objInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, j].Value.ToString());
                            }

                            // The row is added only after all its cells are read, so a row that
                            // throws partway is not added.
                            ObjInvoice.InvoiceItemDetail.Add(objInvoiceTransaction);
                            TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);
                        }
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                // The exception is shown and logged but not rethrown, so a caller cannot tell a
                // failed call from a finished one; ObjInvoice keeps whatever was set before the
                // failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the saved item lines for the given invoice id and inserts one grid row per line
        /// below row 0. The columns are laid out the way Set_DataObject reads them back, so the
        /// same lines can be turned into invoice items again.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> lstInvoiceTrans = new List<InvoiceTransaction>();
                lstInvoiceTrans = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                // Reset before the rows are inserted.
                blnGridChanged = false;
                for (int i = 0; i < lstInvoiceTrans.Count; i++)
                {
                    // Inserting at i + 1 keeps row 0 above the loaded rows. The grid must already
                    // hold at least one row, because index 1 past the end makes the insert throw.
                    // Example: three lines go into rows 1, 2 and 3 with serial numbers 1, 2 and 3.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, (i + 1)].Value = i + 1;
                    // Every loaded row gets the invoice id passed in, and Set_DataObject reads it
                    // back from column 1 as the item id.
                    dataGridView1[1, (i + 1)].Value = Id;
                    dataGridView1[2, (i + 1)].Value = lstInvoiceTrans[i].GroupNo;
                    dataGridView1[3, (i + 1)].Value = lstInvoiceTrans[i].GrpName;
                    dataGridView1[4, (i + 1)].Value = lstInvoiceTrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, (i + 1)].Value = lstInvoiceTrans[i].ItemName.ToString();
                    // This "I" mark is what Set_DataObject checks for before it takes a row as an
                    // invoice item.
                    dataGridView1[10, (i + 1)].Value = "I";
                    dataGridView1[6, (i + 1)].Value = lstInvoiceTrans[i].Desc1__IT_Desc1;
                    dataGridView1[7, (i + 1)].Value = lstInvoiceTrans[i].Desc2__IT_Desc2;
                    dataGridView1[21, (i + 1)].Value = lstInvoiceTrans[i].Desc3__IT_Desc3;
                    dataGridView1[23, (i + 1)].Value = lstInvoiceTrans[i].Desc4__IT_Desc4;
                    dataGridView1[31, (i + 1)].Value = lstInvoiceTrans[i].RateType__IT_RateType.ToString();
                    // Some cells get doubles and others strings; Set_DataObject converts each one
                    // through ToString, so both forms read back the same way.
                    dataGridView1[33, (i + 1)].Value = Convert.ToDouble(lstInvoiceTrans[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, (i + 1)].Value = Convert.ToDouble(lstInvoiceTrans[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, (i + 1)].Value = Convert.ToDouble(lstInvoiceTrans[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, (i + 1)].Value = lstInvoiceTrans[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, (i + 1)].Value = lstInvoiceTrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, (i + 1)].Value = lstInvoiceTrans[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, (i + 1)].Value = lstInvoiceTrans[i].HSNCode;
                    dataGridView1[12, (i + 1)].Value = lstInvoiceTrans[i].HSNId__IT_HSNId;
                    // Calling ToString on a null remark throws; the catch then keeps the rows
                    // already inserted and skips the rest.
                    dataGridView1[40, (i + 1)].Value = lstInvoiceTrans[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, (i + 1)].Value = lstInvoiceTrans[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, (i + 1)].Value = lstInvoiceTrans[i].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, (i + 1)].Value = lstInvoiceTrans[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, (i + 1)].Value = lstInvoiceTrans[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, (i + 1)].Value = lstInvoiceTrans[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, (i + 1)].Value = lstInvoiceTrans[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, (i + 1)].Value = lstInvoiceTrans[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, (i + 1)].Value = lstInvoiceTrans[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, (i + 1)].Value = lstInvoiceTrans[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, (i + 1)].Value = lstInvoiceTrans[i].TotalGST__IT_TotalGST.ToString();

                    dataGridView1[55, (i + 1)].Value = lstInvoiceTrans[i].SubTotal__IT_SubTotal.ToString();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0 to 9 (codes 48 to 57), backspace (8), and one decimal point
        /// (46). Once the text already contains a '.', a further point is rejected. Example: with
        /// "12", typing '.' is allowed and gives "12."; with "12.", typing another '.' is blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The existing text decides the rule, so every key except digits and backspace is
                // blocked after a point is present.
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads two keys from the company INI section "SalesGInvoiceNew" and uses them to set the
        /// design field's visibility and the print-preview check box.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintPreview", "T");
                string DesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DesignVisible", "");
                // Only the exact value "T" shows the design label and box; any other value,
                // including an empty one, hides both.
                if (DesignVisible == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }

                // "T" checks the box and "F" clears it; any other value leaves the check box in
                // its current state.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the rate-list combo: first a placeholder item with id 0, then one item per
        /// account found under the group held in RateListAcc, each made from the account name and
        /// id.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> l = new List<ABM6_Account.Account>();
                l = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                // Added before the accounts, so the placeholder is always at index 0.
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (l.Count > 0)
                {
                    for (int i = 0; i < l.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(l[i].Name__AM_AccName.ToString(), l[i].Id__AM_AccId));
                    }
                }
                // Items[0] always exists at this point because the placeholder was added first, so
                // the combo always starts out showing it.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// On load the form applies the theme and then passes itself and the user rights list to
        /// UserStatus, with start and end entries written to the logs.
        /// </summary>
        private void frmGInvoiceVALVIVELNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

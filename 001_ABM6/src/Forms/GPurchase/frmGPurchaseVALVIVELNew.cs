/*
 * Builds one purchase record from this form and loads saved item rows back into the form's grid.
 * Set_DataObject first requires a customer, then copies the header controls into ObjInvoice and
 * calls SetChargesAndTotal and SetAddLess. It then works out the reference amount and the cleared
 * flag, and rebuilds the item list from grid rows tagged "I". Fillgv runs the other way: it reads
 * stored items by purchase id and writes them into the same grid columns that Set_DataObject later
 * reads back. The two methods therefore share one column layout, and a change to a column index in
 * one must be made in the other. KeyPressValidation filters key presses so that a text box takes
 * only an unsigned decimal number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_Invoice;
using ABM6_Account;
using ABM6_Invoice.Defination;
using LorraTor;
using System.Reflection;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ObbeNix;
using System.Data.SqlClient;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALVIVELNew : Form
    {
        #region Data Members

        /// <summary>
        /// Holds the text of the most recent error, built in each catch block, shown in a message
        /// box and written to the exception log.
        /// </summary>
        string LogMessage;
        
        public int IntRow = 0;
        public long GvId = 0;
        public int GrpId=0;
        public int DesginId = 0;
        bool blnDateWiseNumber = false;

        public String Flag = "N";

         
        public string SFlag="F";

        /// <summary>
        /// Set_DataObject checks this for the exact value "New". In that case the entry date
        /// becomes the current time instead of the dtpEntryDate value; any other value keeps the
        /// picker's date.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv resets this to false before it loads rows.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Copied unchanged into ChallanId__IM_ChallanIds on every Set_DataObject call, so whatever
        /// holds it must set it before saving.
        /// </summary>
        public String strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public String EditDirectFlag = "F";

        double Discount = 0;

        double ClosingBal = 0;
        double CreaditLimit = 0;

        /// <summary>
        /// Set_DataObject appends to this string and never resets it, so within one form instance
        /// each call adds a new segment after the earlier ones before the whole string is logged.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item section of Set_DataObject, then extended once per item
        /// row. The full string is logged again after each row, so row n's log entry repeats the
        /// text of rows 1 to n-1.
        /// </summary>
        public string TransactionLogString = "";

        /// <summary>
        /// Read once from Program.oGlobal when the form is constructed; later changes to the global
        /// value do not reach this field.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;




        baseAccount ObjAccount = new baseAccount();

        /// <summary>
        /// The single purchase object that Set_DataObject fills. It lives as long as the form, so a
        /// field the method skips on one call keeps the value it got on an earlier call.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// Data layer for purchases, built with the shared Program.MyCmp2 and Program.oGlobal.
        /// Fillgv uses it to read stored item rows.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        #endregion

        #region Constructors

        public frmGPurchaseVALVIVELNew()
        {
            // Creates and lays out the form's controls; the control fields below are null until
            // this has run.
            InitializeComponent();
        }


        #endregion


        /// <summary>
        /// Copies header fields, totals and item rows into ObjInvoice. It runs in a fixed order:
        /// validate the customer, set header fields, call SetChargesAndTotal then SetAddLess,
        /// derive RefAmt and Cleared, then rebuild InvoiceItemDetail from the grid. Neither the
        /// early return on a missing customer nor the catch block tells the caller that the object
        /// is incomplete, because the method returns void.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // The customer is the only field checked up front. When SelText is empty the
                // method returns before ObjInvoice is touched, so it keeps whatever an earlier
                // call left in it.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.EntryDate__IM_EntryDate = dtpEntryDate.Value;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // These three combo values go through ToString and int.Parse. A null SelectedValue
                // or non-numeric text throws, and the catch ends the method with only the fields
                // above this line assigned.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;

                // The log lines use labels only for customer, haste and a few other fields. Most
                // values are appended bare and separated by " ,", so they are read by position.
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws a FormatException on an empty or non-numeric invoice number.
                // For example, an empty txtInvNo stops the method here after the prefix and suffix
                // have been stored.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();

                // ReverseCharge is stored as the string "T" or "F", not as a bool.
                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }

                if (chkReverseCharge.Checked)
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                }
                else
                {
                    ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                }

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                // Only the exact text "Cash Purchase" gives "Cash". Every other text, including an
                // empty box, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The address and GST number taken from the selected list item are overwritten
                // just below. The saved values are always the ones returned by Readaccount_detail
                // for SelId.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account ObjBaseAccount = new ABM6_Account.Account();
                // Reads the account again by its id, converted to long, and takes the printing
                // address and CGSTNo from its AccDetails.
                ObjBaseAccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjBaseAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = ObjBaseAccount.AccDetails.CGSTNo__AD_CGSTNo;


                // For a new entry the entry date set earlier from dtpEntryDate is replaced with
                // the current date and time. ModifiedDate is set to the current time on every
                // call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time part.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // alstHaste.SelId goes through its string form into an int, and its SelText is
                // stored as HasteName.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // An empty box leaves NoOFBale at whatever ObjInvoice already held.
                // Convert.ToInt16 accepts only -32768 to 32767, so for example "40000" throws an
                // OverflowException and the catch aborts the method.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                }
                // Challan, LR and order dates keep only their date part. The LR log entry,
                // however, writes the full picker value, including its time.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // Commission percent and payment days are set only when their boxes hold text. A
                // non-numeric value throws and is handled by the catch.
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

                // Only the exact text "Rate" gives 'R'. Any other selection, including none, gives
                // 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }

                // NetAmt takes the ReceivedAmount that ObjInvoice already holds at this point. It
                // is assigned before SetChargesAndTotal and SetAddLess run, so anything those
                // calls change does not reach NetAmt here.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                


                #region SetCharges
                // Both calls finish before RefAmt and Cleared are derived below, so GTaxable and
                // BillAmt are read only after these two steps.
                SetChargesAndTotal();

                #endregion SetChrages

                #region SetAddLess

                

                SetAddLess();

                #endregion SetAddLess


                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;

                // Cleared is "F" only while the bill is larger than the amount received. For
                // example, bill 1000 with 800 received gives "F", and bill 1000 with 1000 received
                // gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                #region SetItemDetails
                // Empties the item list from the last index down, so removing an element never
                // shifts an index still to be visited. Without this step every save on the same
                // form would add the grid rows on top of the previous call's items.
                int m = ObjInvoice.InvoiceItemDetail.Count; 
                if (m > 0)
                {
                    for (int i = m - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmGPurchaseVALVIVELNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Only rows whose column 10 reads exactly "I" become items; all other rows are
                // skipped. Column 10 is read without a null check, so a row with no value there
                // throws, and the catch ends the loop with only the earlier rows added.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction ObjInvoiceIetm = new PurchaseTransaction();

                        // Columns 0, 1, 4 and 5 are required and converted directly. The challan
                        // id in column 6 is optional and stays at its default when the cell is
                        // blank.
                        ObjInvoiceIetm.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        ObjInvoiceIetm.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        ObjInvoiceIetm.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        ObjInvoiceIetm.ItemName = dataGridView1[5, i].Value.ToString();
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }
                        // Columns 7, 21 and 23 are read without a null check, so every item row
                        // needs a value in them.
                        ObjInvoiceIetm.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();

                        ObjInvoiceIetm.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        ObjInvoiceIetm.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                                                      
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }


                        // Column 31 decides how stock quantity is derived below. A "P" or any
                        // other non-"M" value follows the pieces.
                        ObjInvoiceIetm.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        // With rate type "M" the stock quantity follows the metres. For any other
                        // type the stock quantity follows the pieces, and the invoice quantity is
                        // replaced by the pieces, which discards the value read from column 33 just
                        // above.
                        if (ObjInvoiceIetm.RateType__IT_RateType == "M")
                        {
                            ObjInvoiceIetm.StockQty__IT_StockQty = ObjInvoiceIetm.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            ObjInvoiceIetm.StockQty__IT_StockQty = ObjInvoiceIetm.Pcs__IT_Pcs;
                            ObjInvoiceIetm.InvQty__IT_InvQty = ObjInvoiceIetm.Pcs__IT_Pcs;
                        }


                       // The rate is optional, but the line total in column 35 is required and
                       // converted directly.
                       if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.Rate__IT_Rate =Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        ObjInvoiceIetm.Total1__IT_Total1 =Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        // The HSN id is parsed as long and kept only when column 12 has text.
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                        }
                       
                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        // Taxable amount and the CGST, SGST and IGST percentages and amounts are
                        // copied as the grid holds them; nothing here recomputes them.
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        // TotalGST read from column 52 is always replaced by one of these two
                        // branches. With IGST 5 the row gets GSTPer 5 and TotalGST equal to the
                        // IGST amount. With IGST 0 and CGST 2.5 plus SGST 2.5 it gets GSTPer 5 and
                        // TotalGST equal to CGST amount plus SGST amount.
                        if (ObjInvoiceIetm.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjInvoiceIetm.GSTPer__IT_GSTPer = ObjInvoiceIetm.IGSTPer__IT_IGSTPer;
                            ObjInvoiceIetm.TotalGST__IT_TotalGST = ObjInvoiceIetm.IGSTAmt__IT_IGSTAmt;
                        }
                        else
                        {
                            ObjInvoiceIetm.GSTPer__IT_GSTPer = ObjInvoiceIetm.SGSTPer__IT_SGSTPer + ObjInvoiceIetm.CGSTPer__IT_CGSTPer;
                            ObjInvoiceIetm.TotalGST__IT_TotalGST = ObjInvoiceIetm.SGSTAmt__IT_SGSTAmt + ObjInvoiceIetm.CGSTAmt__IT_CGSTAmt;

                        }
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            ObjInvoiceIetm.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        // Items are added in grid order. SrNo comes from column 0 and is not
                        // renumbered.
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceIetm);

                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion  SetItemDetails

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the stored items for purchase Id and writes each into its own new grid row, using
        /// the same column indexes that Set_DataObject reads. The objI argument is not read in this
        /// method.
        /// </summary>
        public void Fillgv(Int64 Id, Purchase objI)
        {
           

            try
            {
                List<PurchaseTransaction> lstItem = new List<PurchaseTransaction>();

                // Read_TransactionNew supplies the item rows. An empty list leaves the grid
                // untouched apart from the blnGridChanged reset.
                lstItem = ObjPurchaseDL.Read_TransactionNew(Id);

                blnGridChanged = false;
                for (int i = 0; i < lstItem.Count; i++)
                {
                   
                        // Loaded item i goes to grid index i+1, so the first item lands at index 1
                        // and the row already at index 0 stays above the loaded rows.
                        dataGridView1.Rows.Insert(i + 1, 1);
                        // Column 0 gets a serial number counting from 1. Column 1 gets the
                        // purchase id passed in, which Set_DataObject later reads back into each
                        // item's Id__IT_Id.
                        dataGridView1[0, i + 1].Value = i + 1;
                        dataGridView1[1, i + 1].Value = Id;
                        // Group number and name fill columns 2 and 3, and the HSN code text fills
                        // column 11. Set_DataObject does not read these columns.
                        dataGridView1[2, i + 1].Value = lstItem[i].GroupNo;
                        dataGridView1[3, i + 1].Value = lstItem[i].GrpName;


                        dataGridView1[4, i + 1].Value = lstItem[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = lstItem[i].ItemName.ToString();
                        dataGridView1[6, i + 1].Value = lstItem[i].ChallanId__IT_ChallanId.ToString();
                        // Tags the row as an item so that Set_DataObject will include it when
                        // rebuilding InvoiceItemDetail.
                        dataGridView1[10, i + 1].Value = "I";

                        dataGridView1[7, i + 1].Value = lstItem[i].Desc2__IT_Desc2;
                        
                        dataGridView1[21, i + 1].Value = lstItem[i].Desc3__IT_Desc3;
                        dataGridView1[23, i + 1].Value = lstItem[i].Desc4__IT_Desc4;

                        dataGridView1[31, i + 1].Value = lstItem[i].RateType__IT_RateType.ToString();
                        dataGridView1[33, i + 1].Value = Convert.ToDouble(lstItem[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, i + 1].Value = Convert.ToDouble(lstItem[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, i + 1].Value = Convert.ToDouble(lstItem[i].Mtrs__IT_Mtrs.ToString());
                        // Column 32 shows the stored stock quantity, but Set_DataObject does not
                        // read it back. It recomputes stock quantity from metres or pieces
                        // according to the rate type.
                        dataGridView1[32, i + 1].Value = lstItem[i].StockQty__IT_StockQty.ToString();
                        dataGridView1[34, i + 1].Value = lstItem[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, i + 1].Value = lstItem[i].Total1__IT_Total1.ToString();


                        dataGridView1[11, i + 1].Value = lstItem[i].HSNCode;
                        dataGridView1[12, i + 1].Value = lstItem[i].HSNId__IT_HSNId;

                        // ToString is called on these values, so a null Remark4__IT_Remark4 throws
                        // and the catch leaves the grid with only the rows written so far.
                        dataGridView1[40, i + 1].Value = lstItem[i].Remark4__IT_Remark4.ToString();
                        dataGridView1[41, i + 1].Value = lstItem[i].DiscPer__IT_DisPer.ToString();
                        dataGridView1[42, i + 1].Value = lstItem[i].DisAmt__IT_DisAmt.ToString();
                        dataGridView1[45, i + 1].Value = lstItem[i].TaxablAmt__IT_TaxablAmt.ToString();
                        dataGridView1[46, i + 1].Value = lstItem[i].CGSTPer__IT_CGSTPer.ToString();
                        dataGridView1[47, i + 1].Value = lstItem[i].CGSTAmt__IT_CGSTAmt.ToString();
                        dataGridView1[48, i + 1].Value = lstItem[i].SGSTPer__IT_SGSTPer.ToString();
                        dataGridView1[49, i + 1].Value = lstItem[i].SGSTAmt__IT_SGSTAmt.ToString();
                        dataGridView1[50, i + 1].Value = lstItem[i].IGSTPer__IT_IGSTPer.ToString();
                        dataGridView1[51, i + 1].Value = lstItem[i].IGSTAmt__IT_IGSTAmt.ToString();
                        dataGridView1[52, i + 1].Value = lstItem[i].TotalGST__IT_TotalGST.ToString();
                        dataGridView1[55, i + 1].Value = lstItem[i].SubTotal__IT_SubTotal.ToString();

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        #region KeyPressEvent For TextBox
        /// <summary>
        /// Marks a key as handled, which blocks it, unless it is a digit 0 to 9 (codes 48 to 57) or
        /// backspace (8). A '.' is also let through while the box's text has no '.' yet. For
        /// example, typing '.' into "12" is accepted, but typing it into "12.5" is blocked, as is
        /// '-'. Other control characters, such as the ones from Ctrl+C or Ctrl+V, are blocked as
        /// well. The check looks at the whole text and ignores any selection, so typing over a
        /// selected dot with another '.' is still blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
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


                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion KeyPressEvent For TextBox

        #region Object Properties

        private ComboBox cmbSales;
        private Button btnCancel;
        private Button btnSave;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtNoOfBales;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label18;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private Label label24;
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtTrnasBaleNo;
        private Label label36;
        private Label label25;
        private TextBox txtDesign;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private Label label22;
        private Label lblDesign;
        private Label label12;
        private Button btnAdd;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label14;
        private TextBox txtpymtdays;
        private Label label13;
        private Label label26;
        private Label label27;
        /// <summary>
        /// Set_DataObject reads SelText, SelId and SelectedItem from this selector for the
        /// customer, and SelId and SelText from alstAgent and alstHaste.
        /// </summary>
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid amisysItemListGrid1;
        private WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private ObbeNixGrid alstAgent;
        private ObbeNixGrid alstHaste;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label30;
        private TextBox txtigstAmt;
        private Label label31;
        private TextBox txtIgstPer;
        private TextBox txtNetAmt;
        private Label label33;
        private TextBox txtTotal1;
        private Label label32;
        private TextBox txtTotalGST;
        private Label label39;
        private Label label38;
        private ComboBox cmbUnit;
        private ObbeNixHSN alstHSNCode;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label41;
        private ComboBox cmbPCSMtrs;
        private Label label40;
        private Label label42;
        private TextBox txtMtrs;
        private TextBox txtGStateCode;
        private Label label44;
        private TextBox txtTranRemarks;
        private Label label20;
        private ComboBox cmbComm;
        private TextBox txtPurchaseInvNo;
        private Label label17;
        private Label label52;
        private ComboBox cmbRegisterd;
        private CheckBox chkReverseCharge;
        private Label label49;
        private ComboBox cmbtcs;
        private Label lblCustomerTurnover;



        #endregion



        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Supplies the entry date for existing records only. When SaveFlag is "New",
        /// Set_DataObject replaces it with the current time.
        /// </summary>
        private DateTimePicker dtpEntryDate;
        private Label label48;
    }
}

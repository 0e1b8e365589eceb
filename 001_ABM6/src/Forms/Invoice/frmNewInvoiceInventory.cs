/*
 * Builds a sales invoice from a Windows Forms screen whose item grid is filled either from a saved
 * invoice's lines (Fillgv) or from one or more challans (Fill_DirectData_FromChallan).
 * Set_DataObject then reads the header controls and the grid back into the shared ObjInvoice
 * object. Both loaders mark item rows with "I" in column 10, and Set_DataObject turns only those
 * rows into invoice lines. The strChallanId field links the two sides: the challan loader reads
 * line data for it, and Set_DataObject stores it on the invoice. Each method catches any
 * exception, shows its message and writes it to the exception log.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Invoice;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Challan;
using ABM6_Account;

#endregion Imports

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceInventory : Form
    {
        #region Variables

        private System.ComponentModel.IContainer components = null;

        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// When this is "New", Set_DataObject stamps EntryDate with the current time. Any other
        /// value leaves EntryDate as it is and only refreshes ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv holds this false while it writes rows and sets it to true once the rows and the
        /// grid recalculation are done.
        /// </summary>
        bool blnGridChanged = false;

        /// <summary>
        /// Challan ids whose lines Fill_DirectData_FromChallan loads into the grid. Set_DataObject
        /// copies the same string into the invoice's ChallanIds.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;

        /// <summary>
        /// Set_DataObject appends each header value here, separated by " ,", and writes the whole
        /// string to the log once the header is set.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this to a start marker before the line loop. It is not reset
        /// between rows, so each row's log entry also repeats the text of the rows before it.
        /// </summary>
        public string TransactionLogString = "";

        /// <summary>
        /// Built once with the form from Program.MyCmp2 and Program.oGlobal.
        /// Fill_DirectData_FromChallan uses it for both challan reads.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();

        /// <summary>
        /// Invoice object that Set_DataObject fills. It lives as long as the form, so its line list
        /// is emptied on every call before the grid rows are added again.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        List<InvoiceTransaction> lstPendingInvoiceTran = new List<InvoiceTransaction>();
        List<InvoiceTransaction> TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        public string stringKeyValue = "";
        string LogMessage;
        public int IntRow;
        public long GvId;
        public int GrpId;
        public long ItemId;
        /// <summary>Grid columns of the charge rows (as frmNewInvoice addresses them).</summary>
        enum GvInvoiceEditOrder { Acid = 2, AcName = 3, ChargesPerc = 5, AcPercFlag = 31, ChargesFlagAddLess = 34, Amount = 35 }

        string PurchaseIds = "";

        #endregion Variables

        /// <summary>
        /// InitializeComponent creates the controls that every method below reads, so none of them
        /// can run before it.
        /// </summary>
        public frmNewInvoiceInventory()
        {
            InitializeComponent();
        }

        #region Functions

        /// <summary>
        /// Copies the header controls and the "I"-marked grid rows into ObjInvoice. It returns
        /// early, with ObjInvoice untouched, only when no customer text is selected. Any parse
        /// failure jumps to the catch block, so fields set before the failing step keep their new
        /// values while later ones keep the old ones.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
                // An empty customer text is the only input checked before writing. It shows a
                // warning, puts focus back on the customer list and leaves ObjInvoice as it was.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message",
                                           MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // The sales combo must have a selected item, because a null SelectedItem makes
                // reading Value throw, and the catch block reports it.
                AmisysItem ObjSales = (AmisysItem)(cmbSales.SelectedItem);
                long Id = ObjSales.Value;

                ObjInvoice.SalesAccId__IM_SalesAccId = (Convert.ToInt32(Id.ToString()));
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";

                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number box must hold an integer. For example, "12" parses, while ""
                // or "12A" throws before the rest of the header is written.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash". Any other text, including an empty
                // one, stores "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                ObjInvoice.Weight__IM_Weight = txtweight.Text.ToString();
                ObjInvoice.Freight__IM_Freight = txtwidth.Text.ToString();

                // The customer's printing address is read fresh from the account record on every
                // call, so the invoice takes the address as it stands at save time.
                ObjAcc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only new invoices get an entry date here, while the modified date below is
                // refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part of the picker value keeps only the day and drops the
                // time of day. For example, 05/03 at 14:20 is stored as 05/03 at 00:00.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                //To set Haste Id
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";

                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // An empty bales box skips the assignment, so NoOfBale keeps whatever value
                // ObjInvoice already had. Text that is not a 16-bit integer, such as "40000",
                // throws.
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

                // An empty commission box leaves the previous AgentCommPer in place instead of
                // storing zero.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = (Convert.ToDouble(txtAgentComPer.Text.ToString()));
                }

                // The payment days box must hold an integer. Unlike the bales and commission
                // boxes, it has no empty check, so an empty box throws here.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtcomplex.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs on the
                // next step.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                //To Set Charges And Total

                SetChargesAndTotal();

                // Compares the amounts as they are after SetChargesAndTotal. For example, a bill
                // of 1000 with 400 received gives "F", and 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // The sales return tick box is stored as "T" or "F" in Note1.
                if (chkSalesreturn.Checked == false)
                {
                    ObjInvoice.Note1__IM_Note1 = "F";
                }
                else
                {
                    ObjInvoice.Note1__IM_Note1 = "T";
                }
                // Empties the line list by removing entries from the last index down, so lines
                // from an earlier call are not added twice when the grid is read again.
                int GCount = ObjInvoice.InvoiceItemDetail.Count;
                if (GCount > 0)
                {
                    for (int i = GCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmPurchaseInventoryNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is visited, but only rows marked "I" in column 10 become lines.
                // Column 10 must hold a value on every row, because its Value is converted to text
                // without a null check.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction TempInvoiceTran = new InvoiceTransaction();
                        // Columns 0, 1, 4 and 5 are converted without null checks, so each item
                        // row must have them filled. Column 1 holds the invoice id on rows from
                        // Fillgv and the customer id on rows from the challan loader.
                        TempInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";

                        TempInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";

                        TempInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";

                        TempInvoiceTran.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";

                        // Optional text and number columns are copied only when they are non-null
                        // and non-empty. Otherwise the new line keeps its default.
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Desc1__IT_Desc1 = dataGridView1[7, i].Value.ToString();
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Desc4__IT_Desc4 = dataGridView1[11, i].Value.ToString();
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                        }


                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, i].Value.ToString());
                        }

                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Extra3__IT_Extra3 = dataGridView1[13, i].Value.ToString();
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Extra4__IT_Extra4 = dataGridView1[14, i].Value.ToString();
                        }

                        // Columns 20, 21, 22 and 25 may be empty, and 21 and 22 may hold
                        // non-numeric text on rows loaded from challans; such cells leave the
                        // line's default.
                        if (dataGridView1[20, i].Value != null)
                        {
                            TempInvoiceTran.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();
                        }
                        int flagValue;
                        if (dataGridView1[21, i].Value != null && int.TryParse(dataGridView1[21, i].Value.ToString(), out flagValue))
                        {
                            TempInvoiceTran.Flag__IT_Flag = flagValue;
                        }
                        long refIdValue;
                        if (dataGridView1[22, i].Value != null && long.TryParse(dataGridView1[22, i].Value.ToString(), out refIdValue))
                        {
                            TempInvoiceTran.RefId__IT_refId = refIdValue;
                        }
                        if (dataGridView1[25, i].Value != null)
                        {
                            TempInvoiceTran.RefType__IT_RefType = dataGridView1[25, i].Value.ToString();
                        }

                        {
                            // Pieces come from column 28, which both loaders fill. Columns 32, 33,
                            // 34, 31 and 35 are also read without checks, so every item row needs
                            // stock quantity, invoice quantity, rate, rate type and subtotal.
                            TempInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        }
                        TempInvoiceTran.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            // Metres come from column 29 only when that cell has a value.
                            TempInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";
                        // The invoice quantity comes from column 33, the same column the grid
                        // calculation works on.
                        TempInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";

                        TempInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";

                        TempInvoiceTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();

                        TempInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";


                        // After each line is added, the accumulated transaction text is written to
                        // the log.
                        ObjInvoice.InvoiceItemDetail.Add(TempInvoiceTran);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }

                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every method here handles errors the same way: it shows the method name, message
                // and source to the user and writes them to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads a saved invoice's lines by id and inserts them from grid row 1 down, leaving row 0
        /// where it is. The objI argument is not read here. Afterwards it runs the grid calculation
        /// and sets blnGridChanged to true.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> Transaction = new List<InvoiceTransaction>();

                // The data layer returns the invoice lines for this id, and each one becomes one
                // grid row in the same order.
                Transaction = Program.ObjInvoiceDL.Read_Transaction_BELVENO(Id);

                blnGridChanged = false;
                for (int j = 0; j < Transaction.Count; j++)
                {
                    // Row j of the list goes into grid row j+1 with serial number j+1. For
                    // example, the third line (j = 2) fills row 3 and shows serial 3.
                    dataGridView1.Rows.Insert(j + 1, 1);
                    dataGridView1[0, j + 1].Value = (j + 1);
                    // Column 1 takes the invoice id, which Set_DataObject later reads back as each
                    // line's Id.
                    dataGridView1[1, j + 1].Value = Id;
                    dataGridView1[2, j + 1].Value = Transaction[j].GroupNo;
                    dataGridView1[3, j + 1].Value = Transaction[j].GrpName;
                    dataGridView1[4, j + 1].Value = Transaction[j].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, j + 1].Value = Transaction[j].ItemName.ToString();
                    dataGridView1[10, j + 1].Value = "I";
                    dataGridView1[7, j + 1].Value = Transaction[j].Desc1__IT_Desc1;
                    dataGridView1[8, j + 1].Value = Transaction[j].Desc3__IT_Desc3;

                    // Metres go into both column 9 and column 29, and pieces into both column 12
                    // and column 28. Set_DataObject reads columns 28 and 29.
                    dataGridView1[9, j + 1].Value = Convert.ToDouble(Transaction[j].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[11, j + 1].Value = Transaction[j].Desc4__IT_Desc4;
                    dataGridView1[12, j + 1].Value = Convert.ToDouble(Transaction[j].Pcs__IT_Pcs.ToString());

                    dataGridView1[13, j + 1].Value = Transaction[j].Extra3__IT_Extra3.ToString();
                    dataGridView1[14, j + 1].Value = Transaction[j].Extra4__IT_Extra4.ToString();
                    dataGridView1[16, j + 1].Value = Convert.ToDouble(Transaction[j].PTS__IT_PTS.ToString());
                    dataGridView1[17, j + 1].Value = Convert.ToDouble(Transaction[j].PTR__IT_PTR.ToString());
                    dataGridView1[18, j + 1].Value = Convert.ToDouble(Transaction[j].Packing__IT_Packing.ToString());
                    // Converting through the short date string keeps only the day of MfgDate and
                    // drops its time.
                    dataGridView1[19, j + 1].Value = Convert.ToDateTime(Transaction[j].MfgDate__IT_MfgDate.ToShortDateString());
                    dataGridView1[20, j + 1].Value = Transaction[j].Extra1__IT_Extra1;
                    dataGridView1[21, j + 1].Value = Transaction[j].Flag__IT_Flag;
                    dataGridView1[22, j + 1].Value = Transaction[j].RefId__IT_refId;
                    dataGridView1[25, j + 1].Value = Transaction[j].RefType__IT_RefType;
                    dataGridView1[33, j + 1].Value = Convert.ToDouble(Transaction[j].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, j + 1].Value = Convert.ToDouble(Transaction[j].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, j + 1].Value = Convert.ToDouble(Transaction[j].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, j + 1].Value = Transaction[j].RateType__IT_RateType.ToString();
                    dataGridView1[32, j + 1].Value = Transaction[j].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, j + 1].Value = Transaction[j].StockQty__IT_StockQty.ToString();

                    dataGridView1[34, j + 1].Value = Transaction[j].Rate__IT_Rate.ToString();
                    dataGridView1[35, j + 1].Value = Transaction[j].SubTotal__IT_SubTotal.ToString();
                    // On each pass, the total box takes the subtotal in column 35 of the grid's
                    // last row.
                    int count = dataGridView1.Rows.Count;
                    txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();
                }
                // Recalculates the grid with "F" after all rows are in, the same call the challan
                // loader makes.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits, backspace (code 8) and one decimal point. A '.' is rejected once
        /// the box already contains one; for example, with "12.5" a further '.' is blocked, while
        /// with "12" it is allowed. Minus signs and letters are always blocked, so negative values
        /// cannot be typed.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the text before the key is applied, so it decides whether
                // another '.' may still be typed.
                if ((t.Text.Contains('.')))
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
                else
                {
                    // With no point yet in the text, '.' is allowed as well as digits and
                    // backspace.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the print preview tick box from the company INI file's SalesInvoiceNew section.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                //To Selected Print Preview CheckBox
                string S1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string S2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                // "T", which is also the default when the key is missing, ticks the box. "F"
                // clears it. Any other value leaves the box as the designer set it.
                if (S1 == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (S1 == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the header from the first challan read for Id and the grid from the lines of
        /// strChallanId, so a caller sets strChallanId before this call. Rows go in from grid row 1
        /// down, and then the grid calculation and the total box are refreshed.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                // "T" for custmoreFlag disables the customer list, so the customer taken from the
                // challan cannot be changed on screen. Any other value, including the default "F",
                // keeps it enabled.
                string S = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (S == "T")
                {
                    alstcustomerNew.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                }
                List<ABM6_Challan.Defination.Challan> ObjChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan MasterRow = new ABM6_Challan.Defination.Challan();
                ObjChallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                // The header comes only from the first challan returned. An empty result makes the
                // indexer throw, and the catch block reports it.
                MasterRow = ObjChallan[0];

                string Invno = "";
                string BaleNo = "";
                // Joins the invoice number and bale number of each challan with commas and then
                // drops the trailing comma. For example, challans "C1" and "C2" give "C1,C2".
                for (int c = 0; c < ObjChallan.Count; c++)
                {
                    Invno = Invno + ObjChallan[c].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + ObjChallan[c].BaleNo__IM_BaleNo + ",";
                }
                if (Invno.Length > 0)
                {
                    Invno = Invno.Substring(0, Invno.Length - 1);
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }

                txtChallanNo.Text = Invno.ToString();
                txtBaleNo.Text = BaleNo.ToString();
                // The customer, LR, order, bale count, dates, agent, haste, transport, delivery
                // and remarks all come from the first challan only.
                alstcustomerNew.SelId = int.Parse(MasterRow.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = MasterRow.CustName.ToString();
                txtLrNo.Text = MasterRow.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = MasterRow.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = MasterRow.NoOFBale__IM_NoOfBale.ToString();
                dtpDate.Value = MasterRow.Date__IM_Date;
                // The challan date box takes the challan's main date, the same value given to the
                // invoice date.
                dtpChallanDate.Value = MasterRow.Date__IM_Date;
                dtpLrDate.Value = MasterRow.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(MasterRow.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = MasterRow.AgentName.ToString();
                alstHaste.SelId = MasterRow.HasteId__IM_HasteId;
                alstHaste.SelText = MasterRow.HasteName;
                alstTrasport.SelText = MasterRow.TransportName__IM_Transport.ToString();
                txtTransport.Text = MasterRow.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = MasterRow.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = MasterRow.Remarks1__IM_Remarks1;
                ABM6_Item.ItemGroup ObjGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItm = new ABM6_Item.Item();
                List<ChallanTransaction> TransData = new List<ChallanTransaction>();
                // The lines are read with the strChallanId field, not with the Id argument that
                // gave the header.
                TransData = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                for (int i = 0; i < TransData.Count; i++)
                {
                    Int32 ItemId;
                    Int32 GrpId;
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    ItemId = Convert.ToInt32(TransData[i].ItemId__IT_ItemId.ToString());
                    // Each row reads its item record to get the group number and group name, which
                    // makes one item read per line.
                    ObjItm = Program.ObjItemDL.ReadItem(ItemId);
                    GrpId = Convert.ToInt32(ObjItm.GroupNo__IM_GrpNo.ToString());
                    // Column 1 takes the customer id here, whereas Fillgv puts the invoice id in
                    // the same column.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = GrpId;
                    dataGridView1[3, i + 1].Value = ObjItm.GroupName;
                    dataGridView1[4, i + 1].Value = TransData[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = TransData[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = TransData[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = TransData[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = TransData[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = TransData[i].RateType__IT_RateType.ToString();
                    // Columns 21 and 22 take the line's Desc3 and Remark2 text. Set_DataObject
                    // copies them into Flag and RefId only when the text parses as a number.
                    dataGridView1[21, i + 1].Value = TransData[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = TransData[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = TransData[i].Remark2__IT_Remark2.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(TransData[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(TransData[i].Pcs__IT_Pcs.ToString());//Pcs
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(TransData[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = TransData[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = TransData[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = TransData[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = TransData[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is recalculated before the total box reads column 35 of the last row,
                // so the total reflects the calculated figures.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int count = dataGridView1.Rows.Count;
                txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Functions

        /// <summary>
        /// On load, it applies the theme and the current user's rights to the controls, then puts
        /// focus on the customer list.
        /// </summary>
        private void frmNewInvoiceInventory_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                // The user's rights list is applied to this form through the global helper before
                // the user starts typing.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Show List Is Here

        /// <summary>
        /// Sets where and how large the customer list's popup appears: 30 pixels right of the
        /// control's left edge, at the same height, 500 by 500 pixels.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = (alstcustomerNew.Location.X + 30);
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion Show List Is Here

    }
}

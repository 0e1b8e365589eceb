/*
 * Sales invoice entry form that fills an invoice grid, either from a saved invoice (Fillgv) or
 * from orders and challans (Fill_DirectData_FromOrder), and then copies header controls and grid
 * rows into ObjInvoice (Set_DataObject). The loaders and Set_DataObject share grid columns by
 * position (4 item id, 28 pieces, 33 quantity, 34 rate, 35 subtotal, 10 row kind), so moving a
 * column means changing every one of them. Company INI settings in section "SalesInvoiceNew"
 * decide the print preview default, whether the design box is shown and whether the customer can
 * be changed. Each method except the constructor catches its own exceptions, shows the message and
 * writes it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// Sales invoice entry form.
    /// </summary>
    public partial class frmInvoiceMATNew : Form
    {
        #region Controls

        private IContainer components = null;

        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Built while the form is being constructed, from Program.MyCmp2 and Program.oGlobal, so
        /// both must already be set before the form is created.
        /// </summary>
        private IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        public string Flag = "N";
        /// <summary>
        /// Set to 1 once Fill_DirectData_FromOrder has copied the order header into the form.
        /// </summary>
        public int SRFlag = 0;
        public string SFlag = "F";
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp a fresh entry date. Any other value
        /// keeps the invoice's existing entry date and updates only the modified date.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Kept false while Fillgv inserts rows and set to true afterwards, so the grid being
        /// filled in code can be told apart from later changes.
        /// </summary>
        private bool blnGridChanged = false;

        /// <summary>
        /// Stored on the invoice as its challan id list. It is also the key
        /// Fill_DirectData_FromOrder uses to read order transactions for the grid, so it must be
        /// set before that method runs.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Copied into the number of bales box when order data is filled in.
        /// </summary>
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Passed to the grid calculation when a saved invoice's rows are loaded. Order-based
        /// loading passes "F" instead.
        /// </summary>
        public string EditDirectFlag = "F";
        /// <summary>
        /// Set_DataObject appends to this string and never clears it, so it holds the text of every
        /// call made on this form instance.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item loop in Set_DataObject and then added to per row. Each
        /// write to the log therefore repeats the text of the rows before it.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// The invoice being built. Set_DataObject overwrites its header fields and rebuilds its
        /// item list on every call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";
        #endregion Controls

        #region Constructor
        public frmInvoiceMATNew()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Functions
        /// <summary>
        /// Copies the form into ObjInvoice in this order: header fields, then SetChargesAndTotal,
        /// then the cleared flag, then the item list. The cleared flag compares amounts that are
        /// only final after the totals step. If a conversion throws, the catch block shows the
        /// error and the invoice is left partly filled, and the caller is not told.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account ObjAc1 = new ABM6_Account.Account();

                // A customer is required. When none is chosen the method returns before touching
                // ObjInvoice, so the previous contents stay as they were.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                // Set Master Object Detail
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // cmbSales must hold a selected AmisysItem. With nothing selected the cast result
                // is null and reading Value throws, which the catch block reports.
                AmisysItem items = (AmisysItem)cmbSales.SelectedItem;
                Int64 CC = items.Value;

                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(CC.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = (int.Parse(txtInvNo.Text));
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Any text other than exactly "Rate" gives 'Q'. For example, an empty combo also
                // stores 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = Convert.ToChar("R");
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = Convert.ToChar("Q");
                }
                // Only the exact text "Cash Sale" gives "Cash". Every other selection, including
                // none, is saved as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // The customer's printing address is read from the account record at save time,
                // not kept from when the form was loaded.
                ObjAc1 = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAc1.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // alstHaste.SelId goes through a string and then Convert.ToInt32, so a value
                // outside the int range throws here.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // Number of bales is optional. When the box is empty the invoice keeps whatever
                // value it already had.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                // The challan date, like the invoice date, is stored without a time part.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                if (txtAgentComPer.Text != null)
                {
                    if (txtAgentComPer.Text.ToString() != "")
                    {
                        ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                    }
                }
                // Payment days is required: int.Parse throws on empty or non-numeric text, and the
                // item list is then not rebuilt.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // Sets the sales account a second time from the same combo item as earlier, this
                // time by parsing its value as text.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                // Net amount is taken from ReceivedAmount before SetChargesAndTotal runs, so any
                // change that step makes to ReceivedAmount is not reflected here.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.OtherRef__IM_OtherRef = txtTempo.Text;
                ObjInvoice.Note1__IM_Note1 = txtMarketing.Text;
                ObjInvoice.Weight__IM_Weight = txtBaleWeight.Text;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Set Charge and Total
                SetChargesAndTotal();

                // Marked cleared only when the received amount covers the bill. For example, bill
                // 1000 and received 400 gives "F", while received 1000 or more gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                //Set Invoice Item
                int Cout = ObjInvoice.InvoiceItemDetail.Count;
                // Empties the item list by removing from the last index down, so the indexes still
                // to be visited do not shift. The grid is then the only source of items.
                if (Cout > 0)
                {
                    for (int i = Cout - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }
                TransactionLogString = "frmInvoiceMATNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                ABM6_Invoice.Defination.InvoiceTransaction objInvoiceItem;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows tagged "I" in column 10 become invoice items, and other rows are
                    // skipped. Column 10 must hold a value on every row, because a null there
                    // throws on ToString.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        objInvoiceItem = new ABM6_Invoice.Defination.InvoiceTransaction();
                        objInvoiceItem.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[6, i].Value.ToString());

                        // Optional cells count as empty when null or a single space. An empty
                        // string is not treated as empty, so "" in a numeric cell makes the
                        // conversion throw.
                        if (dataGridView1[1, i].Value != null && dataGridView1[1, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.OrderId__IT_OrderId = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        }
                        objInvoiceItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        objInvoiceItem.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        }
                        // Description columns 21 and 23, rate type 31 and subtotal 35 are read
                        // with no null check, so each item row must have them filled.
                        objInvoiceItem.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        objInvoiceItem.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != " ")
                        {
                            // Column 30 is parsed as an int. Fillgv writes it as a double, so a
                            // fractional value such as 1.5 would make int.Parse throw.
                            objInvoiceItem.Flag__IT_Flag = int.Parse(dataGridView1[30, i].Value.ToString());
                        }
                        objInvoiceItem.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            objInvoiceItem.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        objInvoiceItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(objInvoiceItem);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Inserts one grid row per saved transaction, starting at row 1 so row 0 stays at the top.
        /// Transaction 0 goes to row 1 with serial 1, transaction 1 goes to row 2 with serial 2,
        /// and so on. Each row is tagged "I" so Set_DataObject reads it back, and the grid
        /// calculation then runs once over all rows.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> list = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // The second argument is passed as 0 and the objI parameter is not read. The rows
                // come only from the transaction data layer for this Id.
                list = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                blnGridChanged = false;
                for (int mCount = 0; mCount < list.Count; mCount++)
                {
                    // Inserting rather than adding puts each new row straight after the previous
                    // one, ahead of any rows already below row 0.
                    dataGridView1.Rows.Insert(mCount + 1, 1);
                    dataGridView1[0, mCount + 1].Value = (mCount + 1);
                    dataGridView1[1, mCount + 1].Value = list[mCount].OrderId__IT_OrderId.ToString();
                    dataGridView1[2, mCount + 1].Value = list[mCount].GroupNo;
                    dataGridView1[3, mCount + 1].Value = list[mCount].GrpName;
                    dataGridView1[4, mCount + 1].Value = list[mCount].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, mCount + 1].Value = list[mCount].ItemName.ToString();
                    dataGridView1[10, mCount + 1].Value = "I";
                    dataGridView1[6, mCount + 1].Value = list[mCount].SrNo__IT_SrNo;
                    dataGridView1[7, mCount + 1].Value = list[mCount].Desc2__IT_Desc2;
                    dataGridView1[21, mCount + 1].Value = list[mCount].Desc3__IT_Desc3;
                    dataGridView1[23, mCount + 1].Value = list[mCount].Desc4__IT_Desc4;
                    dataGridView1[31, mCount + 1].Value = list[mCount].RateType__IT_RateType.ToString();
                    // Quantity, pieces, cut and flag go through a string and back to double, so
                    // the cells hold numbers rather than text.
                    dataGridView1[33, mCount + 1].Value = System.Convert.ToDouble(list[mCount].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, mCount + 1].Value = System.Convert.ToDouble(list[mCount].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, mCount + 1].Value = System.Convert.ToDouble(list[mCount].Cut__IT_Cut.ToString());
                    dataGridView1[30, mCount + 1].Value = System.Convert.ToDouble(list[mCount].Flag__IT_Flag.ToString());
                    dataGridView1[32, mCount + 1].Value = list[mCount].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, mCount + 1].Value = list[mCount].Rate__IT_Rate.ToString();
                    dataGridView1[35, mCount + 1].Value = list[mCount].SubTotal__IT_SubTotal.ToString();
                }
                // Runs after every row is in place so the calculation sees the full set. The flag
                // is set to true only once this has finished.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                blnGridChanged = true;
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <param name="t"></param>
        /// <param name="e"></param>
        public void KeyPressValidation(ref TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x08)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x08 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads two settings from the company INI. PrintPreview defaults to "T", so the box is
        /// checked unless the file says otherwise. DesignVisible defaults to empty, which hides the
        /// design label and box.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string i = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");

                string DesignFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (DesignFlag == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                if (i == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    // A PrintPreview value other than "T" or "F" leaves the check box as it
                    // already was.
                    if (i == "F")
                    {
                        chkPrintPreview.Checked = false;
                    }
                }
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <param name="Id"></param>
        public void Fill_DirectData_FromOrder(string Id)
        {
            try
            {
                ///
                /// declaration
                /// 
                IxveRix.Defination.Order objOr = new IxveRix.Defination.Order();
                List<IxveRix.Defination.Order> listOr1 = new List<IxveRix.Defination.Order>();

                ///
                /// code to enable disable Party drop down as per the company settings
                /// 
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // With custmoreFlag "T" the customer and challan number come only from the order
                // and cannot be edited. The default "F" leaves both editable.
                if (custmoreFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                ///
                ///Pull custmore details from order and fill auto fill custmore details to form
                /// 
                listOr1 = ObjOrderDL.Read_Order_MAT(Id);
                // An empty result makes indexing [0] throw. The catch block then reports it and
                // nothing on the form is filled.
                objOr = listOr1[0];

                string Onumber = "";
                string Bnumber = "";
                // Joins every order's invoice number and bale number with commas, then trims the
                // trailing comma. For example, two orders with bale numbers 4 and 7 give "4,7,"
                // and then "4,7". With no orders the length check skips the trim.
                for (int mCount = 0; mCount < listOr1.Count; mCount++)
                {
                    Onumber = Onumber + listOr1[mCount].InvoiceNumber__IM_InvoiceNo + ",";
                    Bnumber = Bnumber + listOr1[mCount].BaleNo__IM_BaleNo + ",";
                }
                int orderLen = Onumber.Length;
                if (orderLen > 0)
                {
                    Onumber = Onumber.Substring(0, Onumber.Length - 1);
                }
                int BaleLen = Bnumber.Length;
                if (BaleLen > 0)
                {
                    Bnumber = Bnumber.Substring(0, Bnumber.Length - 1);
                }

                txtOrderNo.Text = Onumber.ToString();
                txtBaleNo.Text = Bnumber.ToString();
                alstcustomerNew.SelId = int.Parse(objOr.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = objOr.CustName.ToString();
                SRFlag = 1;
                txtLrNo.Text = objOr.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = objOr.OrderNo__IM_OrderNo.ToString();
                // The number of bales is taken from SelectedChallanNo, not from the order data.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                dtpDate.Value = objOr.Date__IM_Date;
                // The challan date is set to the order date, the same value as the invoice date.
                dtpChallanDate.Value = objOr.Date__IM_Date;
                alstAgent.SelId = int.Parse(objOr.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objOr.AgentName.ToString();
                alstHaste.SelId = objOr.HasteId__IM_HasteId;
                alstHaste.SelText = objOr.HasteName;
                alstTrasport.SelText = objOr.TransportName__IM_Transport.ToString();
                txtTransport.Text = objOr.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = objOr.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = objOr.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = objOr.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = objOr.Remarks2__IM_Remarks2;
                txtBaleWeight.Text = objOr.Weight__IM_Weight.ToString();
                txtMarketing.Text = objOr.Note1__IM_Note1.ToString();
                txtTempo.Text = objOr.OtherRef__IM_OtherRef.ToString();
                ///
                ///Pull Record form Order And set to Invoice Grid
                /// 
                List<IxveRix.Defination.OrderTransaction> listOr = new List<IxveRix.Defination.OrderTransaction>();
                listOr = ObjOrderDL.Read_Transaction_Data_ForInvoice_Common(strChallanId);
                // Copies each order transaction into grid row i+1 and tags it "I". Column 1 gets
                // the transaction Id, which Set_DataObject later saves as the item's order id.
                // Column 7 is set to an empty string, so the saved Desc2 is empty.
                for (int i = 0; i < listOr.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = listOr[i].Id__IT_Id.ToString();
                    dataGridView1[2, i + 1].Value = listOr[i].GrpNo.ToString();
                    dataGridView1[3, i + 1].Value = listOr[i].GrpName.ToString();
                    dataGridView1[4, i + 1].Value = listOr[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = listOr[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = listOr[i].SrNo__IT_SrNo.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = "";
                    dataGridView1[31, i + 1].Value = listOr[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = listOr[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = listOr[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = listOr[i].Remark2__IT_Remark2.ToString();
                    // Column 33 is written twice. The later string assignment wins, so quantity
                    // starts equal to the piece count.
                    dataGridView1[33, i + 1].Value = System.Convert.ToDouble(listOr[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = System.Convert.ToDouble(listOr[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = System.Convert.ToDouble(listOr[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = listOr[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = listOr[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = listOr[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = listOr[i].SubTotal__IT_SubTotal.ToString();
                }
                // The calculation runs with "F" here, not EditDirectFlag, because these rows come
                // from orders rather than a saved invoice.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int RowCount = dataGridView1.Rows.Count;

                // Pieces and total are copied from the last grid row after the calculation. An
                // empty grid gives index -1 and throws, which the catch block reports.
                txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the rate list with a "------" placeholder whose value is 0, followed by every
        /// account in the configured rate list group, and selects the placeholder. The placeholder
        /// is added even when no accounts are found, so the text assignment always has an item to
        /// show.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> ls = new List<ABM6_Account.Account>();
                ls = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (ls.Count > 0)
                {
                    for (int i = 0; i < ls.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(ls[i].Name__AM_AccName.ToString(), ls[i].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Functions       

        #region Events
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmInvoiceMATNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where the customer pick list opens and how big it is: 30 pixels right of the
        /// control, level with its top, 500 by 500. For example, a control at X 120 gives a list at
        /// X 150.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X + 30;
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception error)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + error.Message + " Source : " + error.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Events
    }
}

/*
 * A Windows Forms screen for entering a sales invoice, moving data between its controls and a
 * shared ObjInvoice. Set_DataObject copies the header controls into ObjInvoice, calls
 * SetChargesAndTotal, sets the cleared flag, and then rebuilds the item list from grid rows marked
 * "I" in column 10. Fillgv and Fill_DirectData_FromChallan go the other way: they insert item rows
 * into dataGridView1 from row 1 down, mark each with "I", and then run
 * AmiGridView.InvoiceGridCalculate. Choosing a customer fills agent, transport, city, billing name
 * and payment days from the account record and may warn about the credit limit. Every method
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using ClassLibrary1;

using ABM6_Challan;
using ABM6_Account;
using ABM6_Reference;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Reports.DataLayer;

#endregion


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceAMI : Form
    {
        #region DECLARATIONS
        private IContainer components = null;    
        /// <summary>
        /// SaveFlag decides the entry date: only while it equals "New" does Set_DataObject stamp
        /// EntryDate, whereas ModifiedDate is stamped on every call.
        /// </summary>
        public string Flag = "N", SFlag = "F", SaveFlag = "New";
        /// <summary>
        /// Fillgv sets this to false before it inserts rows and back to true after the grid
        /// calculation has run.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Copied into the invoice's ChallanIds by Set_DataObject, and used by
        /// Fill_DirectData_FromChallan to read challan lines, so it must be set before that method
        /// is called.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Set_DataObject only appends to MasterLogString and does not clear it, while
        /// TransactionLogString is reset at the start of its item loop.
        /// </summary>
        public string MasterLogString = "", TransactionLogString = "";

        baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The invoice being edited, shared by Set_DataObject and the code that saves it; its
        /// InvoiceItemDetail list is emptied and rebuilt on each Set_DataObject call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Built once when the form is created, from Program.MyCmp2 and Program.oGlobal, and used
        /// to read challan headers and lines.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";

        #endregion    
        
        #region CONSTRUCTOR
        public frmNewInvoiceAMI()
        {
            InitializeComponent();
        }
        #endregion

        #region USER DEFINE FUNCTION
        /// <summary>
        /// Fills ObjInvoice from the form in a fixed order: header fields, then charges and totals,
        /// then the cleared flag, then the item lines. It returns void, so a caller cannot tell
        /// whether it stopped early for a missing customer or for an exception.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                #region MASTER DATA
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account ObjCustomer = new ABM6_Account.Account();

                // This is the first check, so when it fails ObjInvoice is still untouched and only
                // a warning is shown.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                // Each combo's SelectedItem is cast to AmisysItem and its Value is parsed as an
                // int; an empty selection throws, ending the method in the catch block with the
                // earlier fields already set.
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text.ToString();
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                // The tax accounts are optional: when a combo's text is empty, the account field
                // keeps whatever value it had before this call.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                }

                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                }

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number must be numeric text; "" or "12A" makes int.Parse throw, and
                // the method stops at this point.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                // EntryDate is stamped only when the invoice is new, so editing keeps the original
                // date, while ModifiedDate below is stamped every time.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Takes the date part of the picked value to drop the time of day.
                ObjInvoice.Date__IM_Date = (dtpDate.Value).Date;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = (dtpChallanDate.Value).Date;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.LRDate__IM_LRDate = (dtpLrDate.Value).Date;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                ObjInvoice.OrderDate__IM_OrderDate = (dtpOrderDate.Value).Date;
                MasterLogString += txtLrNo.Text.ToString() + " ,";

                // The text must match "Cash Sale" exactly; any other text, including an empty box,
                // is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }


                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The address is not read from the form but from the stored account of the chosen
                // customer, so edits made to the address elsewhere on screen do not reach the
                // invoice.
                ObjCustomer = Program.ObjAccountDL.ReadAccountNew(System.Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjCustomer.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                ObjInvoice.Note3__IM_Note3 = txtGoodsType.Text.ToString();
                ObjInvoice.From__IM_From = cmbFormReq.Text.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                // The payment days box must hold an integer, since an empty box throws here.
                ObjInvoice.PymtDays__IM_PymtDays = System.Int32.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Note1__IM_Note1 = txtBillingName.Text.ToString();
                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;


                Program.oGlobal.objLog.WriteLog(MasterLogString);

                #endregion

                #region Set_Charges_and_ExTra_Data

                // This runs before the cleared check, which reads BillAmt and ReceivedAmount.
                SetChargesAndTotal();

                #endregion


                // A bill of 1000 with 400 received gives "F"; with 1000 or more received it gives
                // "T", because equality counts as cleared.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                #region Item Detail

                // Items are removed from the last index down to 0, so each index stays valid as
                // the list shrinks; removing from the front by a rising index would skip every
                // other item.
                int iCount2 = ObjInvoice.InvoiceItemDetail.Count;

                if (iCount2 > 0)
                {
                    for (int i = iCount2 - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                InvoiceTransaction oTransaction;
                // The string is reset here but not inside the loop, so each log entry written per
                // row repeats all the rows added before it.
                TransactionLogString = "frmNewInvoiceAMI ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);


                #region INVOICE TRANSACTION
                // Every grid row is scanned, but only rows marked "I" in column 10 become invoice
                // lines. A row whose column 10 is null throws, which ends the loop with only part
                // of the list rebuilt.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        oTransaction = new InvoiceTransaction();
                        // Column layout used here and by the fill methods: 0 serial number, 1 line
                        // id, 4 item id, 5 item name, 6–8 and 21 descriptions, 28 pieces, 29 cut,
                        // 31 rate type, 33 quantity, 34 rate, 35 subtotal.
                        oTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString += oTransaction.SrNo__IT_SrNo + " ,";
                        oTransaction.Id__IT_Id = System.Convert.ToInt64(dataGridView1[1, i].Value.ToString());                 // header id filled
                        TransactionLogString += " Id : " + oTransaction.Id__IT_Id + " ,";
                        oTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());                // Item Id Filled
                        TransactionLogString += " Item Id : " + oTransaction.ItemId__IT_ItemId + " ,";
                        oTransaction.ItemName = dataGridView1[5, i].Value.ToString();

                        TransactionLogString += " Item Name : " + oTransaction.ItemName + " ,";
                        oTransaction.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                        oTransaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        oTransaction.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        oTransaction.Desc4__IT_Desc4 = dataGridView1[21, i].Value.ToString();
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            oTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != " ")
                        {
                            oTransaction.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != " ")
                        {
                            oTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        // The rate type has no guard, so this cell must not be null on an item
                        // row.
                        oTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            oTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        // Reads the Rate cell again for the log; a null cell is logged as blank.
                        TransactionLogString += " Rate : " + Convert.ToString(dataGridView1[34, i].Value) + " ,";
                        // SubTotal is set only when column 35 holds a value, as for Rate.
                        if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != " ")
                        {
                            oTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        }
                        TransactionLogString += " SubTotal : " + Convert.ToString(dataGridView1[35, i].Value) + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(oTransaction);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log is written once per item row, not once after the loop.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion


                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any failure in the method lands here; ObjInvoice keeps the fields set before the
                // failing line, and the item list may be empty or partly rebuilt.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }      
        /// <summary>
        /// Loads the lines of objI into the grid. Row 0 is left in place and line i goes to row i +
        /// 1, numbered i + 1, with column 1 set to Id and the item's group looked up from the item
        /// master. Column 10 gets "I" so that Set_DataObject reads the row back;
        /// InvoiceGridCalculate then runs over the whole grid.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                ItemGroup ObjGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem1 = new ABM6_Item.Item();
                List<InvoiceTransaction> LstItem = new List<InvoiceTransaction>();
                // LstItem now refers to the invoice's own list, so the empty list created just
                // above is not used.
                LstItem = objI.InvoiceItemDetail;

                blnGridChanged = false;

                for (int i = 0; i < LstItem.Count; i++)
                {
                    //Insert Row
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = (i + 1);

                    //Get ItemId
                    int iItemId = Convert.ToInt32(LstItem[i].ItemId__IT_ItemId.ToString());
                    // One item-master read is made per line to find its group number and group
                    // name for columns 2 and 3.
                    ObjItem1 = Program.ObjItemDL.ReadItem(iItemId);

                    //Get GroupId
                    int iItemGroup = Convert.ToInt32(ObjItem1.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = iItemGroup;
                    dataGridView1[3, i + 1].Value = ObjItem1.GroupName;
                    dataGridView1[4, i + 1].Value = LstItem[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = LstItem[i].ItemName.ToString();
                    dataGridView1[10,i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = LstItem[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value =LstItem[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value =LstItem[i].Desc3__IT_Desc3;
                    dataGridView1[21, i + 1].Value = LstItem[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = LstItem[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = System.Convert.ToDouble(LstItem[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = System.Convert.ToDouble(LstItem[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = System.Convert.ToDouble(LstItem[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = LstItem[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = LstItem[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = LstItem[i].SubTotal__IT_SubTotal.ToString();

                }
                // Runs after all rows are in place, so it sees the full set of lines in one pass.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits a numeric text box to the digits 0–9 (char codes 48–57), backspace (8) and a
        /// single decimal point. When the text already holds ".", a second "." is rejected: typing
        /// "." into "12.5" sets Handled to true. Any other key, including "-" and control
        /// characters other than backspace, is rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)                //KeyChar!=08 used for key backspace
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != ('.'))                //KeyChar!=08 used for key backspace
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

        /// <summary>
        /// Reads two settings from the company INI section "SalesInvoiceNew". DesignVisible shows
        /// the design label and box only when it is exactly "T"; its default "" hides them.
        /// PrintPreview defaults to "T"; "T" checks the box, "F" clears it, and any other value
        /// leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string DesignVisibleFlag = "";
                DesignVisibleFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (DesignVisibleFlag == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }
                if (flag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (flag == "F")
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
        /// Fills the form from the challans named by Id. Header fields come from the first challan
        /// returned, challan and bale numbers from all of them, and grid lines from the lines read
        /// for strChallanId. If no challan is returned, indexing LstChallan[0] throws and the catch
        /// block reports it.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> LstChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                string CusmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // With custmoreFlag "T" the customer picker is disabled, so the customer stays the
                // one taken from the challan.
                if (CusmoreFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                }
                LstChallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                ObjChallan = LstChallan[0];
                string ChallanNo = "";
                string baleNo = "";
                // Joins the numbers with commas and then drops the last comma: two challans "C1"
                // and "C2" give "C1,C2", and no challans give "".
                for (int i = 0; i < LstChallan.Count; i++)
                {
                    ChallanNo += LstChallan[i].InvoiceNumber__IM_InvoiceNo + ",";
                    baleNo += LstChallan[i].BaleNo__IM_BaleNo + ",";
                }

                if (ChallanNo.Length > 0)
                {
                    ChallanNo = ChallanNo.Substring(0, ChallanNo.Length - 1);
                }

                if (baleNo.Length > 0)
                {
                    baleNo = baleNo.Substring(0, baleNo.Length - 1);
                }
        
                txtChallanNo.Text = ChallanNo.ToString();
                txtBaleNo.Text = baleNo.ToString();

                alstcustomerNew.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjChallan.CustName.ToString();

                txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjChallan.OrderNo__IM_OrderNo.ToString();
                

                // Both the invoice date and the challan date are taken from the challan's own
                // date.
                dtpDate.Value = ObjChallan.Date__IM_Date;
                dtpChallanDate.Value = ObjChallan.Date__IM_Date;
                dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan.AgentName.ToString();

                alstTrasport.SelText = ObjChallan.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();

                alstDelivery.SelText = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                

                ItemGroup ObjGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem1 = new ABM6_Item.Item();
                List<ChallanTransaction> lstOrder = new List<ChallanTransaction>();

                // Lines are read by the strChallanId field, not by the Id argument used for the
                // header above.
                lstOrder = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int iItemId;
                int ItemGrp;

                

                for (int i = 0; i < lstOrder.Count; i++)
                {
                    //Insert Row
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;

                    //Get ItemId
                    iItemId = Convert.ToInt32(lstOrder[i].ItemId__IT_ItemId.ToString());
                    ObjItem1 = Program.ObjItemDL.ReadItem(iItemId);

                    //Get GroupId
                    ItemGrp = Convert.ToInt32(ObjItem1.GroupNo__IM_GrpNo.ToString());

                    // Column 1 is set to the chosen customer's id here; Set_DataObject later reads
                    // this column back as the line Id.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = ItemGrp;
                    dataGridView1[3, i + 1].Value = ObjItem1.GroupName;
                    dataGridView1[4, i + 1].Value = lstOrder[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstOrder[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstOrder[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstOrder[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = lstOrder[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = lstOrder[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = lstOrder[i].Desc4__IT_Desc4;
                    // Desc4 is written to both column 21 and column 23, and Remark2 goes to column
                    // 22.
                    dataGridView1[23, i + 1].Value = lstOrder[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = lstOrder[i].Remark2__IT_Remark2.ToString();
                    // The invoice quantity starts equal to the challan's pieces; a later
                    // assignment replaces this double with the same value as text.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstOrder[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstOrder[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstOrder[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = lstOrder[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstOrder[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = lstOrder[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstOrder[i].SubTotal__IT_SubTotal.ToString();

                }

                #region Product Entry Grid Calculation

                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    // Show last summary row
                    int rCount2 = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rCount2 - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rCount2 - 1].Value.ToString();

                #endregion Product Entry Grid Calculation

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the rate list combo. A "------" entry with value 0 always comes first, followed
        /// by every account in the group Program.oGlobal.RateListAcc, and the placeholder is then
        /// selected; with no accounts, only the placeholder remains.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> lstCOMBO_DETAIL = new List<ABM6_Account.Account>();
                lstCOMBO_DETAIL = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (lstCOMBO_DETAIL.Count > 0)
                {
                    for (int i = 0; i < lstCOMBO_DETAIL.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(lstCOMBO_DETAIL[i].Name__AM_AccName.ToString(), lstCOMBO_DETAIL[i].Id__AM_AccId));
                    }
                }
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

        #region CONTROL EVENTS

        /// <summary>
        /// Applies the theme first and then the user rights, which act on the themed controls; the
        /// start is written with WriteFormLog and the end with WriteLog.
        /// </summary>
        private void frmNewInvoiceAMI_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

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
        /// Places the customer drop-down 30 pixels right of the control's left edge, at the same
        /// top, with a 500 by 500 size.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs only for a selected customer with an id above 0, and fills the form from that
        /// customer's account. The agent id is always overwritten, while agent name, transport and
        /// city are changed only when the stored value is not null.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string name = alstcustomerNew.SelText;
                long Id = alstcustomerNew.SelId;

                if (Id > 0)
                {
                    ABM6_Account.Account objCustomer = new ABM6_Account.Account();
                    LedgerDL ObjLedgerDL  =new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
                    objCustomer = Program.ObjAccountDL.ReadAccountNew(Id);
                    alstAgent.SelId = int.Parse(objCustomer.AccDetails.AgentId1__AD_AgentId1.ToString());

                    if (objCustomer.AccDetails.AgentName1 != null)
                    {
                        alstAgent.SelText = objCustomer.AccDetails.AgentName1;
                    }
                    if (objCustomer.AccDetails.Transport__AD_Transport != null)
                    {
                        alstTrasport.SelText = objCustomer.AccDetails.Transport__AD_Transport;
                    }
                    if (objCustomer.AccDetails.Transport__AD_Transport != null)
                    {
                        txtTransport.Text = objCustomer.AccDetails.Transport__AD_Transport.ToString();
                    }
                    if (objCustomer.AccDetails.City__AD_City != null)
                    {
                        txtCity.Text = objCustomer.AccDetails.City__AD_City;
                    }

                    // The billing name starts as the customer's name and can be edited before
                    // saving.
                    txtBillingName.Text = alstcustomerNew.SelText;
                    txtpymtdays.Text = objCustomer.AccDetails.creditDays__AD_CreditDays.ToString();

                    DateTime closedate = dtpDate.Value;
                    double bal = objCustomer.Closing__AM_Closing;
                    txtCustClosing.Text = bal.ToString() + " " + objCustomer.ClosingSign__AM_ClosingSign.ToString();
                    double Dis = objCustomer.AccDetails.Discount__AD_Discount;
                    double Limit = objCustomer.AccDetails.Limit__AD_CreditLimit;
                    string strdiscount;
                    // A limit of 0 or less turns the check off. With a limit of 50000 and a
                    // closing balance of 62000, a sign such as "Dr" shows the warning, while a
                    // sign starting with "C" (after trimming and upper-casing) does not. The
                    // warning does not block the selection.
                    if (Limit > 0)
                    {
                        if (bal > Limit && !objCustomer.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            strdiscount = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + Limit + " " + Environment.NewLine + "Outstanding Amount : " + bal + " ";
                            MessageBox.Show(strdiscount, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // With CustDiscoutFlag "T", the customer's discount is written into column 34
                    // of the row twenty from the bottom, and only when that cell is visible. A
                    // grid with fewer than twenty rows gives a negative index, which throws and is
                    // caught below.
                    string flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    if (flag == "T")
                    {
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Dis;
                        }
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

        
    }
}

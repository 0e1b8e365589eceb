/*
 * Collects one sales invoice on a form and moves it between the screen and a shared Invoice
 * object. The header covers the customer, the numbers, the dates, the agent, the transport and the
 * tax and sales accounts, and a grid holds the item lines. Set_DataObject copies the header
 * controls into ObjInvoice and then rebuilds its item list from grid rows marked "I" in column 10.
 * Fillgv works the other way and inserts a loaded invoice's items into the grid from row 1 onward.
 * AddColumns rebuilds the grid and hides row 0, and every fixed column index used elsewhere relies
 * on that layout. Picking a customer fills the agent, transport, city, credit days and closing
 * balance, and may warn when the credit limit is exceeded. Apart from the constructor, each method
 * catches its own exceptions, shows them and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice.Defination;
using Weldano;
using System.Windows.Forms.DataVisualization.Charting;
using ABM6_Challan.Defination;
using ABM6_Invoice;
using ABM6_Item;
using IxveRix;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIANew : Form
    {
        /// <summary>
        /// Holds the error text built in a catch block, which is then shown to the user and written
        /// to the exception log.
        /// </summary>
        string LogMessage;
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Item grid. Code reads and writes its cells by fixed column index, and only rows whose
        /// column 10 holds "I" become invoice lines in Set_DataObject.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCut;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtRatePer;
        private System.Windows.Forms.TextBox txtMasterRate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbPlusMinus;
        private System.Windows.Forms.Label label26;
        /// <summary>
        /// Pop-up customer list. SelId and SelText give the chosen account's id and name, and
        /// Set_DataObject and the selection handler both read them.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstAgent;

        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// When this is "New", Set_DataObject stamps EntryDate. With any other value it keeps the
        /// EntryDate already on ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false while code fills or rebuilds the grid, and back to true once the fill and
        /// its recalculation are done.
        /// </summary>
        private bool blnGridChanged = false;


        /// <summary>
        /// Copied as is into the invoice's challan id field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Set_DataObject appends each header value to this string, separated by commas, and then
        /// writes the whole string to the log.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item section of Set_DataObject, then extended row by row. Each
        /// per-row log write therefore also repeats the text of the earlier rows.
        /// </summary>
        public string TransactionLogString = "";


        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The invoice being edited. Set_DataObject overwrites its header fields and replaces its
        /// item list on every call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        public string stringKeyValue = "";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the designer-built controls are created here. The public methods that fill the
        /// grid, the group combo and the preview checkbox are not called from the constructor.
        /// </summary>
        public frmInvoiceSELRELIANew()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Copies the form into ObjInvoice and needs a selected customer, or it returns at once.
        /// Combo selections and the invoice number are parsed with int.Parse, so a missing
        /// selection or non-numeric text throws into the catch. That leaves ObjInvoice holding
        /// whatever fields were set before the failure. After the header it calls
        /// SetChargesAndTotal, derives the cleared flag and then rebuilds the item lines from the
        /// grid.
        /// </summary>
        public void Set_DataObject()
        {
            #region Try

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account objAccount = new ABM6_Account.Account();

                #region Assignments.. & Validation

                // An empty customer name stops the method before any field of ObjInvoice is
                // changed.
                if (alstcustomerNew.SelText == "")
                {

                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;

                }

                 ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                 // SelectedValue is null when nothing is selected. ToString then throws, and
                 // control goes to the catch block.
                 ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                //Reference No 
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The numeric invoice number must be a whole number. A blank or non-numeric box
                // throws a FormatException here.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                 ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                 MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Only the exact text "Cash Sale" gives "Cash". Any other text, including a blank
                // combo, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }


                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                #region Customer Address From Billing
                // The address is not taken from the form. It is read from the customer's account
                // record, using its printing address.
                objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                #endregion

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part drops the time of day, leaving only the calendar date.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // A blank bale count leaves NoOfBale at whatever value it already held, where
                // payment days below are reset to 0. Convert.ToInt16 throws for counts outside
                // -32768 to 32767.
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

                // Payment days is optional. A blank box counts as 0; a non-numeric box throws here.
                ObjInvoice.PymtDays__IM_PymtDays = 0;
                if (txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";



                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                // The tax type and invoice type must both have a selection, or the parse throws
                // into the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());

                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // Each tax account is set only when its combo shows text. An empty combo leaves
                // the account id already on ObjInvoice unchanged.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(cmbTax1.SelectedValue.ToString());
                }
                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(cmbTax2.SelectedValue.ToString());
                }

                #endregion//Assignments & Validation 




                // NetAmt takes ReceivedAmount as it stands at this point, before
                // SetChargesAndTotal is called.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;


                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                // Runs after SetChargesAndTotal. For example, a bill of 1000 with 1000 received
                // gives "T", and a bill of 1000 with 600 received gives "F".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }


                #region Assignments.. Transaction


                // Removing from the last index down keeps the lower indexes valid as the list
                // shrinks. The list ends empty and is refilled only from the grid, so a second
                // call does not double the lines.
                int ItemCount = ObjInvoice.InvoiceItemDetail.Count;
                if (ItemCount > 0)
                {
                    for (int r = ItemCount - 1; r >= 0; r--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[r]);
                    }
                }
                TransactionLogString = "frmNewInvoiceBELSAREX ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // A null in column 10 of any row makes ToString throw. Fillgv writes "I" into this
                // column for every row it loads.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction objItemsItemTransaction = new InvoiceTransaction();
                        // Columns read here: 0 serial number, 1 id, 4 item id, 5 item name, 21
                        // Desc3, 26 cut, 28 pieces, 29 metres, 31 rate type, 33 invoice quantity,
                        // 34 rate, 35 subtotal. These match the cells Fillgv writes.
                        objItemsItemTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        objItemsItemTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        objItemsItemTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        objItemsItemTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        objItemsItemTransaction.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        // A null cell, or one holding a single space, skips the assignment, so the
                        // line keeps the default Pcs value of the new InvoiceTransaction. Cut,
                        // metres, quantity and rate follow the same pattern.
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            objItemsItemTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != " ")
                        {
                            objItemsItemTransaction.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != " ")
                        {
                            objItemsItemTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        // This log line reads column 28 through Convert.ToString, so a null Pcs
                        // cell is logged as empty, as the assignment above allows it.
                        TransactionLogString = TransactionLogString + " PCS : " + Convert.ToString(dataGridView1[28, i].Value) + " ,";
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != " ")
                        {
                            objItemsItemTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + Convert.ToString(dataGridView1[33, i].Value) + " ,";
                        objItemsItemTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            objItemsItemTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        // Stock quantity follows the rate type. With rate type "M", 5 pieces and
                        // 120 metres, StockQty is 120. With any other rate type it would be 5.
                        if (objItemsItemTransaction.RateType__IT_RateType == "M")
                        {
                            objItemsItemTransaction.StockQty__IT_StockQty = objItemsItemTransaction.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            objItemsItemTransaction.StockQty__IT_StockQty = objItemsItemTransaction.Pcs__IT_Pcs;
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + Convert.ToString(dataGridView1[34, i].Value) + " ,";
                        // Unlike the numeric columns above, the subtotal has no null check, so an
                        // empty subtotal cell throws.
                        objItemsItemTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(objItemsItemTransaction);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }

                }
                #endregion
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            #endregion Try

            #region Catch

            catch (Exception ex)
            {
                // On failure the error is shown and logged, and ObjInvoice keeps whatever was set
                // before the exception, including a partly rebuilt item list.
                LogMessage = "Err ~ frmNewInvoiceBELSAREX ~ Set_DataObject " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion Catch
        }

        /// <summary>
        /// Puts each item line of objI into the grid as a new row from index 1, so the hidden row 0
        /// stays first. For example, three lines become rows 1 to 3 with serial numbers 1 to 3.
        /// Every row gets the passed Id in column 1 and the "I" marker in column 10. The grid is
        /// recalculated once all rows are in, and blnGridChanged stays false until then.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> RateDisc = new List<InvoiceTransaction>();

                RateDisc = objI.InvoiceItemDetail;
                blnGridChanged = false;
                for (int tcount = 0; tcount < RateDisc.Count; tcount++)
                {
                    // Inserting at index tcount + 1 needs at least tcount + 1 rows to exist
                    // already. Row 0 from the layout meets this for the first row, and each insert
                    // adds the row the next index needs.
                    dataGridView1.Rows.Insert(tcount + 1, 1);
                    dataGridView1[0, tcount + 1].Value = tcount + 1;
                    // Column 1 gets the same Id for every row rather than a per-line value.
                    // Set_DataObject reads this column back into each line's Id.
                    dataGridView1[1, tcount + 1].Value = Id;
                    dataGridView1[2, tcount + 1].Value = RateDisc[tcount].GroupNo.ToString();
                    dataGridView1[3, tcount + 1].Value = RateDisc[tcount].GrpName.ToString();
                    dataGridView1[4, tcount + 1].Value = RateDisc[tcount].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, tcount + 1].Value = RateDisc[tcount].ItemName.ToString();

                    dataGridView1[10, tcount + 1].Value = "I";

                    dataGridView1[6, tcount + 1].Value = RateDisc[tcount].Desc1__IT_Desc1;
                    dataGridView1[7, tcount + 1].Value = RateDisc[tcount].Desc2__IT_Desc2;
                    dataGridView1[21, tcount + 1].Value = RateDisc[tcount].Desc3__IT_Desc3;
                    dataGridView1[23, tcount + 1].Value = RateDisc[tcount].Desc4__IT_Desc4;

                    dataGridView1[31, tcount + 1].Value = RateDisc[tcount].RateType__IT_RateType.ToString();
                    // Quantity, pieces, cut and metres go in as doubles, but stock quantity, rate
                    // and subtotal go in as strings. Set_DataObject reads both kinds back through
                    // ToString.
                    dataGridView1[33, tcount + 1].Value = Convert.ToDouble(RateDisc[tcount].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, tcount + 1].Value = Convert.ToDouble(RateDisc[tcount].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, tcount + 1].Value = Convert.ToDouble(RateDisc[tcount].Cut__IT_Cut.ToString());
                    dataGridView1[29, tcount + 1].Value = Convert.ToDouble(RateDisc[tcount].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, tcount + 1].Value = RateDisc[tcount].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, tcount + 1].Value = RateDisc[tcount].Rate__IT_Rate.ToString();

                    dataGridView1[35, tcount + 1].Value = RateDisc[tcount].SubTotal__IT_SubTotal.ToString();

                }
                // Runs once after the loop with the "F" argument. Only then is blnGridChanged set
                // back to true.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key filter for numeric text boxes. It lets through the digits '0' to '9' (codes 48 to
        /// 57) and backspace (code 8), and a '.' only while the text holds no dot yet. Any other
        /// key is marked Handled, so it never reaches the box. For example, typing '.' into "12" is
        /// allowed, but typing '.' into "12.5" is blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar >= 48 && e.KeyChar <= 57) ||
                        e.KeyChar == 8) == false)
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
                    if (((e.KeyChar >= 48 && e.KeyChar <= 57) ||
                    e.KeyChar == 8 || e.KeyChar == '.') == false)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the preview checkbox from the PrintPriview key in the SalesInvoiceNew section of
        /// the company INI file. A missing key defaults to "T", so the box starts checked, and only
        /// the exact value "T" checks it.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string c = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                string y = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (y == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void frmInvoiceSELRELIANew_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Places the customer pop-up list below its box, offset from the gbWork group's position.
        /// It also gives the list the company object and the customer account group to show.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = this.gbWork.Location.X + alstcustomerNew.Location.X;
                alstcustomerNew.Y_Axis = this.gbWork.Location.Y + alstcustomerNew.Location.Y + 95;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the header from the chosen customer's account row. An id of 0 or less does
        /// nothing. If the lookup returns no row, Rows[0] throws into the catch and the fields
        /// after that point are not filled.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {

                string AccName = alstcustomerNew.SelText;
                long AccId = alstcustomerNew.SelId;

                if (AccId > 0)
                {
                    DataTable DtAcc = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AccId, ref DtAcc);
                    #region Set City And Credit Days Of Account

                    // The agent id comes from AD_AgentId1 while the text shown comes from the
                    // SubAgent column.
                    // An account without an agent (a database null) takes agent 0.
                    alstAgent.SelId = DtAcc.Rows[0]["AD_AgentId1"] != DBNull.Value ? int.Parse(DtAcc.Rows[0]["AD_AgentId1"].ToString()) : 0;
                    // A database null here reads as an empty string rather than null, so the box
                    // is cleared instead of keeping its earlier text.
                    if (DtAcc.Rows[0]["SubAgent"] != null)
                    {
                        alstAgent.SelText = DtAcc.Rows[0]["SubAgent"].ToString();
                    }

                    if (DtAcc.Rows[0]["AD_Transport"] != null)
                    {
                        txtTransport.Text = DtAcc.Rows[0]["AD_Transport"].ToString();
                    }

                    if (DtAcc.Rows[0]["AD_City"] != null)
                    {
                        txtCity.Text = DtAcc.Rows[0]["AD_City"].ToString();
                    }
                    // A blank AD_CreditDays leaves the box blank, which the invoice object takes
                    // as 0 payment days.
                    txtpymtdays.Text = DtAcc.Rows[0]["AD_CreditDays"].ToString();

                    #endregion
                    #region Customer Closing

                    // A blank or null closing amount makes double.Parse throw. The credit check
                    // and discount below are then skipped and the error is shown.
                    double CustClosing = double.Parse(DtAcc.Rows[0]["AM_Closing"].ToString());
                    // The shown balance joins the amount and its sign column, for example "1500
                    // Dr". The limit check below applies to a debit balance only.
                    txtCustClosing.Text = CustClosing.ToString() + " " + DtAcc.Rows[0]["AM_ClosingSign"].ToString();

                    double Credit = double.Parse(DtAcc.Rows[0]["AD_CreditLimit"].ToString());

                    string Message;
                    // A limit of 0 or less turns the warning off. With a limit of 50000 and a
                    // closing of 62000 Dr, the warning shows; with 62000 Cr it does not.
                    if (Credit > 0)
                    {
                        if (CustClosing > Credit && !DtAcc.Rows[0]["AM_ClosingSign"].ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            Message = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + Credit + " " + Environment.NewLine + "Outstanding Amount : " + CustClosing + " ";
                            MessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        }
                    }

                    // The account's discount goes into the grid only when the company INI flag is
                    // "T". It is written to column 34 of the row counted 20 back from the grid's
                    // end, and only if that cell is visible. With fewer than 20 rows the index is
                    // negative and throws into the catch.
                    string CustDiscoutFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");

                    double CusDisc = double.Parse(DtAcc.Rows[0]["AD_Discount"].ToString());
                    if (CustDiscoutFlag == "T")
                    {
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                        {
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = CusDisc;
                        }
                    }
                    #endregion
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the agent pop-up list the same way as the customer list, at a fixed 420 by 350
        /// size. It also names the list's settings section and gives it the agent account group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {

                alstAgent.X_Axis = this.gbWork.Location.X + alstAgent.Location.X;
                alstAgent.Y_Axis = this.gbWork.Location.Y + alstAgent.Location.Y + 95;
                alstAgent.strSectionName = "UserAccountList12";
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.objCmp = Program.MyCmp2;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the group combo with "--ALL--" (id 0) at index 0 and then one entry per item
        /// group. This shifts group i to combo index i + 1, which the preselection below relies on.
        /// For example, groups with ids 5 and 7 and a global ItemGroup of 7 give [--ALL--, 5, 7],
        /// and the text is set to index 2. With an ItemGroup of 0, "--ALL--" is chosen. When no
        /// group matches a non-zero ItemGroup, the text is not set.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            #region Try
            try
            {
                List<ItemGroup> objItemgrps = new List<ItemGroup>();
                objItemgrps = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (objItemgrps.Count > 0)
                {
                    for (int i = 0; i < objItemgrps.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(objItemgrps[i].Name__IM_ItemName.ToString(), objItemgrps[i].Id__IM_ItemId));
                        if (objItemgrps[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }

                }
            }
            #endregion Try
            #region Catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion Catch
        }

       
     
        #region Table Related ////////////////////////////////////////////

        /// <summary>
        /// Clears all rows and columns and turns off the user's new-row line. It then lets
        /// AmiGridView.SetGridViewInvoice rebuild the layout for the SalesInvoiceNew settings and
        /// hides row 0. Rows[0] throws into the catch if the rebuild adds no row. The hidden row 0
        /// is why Fillgv inserts items from index 1.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// Asks a yes/no question about allowing a duplicate item. Either answer ends the method,
        /// and nothing is returned to the caller.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult Dialog_Result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Dialog_Result == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

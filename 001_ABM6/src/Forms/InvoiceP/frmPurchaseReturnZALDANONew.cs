/*
 * Copies a purchase-return entry between the form's controls and the shared ObjInvoice object.
 * Set_DataObject reads the header fields into ObjInvoice. It then rebuilds ObjInvoice's item list
 * from the dataGridView1 rows marked "I" in column 10, and finishes with SetChargesAndTotal and
 * Set_TransactionData. Fillgv works the other way: it writes the stored transactions for an id
 * into dataGridView1, and for a selected supplier it loads pending references into DataGridView2
 * as pink rows. Fillgv inserts its rows from index 1, after the row 0 that AddColumns hides, so
 * the grid must already hold that row. Each method catches its own errors, shows them in a message
 * box and writes them to the exception log.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

using ExcelApp = Microsoft.Office.Interop.Excel;
using MySql.Data.MySqlClient;

using Weldano;
using ClassLibrary1;

using System.Collections.Generic;
using System.Xml.Serialization;
using ABM6_Item;
using ABM6_Account;
using ABM6_Reference;
using ABM6_Invoice;
using ABM6_Challan;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZALDANONew : Form
    {
        #region Variable Declaration and Class Object
        /// <summary>
        /// Holds the text of the last caught error; every catch block both shows it and writes it
        /// to the exception log.
        /// </summary>
        private string LogMessage;
        public string Flag = "N";
        /// <summary>
        /// When this is "New", Set_DataObject stamps EntryDate with the current time. Any other
        /// value leaves EntryDate as it was and updates only ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        public int IntRow;
        /// <summary>
        /// AddColumns and Fillgv set this to false before they write to dataGridView1 and back to
        /// true when they finish. If Fillgv throws during the row loop, the catch does not reset
        /// it, so it stays false.
        /// </summary>
        private bool blnGridChanged = false;
        private bool blnFormActivated = false;
        /// <summary>
        /// Set_DataObject appends to this with += rather than resetting it, so each call adds to
        /// what earlier calls left. A call with no supplier replaces the whole string with the
        /// warning text.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of each item loop. The whole growing string is logged after every
        /// row, so each log entry repeats the rows before it.
        /// </summary>
        public string TransactionLogString = "";
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;


        /// <summary>
        /// Copied unchanged into ChallanId__IM_ChallanIds by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;

        /// <summary>
        /// Set_DataObject declares a local ObjAccount that hides this field, so the supplier
        /// account it reads never reaches this field.
        /// </summary>
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The record Set_DataObject fills. On every call its header fields are overwritten and its
        /// item list is emptied and refilled from the grid.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Field initializers run before the constructor, so Program.MyCmp2 and Program.oGlobal
        /// must already be set when the form is created.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Fillgv declares a local list with this name, so this field keeps its empty list there.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        string UnitType = "";

        #endregion

        #region Constructor
        public frmPurchaseReturnZALDANONew()
        {
            InitializeComponent();
        }
        #endregion

        #region User Define Function

        #region Set_DataObject ()
        /// <summary>
        /// Fills ObjInvoice from the form in a fixed order: header fields, then SetChargesAndTotal,
        /// then the Cleared flag, then the item list rebuilt from the grid, then
        /// Set_TransactionData.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + " ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

                // Without a supplier nothing is set. The method warns, focuses the list and
                // returns, and ObjInvoice keeps whatever it held before.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }


                MasterLogString += "Master Set_DataObject Start : ";
                // The suffix is always "PR"; txtSuffix is never read here.
                ObjInvoice.Suffix__IM_Suffix = "PR";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";

                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";


                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // txtInvNo is hidden. int.Parse throws on empty or non-numeric text, which sends
                // control to the catch with ObjInvoice only partly filled.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);

                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";



                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                // Only the date part of the picker value is kept; the time of day is dropped.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;


                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;

                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                // Payment days are set only when the box has text. When it is empty, ObjInvoice
                // keeps the value from an earlier call.
                if ((txtpymtdays.Text != null) && (txtpymtdays.Text.ToString() != ""))
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                // The printing address comes from the supplier's account record, read by the
                // selected id.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;

                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty combo, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // Each of these combos must have a selected AmisysItem whose value parses as an
                // integer, or the cast or parse throws and the build stops here.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());


                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject" + " " + "  End. ,";

                // NetAmt takes ReceivedAmount as it stands now, before SetChargesAndTotal runs
                // below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // Compares against the bill amount as it stands after SetChargesAndTotal. For
                // example, bill 1000 with 400 received gives "F", while bill 1000 with 1000
                // received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Removes the items from the last index down to 0, so the indices still to be
                // visited stay valid. An empty list skips the loop.
                int itemsCnt = ObjInvoice.InvoiceItemDetail.Count;

                if (itemsCnt > 0)
                {
                    for (int k = itemsCnt - 1; k >= 0; k--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[k]);
                    }
                }

                TransactionLogString = "frmPurchaseReturnZALDANONew" + " " + "~ Set_DataObject Set Transaction Data " + "  " + "Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every row must hold a value in column 10, because calling ToString on a null
                // cell throws. Only rows marked "I" become items; all other rows are skipped.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
	                    ABM6_Invoice.Defination.PurchaseTransaction ObjIDetail = new ABM6_Invoice.Defination.PurchaseTransaction();

                        // Column map shared with Fillgv: 0 serial, 1 id, 4 item id, 5 name, 9
                        // Extra4, 11, 7, 23 and 24 descriptions, 28 pcs, 32 stock qty, 29 mtrs, 33
                        // invoice qty, 31 rate type, 34 rate, 35 subtotal.
                        ObjIDetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, j].Value.ToString() + " ,";
                        ObjIDetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, j].Value.ToString() + " ,";
                        ObjIDetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, j].Value.ToString() + " ,";
                        ObjIDetail.ItemName = dataGridView1[5, j].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, j].Value.ToString() + " ,";
                        // Extra4 and Mtrs are the only optional cells. They are set only when the
                        // cell is non-null and non-empty; every other mapped cell must hold a
                        // value that converts.
                        if ((dataGridView1[9, j].Value != null) && (dataGridView1[9, j].Value.ToString() != ""))
                        {
                            ObjIDetail.Extra4__IT_Extra4 = dataGridView1[9, j].Value.ToString();
                        }
                        ObjIDetail.Desc1__IT_Desc1 = dataGridView1[11, j].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, j].Value.ToString() + " ,";
                        ObjIDetail.Desc2__IT_Desc2 = dataGridView1[7, j].Value.ToString();
                        ObjIDetail.Desc3__IT_Desc3 = dataGridView1[23, j].Value.ToString();
                        ObjIDetail.Desc4__IT_Desc4 = dataGridView1[24, j].Value.ToString();
                        // Remark1 is a copy of Desc4, taken from column 24.
                        ObjIDetail.Remark1__IT_Remark1 = ObjIDetail.Desc4__IT_Desc4.ToString();
                        ObjIDetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, j].Value.ToString() + " ,";
                        ObjIDetail.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, j].Value.ToString());
                        if ((dataGridView1[29, j].Value != null) && (dataGridView1[29, j].Value.ToString() != ""))
                        {
                            ObjIDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, j].Value.ToString() + " ,";
                        ObjIDetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, j].Value.ToString() + " ,";
                        ObjIDetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, j].Value.ToString() + " ,";
                        ObjIDetail.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();
                        ObjIDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, j].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(ObjIDetail);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction" + " " + "  End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                // Runs only after the item list has been rebuilt from the grid.
                Set_TransactionData();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() " + " ~   End.");
            }
            catch (Exception ex)
            {
                // Nothing is rolled back on an error: fields set before the exception stay in
                // ObjInvoice.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fillgv ()
        /// <summary>
        /// Fills dataGridView1 from the stored transactions of Id. When a supplier is selected, it
        /// then fills DataGridView2 with that supplier's pending references, ticking those that
        /// carry amounts for this entry.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> ObjIDetail = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                ObjIDetail = ObjPurchaseDL.Read_TransactionNew(Id);

                blnGridChanged = false;
                for (int i = 0; i < ObjIDetail.Count; i++)
                {

                    // Transaction i goes to grid row i + 1, after the hidden row 0. For example,
                    // three transactions fill rows 1, 2 and 3, and column 0 shows 1, 2 and 3.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    // Column 1 gets the Id passed to this method on every row, not a per-line
                    // value.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = ObjIDetail[i].GroupNo;
                    dataGridView1[3, i + 1].Value = ObjIDetail[i].GrpName;

                    dataGridView1[4, i + 1].Value = ObjIDetail[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ObjIDetail[i].ItemName.ToString();
                    dataGridView1[9, i + 1].Value = ObjIDetail[i].Extra4__IT_Extra4;
                    // The "I" mark lets Set_DataObject pick these rows up again as items.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = ObjIDetail[i].Desc1__IT_Desc1;

                    // Columns 6 and 11 both get Desc1. Set_DataObject stores Desc1 from column 11.
                    dataGridView1[6, i + 1].Value = ObjIDetail[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ObjIDetail[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = ObjIDetail[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = ObjIDetail[i].Desc4__IT_Desc4;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjIDetail[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjIDetail[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjIDetail[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[31, i + 1].Value = ObjIDetail[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = ObjIDetail[i].InvQty__IT_InvQty.ToString();

                    dataGridView1[32, i + 1].Value = ObjIDetail[i].StockQty__IT_StockQty.ToString();

                    dataGridView1[34, i + 1].Value = ObjIDetail[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjIDetail[i].SubTotal__IT_SubTotal.ToString();

                    // j - 1 is the last grid row. After each pass, the two boxes show that row's
                    // pcs and subtotal.
                    int j = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, j - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, j - 1].Value.ToString();
                }

                // Grid totals are recalculated once, after all rows are placed, while
                // blnGridChanged is still false.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

                // With no supplier selected (SelId of 0 or less), DataGridView2 is left untouched.
                int custId = 0;
                custId = alstCustomer.SelId;
                if (custId > 0)
                {
                    List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);

                    // Reads the supplier's pending references, passing "P", this Id and "PR" as
                    // arguments.
                    ObjreferenceMLst = ObjreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18(custId, "P", Id, "", "PR");
                    int records = ObjreferenceMLst.Count;
                    // Set_DataGridView rebuilds DataGridView2 before row 1, column 11 gets the
                    // current total. That cell is 0 when txtTotal is empty; double.Parse throws on
                    // non-numeric text.
                    Set_DataGridView();
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                    for (int i = 0; i < records; i++)
                    {
                        // Each reference is inserted just above the current last row, so the
                        // bottom row stays last and references keep their read order. For example,
                        // with 3 rows the first goes to index 2 and the next to index 3.
                        int row = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(row, 1);
                        DataGridView2[0, row].Value = "P";
                        // Column 1 is replaced with a checkbox cell that starts unticked.
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[row].Cells[1] = chk;
                        DataGridView2[1, row].Value = false;
                        DataGridView2[2, row].Value = ObjreferenceMLst[i].Id__R_Id;
                        DataGridView2[3, row].Value = ObjreferenceMLst[i].Type__R_Type;
                        DataGridView2[4, row].Value = ObjreferenceMLst[i].No__R_No;
                        DataGridView2[5, row].Value = "";
                        DataGridView2[6, row].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, row].Value = "";
                        // Columns 8, 9 and 10 get the reference amount, the total received and the
                        // pending amount; columns 5 and 7 are left blank.
                        DataGridView2[8, row].Value = ObjreferenceMLst[i].Amount__R_Amt;
                        DataGridView2[9, row].Value = ObjreferenceMLst[i].TotalAmountRcvd;
                        DataGridView2[10, row].Value = ObjreferenceMLst[i].AmountPending;
                        DataGridView2.Rows[row].DefaultCellStyle.BackColor = Color.Pink;
                        // A reference with item details is ticked, and each detail's amount goes
                        // back to the column its serial came from (serial 1 is column 11).
                        for (int j = 0; j < ObjreferenceMLst[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[10 + Convert.ToInt32(ObjreferenceMLst[i].ItemDetail[j].SrNo__R_SrNo), row].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, row].Value = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPressValidation ()
        /// <summary>
        /// Filters key presses for a numeric box: digits and backspace (char 8) always pass. A '.'
        /// passes only while the text has none, so "12" accepts '.' but "12.5" rejects a second
        /// one. Pasted text does not raise KeyPress, so it is not filtered.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_PrintPreview_CheckBox ()
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key from the PurchaseInvoiceNew section of the company
                // INI file, with "T" as the last argument.
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                // "T" ticks the box and "F" clears it; any other value leaves the box as it was.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill_ComboItemGrp()
        /// <summary>
        /// Fills cmbGroup with "--ALL--" (id 0) followed by the item groups, and selects the group
        /// whose id equals Program.oGlobal.ItemGroupP.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> ObjItmGrpLst = new List<ItemGroup>();
                ObjItmGrpLst = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ObjItmGrpLst.Count > 0)
                {
                    for (int i = 0; i < ObjItmGrpLst.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjItmGrpLst[i].Name__IM_ItemName.ToString(), ObjItmGrpLst[i].Id__IM_ItemId));
                        if (ObjItmGrpLst[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            // "--ALL--" sits at index 0, so group i of the list is combo item i +
                            // 1. For example, the third group (i = 2) is item 3.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // An ItemGroupP of 0 selects "--ALL--". A non-zero id that matches no group
                    // leaves the text unchanged. With no groups at all, only "--ALL--" is added
                    // and no text is set.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region AddColumns ()

        /// <summary>
        /// Rebuilds dataGridView1 from scratch: it clears rows and columns, sets full-row select,
        /// stops the user adding rows, and applies the PurchaseInvoiceNew layout.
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

                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);

                blnGridChanged = true;
                // Row 0 must exist after the layout call, or this line throws into the catch with
                // blnGridChanged already true. Fillgv inserts its rows after this hidden row.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Duplicate_ItemEntry ()
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dResult != DialogResult.No)
                {

                }
                else return;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion


    }
}

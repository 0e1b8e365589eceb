/*
 * Lets a user build a purchase invoice on a Windows form: item rows are entered into a grid, then
 * copied with the header fields into one Purchase object. AddColumns lays out the grid and hides
 * its row 0, so item rows sit from index 1; Fillgv loads saved rows for an id, and SetAddItemNew
 * inserts or overwrites one row from the entry boxes. Item rows carry the marker "I" in column 10,
 * and Set_DataObject reads only those rows when it rebuilds the invoice's item list. Flag and
 * IntRow hold the add-or-edit state between calls, and each method except the constructor catches
 * its exceptions, shows them in a message box and writes them to the exception log instead of
 * throwing.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Item;
using ABM6_Challan.DataLayer;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseZALDANONew : Form
    {
        #region Class Level Declarations
        private IContainer components = null;
        /// <summary>
        /// "N" makes SetAddItemNew insert a new grid row; any other value makes it overwrite the
        /// row at IntRow. SetAddItemNew sets it back to "N" after each completed add.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Only when this is "New" does Set_DataObject stamp EntryDate; ModifiedDate is stamped on
        /// every call whatever its value.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Held false while AddColumns or Fillgv fills the grid and set true once they finish.
        /// </summary>
        private bool blnGridChanged = false;
        private bool blnFormActivated = false;
        /// <summary>
        /// Collects the header values Set_DataObject reads, so they can be written to the log as
        /// one line.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Copied as it stands into the invoice's ChallanIds by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        private string LogMessage;
        /// <summary>
        /// Grid row index of the row being edited: SetAddItemNew overwrites this row when Flag is
        /// not "N" and leaves it out of its duplicate-item check.
        /// </summary>
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The one Purchase object Set_DataObject refills on each call; its item list is emptied
        /// and rebuilt each time, while header fields not set there keep whatever they held before.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// Both data-layer objects are built once per form from Program.MyCmp2 and Program.oGlobal;
        /// ObjPurchaseDL supplies the saved rows that Fillgv reads.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);
        string UnitType = "";
        #endregion

        #region Constructor
        public frmPurchaseZALDANONew()
        {
            InitializeComponent();
        }
        #endregion
        
        #region  Methods
        /// <summary>
        /// Copies the header controls into ObjInvoice, reads the supplier's printing address, runs
        /// SetChargesAndTotal, sets the cleared flag, and then rebuilds InvoiceItemDetail from the
        /// grid's "I" rows, logging the values as it goes.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account ObjAccountMst = new ABM6_Account.Account();
                // With no supplier chosen the method returns without throwing; the caller can tell
                // only from MasterLogString, which now holds the warning text, and ObjInvoice
                // keeps the user id and year set above.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                // The text is appended with +=, so anything left from an earlier call, such as the
                // warning set above, stays at its front.
                MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on a blank or non-numeric number, which jumps to the catch and
                // leaves every field below unset for this call.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part of the picker value keeps only the calendar date, so the
                // stored invoice date carries no time of day. The challan and LR dates below are
                // set the same way.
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

                // Payment days are set only when the box has text; a blank box leaves the value
                // ObjInvoice already held.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                // The account is read by the selected supplier id only to take its printing
                // address.
                ObjAccountMst = Program.ObjAccountDL.ReadAccountNew(System.Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccountMst.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Only the exact text "Cash Purchase" gives "Cash"; any other text, empty
                // included, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // Each of these combos holds AmisysItem entries whose Value is an integer id,
                // and a combo with nothing selected makes this line throw into the catch below.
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
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // For example, a bill of 1000 with 400 received gives "F"; with 1000 or more
                // received it gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Removing from the last index down keeps the indexes still to be visited valid as
                // the list shrinks.
                int a = ObjInvoice.InvoiceItemDetail.Count;
                if (a > 0)
                {
                    for (int i = a - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmPurchaseZALDANONew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Each grid row marked "I" becomes one PurchaseTransaction: column 0 is the serial
                // number, 4 the item id, 5 the name, 11, 7, 23 and 24 the four descriptions, 28
                // pieces, 32 stock quantity, 33 invoice quantity, 34 rate, 31 rate type and 35
                // subtotal.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction t = new PurchaseTransaction();
                        t.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        // Column 1 holds the supplier id for rows added by SetAddItemNew and the
                        // id passed to Fillgv for loaded rows.
                        t.Id__IT_Id = System.Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        t.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        t.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Columns 9 and 29 are optional: a null or blank cell leaves Extra4 or
                        // Mtrs as the new transaction holds it, while the other columns are read
                        // with ToString and must not be null.
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            t.Extra4__IT_Extra4 = dataGridView1[9, i].Value.ToString();
                        }
                        t.Desc1__IT_Desc1 = dataGridView1[11, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                        t.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        t.Desc3__IT_Desc3 = dataGridView1[23, i].Value.ToString();
                        t.Desc4__IT_Desc4 = dataGridView1[24, i].Value.ToString();
                        // Remark1 gets the same text as Desc4, both from column 24.
                        t.Remark1__IT_Remark1 = t.Desc4__IT_Desc4.ToString();
                        t.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        t.StockQty__IT_StockQty = System.Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            t.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";
                        t.InvQty__IT_InvQty = System.Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        t.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        t.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        t.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(t);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // TransactionLogString is not reset between rows, so each write repeats
                        // the text of the rows before it.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // After the catch the method returns normally, so ObjInvoice may hold a mix of new
                // and earlier values.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the saved transactions for Id and writes each into a newly inserted grid row in
        /// the column layout Set_DataObject reads back, then lets AmiGridView recalculate the grid;
        /// AddColumns must have built the grid first.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> L_Query = new List<PurchaseTransaction>();
                L_Query = ObjPurchaseDL.Read_TransactionNew(Id);

                blnGridChanged = false;
                for (int i = 0; i < L_Query.Count; i++)
                {
                    // Row 0 is the hidden row left by AddColumns, so loaded rows start at index 1;
                    // three saved rows land at indexes 1, 2 and 3 with serial numbers 1 to 3.
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Column 1 gets the Id passed in, not an id from the transaction.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = L_Query[i].GroupNo;
                    dataGridView1[3, i + 1].Value = L_Query[i].GrpName;
                    dataGridView1[4, i + 1].Value = L_Query[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = L_Query[i].ItemName.ToString();
                    dataGridView1[9, i + 1].Value = L_Query[i].Extra4__IT_Extra4;
                    // The "I" marker is what makes Set_DataObject and SetAddItemNew treat this row
                    // as an item row.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = L_Query[i].Desc1__IT_Desc1;
                    dataGridView1[6, i + 1].Value = L_Query[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = L_Query[i].Desc2__IT_Desc2;

                    dataGridView1[23, i + 1].Value = L_Query[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = L_Query[i].Desc4__IT_Desc4;
                    dataGridView1[33, i + 1].Value = System.Convert.ToDouble(L_Query[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = System.Convert.ToDouble(L_Query[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = System.Convert.ToDouble(L_Query[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = L_Query[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = L_Query[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, i + 1].Value = L_Query[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = L_Query[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = L_Query[i].SubTotal__IT_SubTotal.ToString();
                    // txtP and txtTotal are refreshed from the grid's last row on every pass, so
                    // after the loop they show the last row's pieces and subtotal.
                    int count = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();
                }
                // The recalculation runs once after all rows are in, and blnGridChanged goes back
                // to true only after it.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps a numeric box to digits, backspace and at most one decimal point: codes 48 to 57
        /// are '0' to '9' and 8 is backspace, and setting Handled drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a dot, only digits and backspace pass; typing '.' into
                // "12.5" is dropped, while typing '.' into "12" is accepted.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)8) && (e.KeyChar != (char)('.')))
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The value comes from the PrintPreview key in the PurchaseInvoiceNew section of
                // the company INI file, with "T" passed as the last argument.
                string PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                // Only "T" or "F" changes the checkbox; any other value leaves it as it was.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills cmbGroup with an "--ALL--" entry followed by every item group, and selects the
        /// group matching Program.oGlobal.ItemGroupP.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> L_Query = new List<ABM6_Item.ItemGroup>();
                L_Query = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" with id 0 goes first, so the group at list index i sits at Items[i +
                // 1]; the third group (i = 2) is Items[3].
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (L_Query.Count > 0)
                {
                    for (int i = 0; i < L_Query.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(L_Query[i].Name__IM_ItemName.ToString(), L_Query[i].Id__IM_ItemId));
                        if (L_Query[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // An ItemGroupP of 0 selects "--ALL--". This is checked only when groups came
                    // back, so an empty list sets no selection here, and a non-zero id that
                    // matches no group leaves the text unchanged.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid's columns and rows from the "PurchaseInvoiceNew" layout and must run
        /// before Fillgv or SetAddItemNew put rows into it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With user-added rows off there is no blank new-row line at the end, so
                // Rows.Count - 1 is always a row the code inserted.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Rows[0] must exist after SetGridViewInvoice or this line throws into the catch;
                // hiding it is why item rows start at index 1.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks whether a duplicate item is allowed; both answers just return, and SetAddItemNew
        /// asks the same question itself.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Checks the entry boxes, then writes them into a new grid row or the row being edited,
        /// computes its subtotal, updates the totals boxes and clears the boxes for the next item.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                // "MTRS" in any letter case selects the meters check; anything else is treated as
                // pieces. In meters mode a zero rate also raises this prompt, and if the user
                // agrees the rate prompt below asks again.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (System.Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 ||
                        System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No)
                        {
                            txtMeterQty.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (System.Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // This rate check runs in both modes.
                if (System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int rcount = 1;
                string blnItem = "";
                int ss = dataGridView1.Rows.Count;

                // An item counts as a duplicate when any other "I" row has the same item id in
                // column 4, compared as text; IntRow is skipped so an edited row does not match
                // itself.
                for (int i = 0; i < ss; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            blnItem = "T";
                        }
                    }
                }
                    if (blnItem.ToString() == "T")
                    {
                        DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                    }

                    // The insert point starts at 1 for the hidden row and grows by one per item
                    // row: with items at 1 and 2, rcount is 3 and the new row goes in at index 3
                    // with serial number 3. In edit mode rcount is IntRow, and column 0 is set to
                    // that index.
                    if (Flag == "N")
                    {
                        for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                        {
                            if (dataGridView1[10, i].Value.ToString() == "I")
                            {
                                rcount++;
                            }
                        }
                        this.dataGridView1.Rows.Insert(rcount, 1);
                    }
                    else
                    {
                        rcount = IntRow;
                    }

                    dataGridView1[0, rcount].Value = rcount;
                    // Column 1 gets the supplier id here, where Fillgv stores the id it was given.
                    dataGridView1[1, rcount].Value = alstCustomer.SelId;
                    dataGridView1[2, rcount].Value = alstItem.SelGroupId.ToString();
                    dataGridView1[3, rcount].Value = alstItem.SelGroup.ToString();
                    dataGridView1[4, rcount].Value = alstItem.SelId;
                    dataGridView1[5, rcount].Value = alstItem.SelText;
                    dataGridView1[6, rcount].Value = alstDesign.SelId;
                    dataGridView1[7, rcount].Value = alstDesign.SelText;
                    dataGridView1[9, rcount].Value = txtBarCode.Text.ToString();
                    dataGridView1[10, rcount].Value = "I";
                    dataGridView1[11, rcount].Value = txtColour.Text;
                    dataGridView1[23, rcount].Value = txtTrnasBaleNo.Text.ToString();
                    dataGridView1[24, rcount].Value = txtItemRemarks.Text.ToString();

                    dataGridView1[28, rcount].Value = txtPcs.Text.ToString();
                    dataGridView1[29, rcount].Value = txtMeterQty.Text.ToString();
                    // Only the exact text "PCS" gives rate type "P" and puts pieces in column 32;
                    // any other text gives "M" and meters. Column 33 always takes the pieces text.
                    if (cmbPCSMtrs.Text == "PCS")
                    {
                        dataGridView1[31, rcount].Value = "P";
                    }
                    else
                    {
                        dataGridView1[31, rcount].Value = "M";
                    }
                    if (cmbPCSMtrs.Text == "PCS")
                    {
                        dataGridView1[32, rcount].Value = txtPcs.Text.ToString();
                    }
                    else
                    {
                        dataGridView1[32, rcount].Value = txtMeterQty.Text.ToString();
                    }
                    dataGridView1[33, rcount].Value = txtPcs.Text.ToString();
                    // The rate is stored as a double while the other cells hold text;
                    // Set_DataObject reads both with ToString.
                    dataGridView1[34, rcount].Value = double.Parse(txtRate.Text.ToString());

                    // Subtotal is quantity times rate on the chosen basis: 12 pieces at 45.5 give
                    // 546, and 30.5 meters at 100 give 3050.
                    double Qty = 0;
                    if (cmbPCSMtrs.Text == "PCS")
                    {
                        Qty = System.Convert.ToDouble(txtPcs.Text);
                        double Rate = System.Convert.ToDouble(txtRate.Text);
                        double Taxable = Qty * Rate;
                        dataGridView1[35, rcount].Value = Taxable.ToString();
                    }

                    else
                    {
                        if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                        {
                            Qty = System.Convert.ToDouble(txtMeterQty.Text);
                        }
                        double Rate = System.Convert.ToDouble(txtRate.Text);
                        double Taxable = Qty * Rate;
                        dataGridView1[35, rcount].Value = Taxable.ToString();
                    }
                    // Setting the current cell scrolls it into view, so moving to the last row
                    // first and then to the added row brings the grid down before selecting that
                    // row.
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                    dataGridView1.CurrentCell = dataGridView1[0, rcount];
                    txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                    // After a completed add or edit the form goes back to add mode, with the
                    // button reading "&Add" and the entry boxes cleared.
                    Flag = "N";
                    btnAdd.Text = "&Add";
                    Clear_GridTextBoxes();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}

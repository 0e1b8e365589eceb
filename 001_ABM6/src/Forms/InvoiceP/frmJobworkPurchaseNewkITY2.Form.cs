// The fields, constructor and the members no other piece of frmJobworkPurchaseNewkITY2 holds, written as its twin frmJobworkPurchaseSOLMEREXNew has them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice;
using System.Data.Common;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using IxveRix;
using Weldano;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewkITY2 : Form
    {
        /// <summary>
        /// Shared data-layer objects built once per form from Program.MyCmp2 and Program.oGlobal.
        /// </summary>
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(
    Program.MyCmp2, Program.oGlobal);
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// The purchase object that Set_DataObject fills from the controls. The same instance
        /// serves every save of this form: its item list is emptied on each call, but header fields
        /// that a call skips keep the values from the call before.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new Purchase();

        /// <summary>
        /// Grid entry mode used by AddItem. "N" appends a new item row through SetAddItemNew. "E"
        /// overwrites the row picked by Fill_Controls_From_GridView through SetAddItemEdit.
        /// SetAddItemEdit sets it back to "N".
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Save mode. AddItem acts only on "New" or "Edit", and Set_DataObject stamps EntryDate
        /// only on "New".
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Kept false while AddColumns rebuilds the grid, so the delete handler does not start a
        /// recalculation on a grid that is half built. AddColumns sets it true once the layout is
        /// in place.
        /// </summary>
        bool blnGridChanged = false;
        public string strJobworkId ="";
        public string Suffix = "";

        /// <summary>
        /// Gathers the header values Set_DataObject logs. It is appended to and never reset here,
        /// so each call adds to the text left by earlier calls.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";

        public frmJobworkPurchaseNewkITY2()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls and the item rows of the grid into ObjInvoice, logging what
        /// it copies. Any parse or cast failure jumps to the catch, which shows and logs the error.
        /// ObjInvoice is then left holding only the fields set before the failure.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // Master

                ABM6_Account.Account tempAccount = new ABM6_Account.Account();
                // Uses += so this run's text is added after whatever earlier calls left in the
                // string.
                MasterLogString += "Master Set_DataObject Start : ";

                // Customer and supplier ids come from the list controls' current selections, not
                // from typed text.
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on a blank or non-numeric invoice number, which ends the method
                // in the catch before any item rows are copied.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                // Only a new record gets an entry date, so an edit keeps the entry date already on
                // the object while ModifiedDate is refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part drops the time of day, so only the calendar date is stored.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanId__IM_ChallanIds = txtJobID.Text.ToString();

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Challan and LR dates are cut to their date part like the invoice date, although
                // the LR line below logs the full picker value with its time.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                // The customer's account is read again here only to take its printing address for
                // the invoice header a few lines below.
                tempAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                // cmbTDS must have a selected AmisysItem, as filled by fill_comboTDS. With no
                // selection the cast yields null and reading Value fails into the catch.
                ObjInvoice.TDSAccId = ((AmisysItem)cmbTDS.SelectedItem).Value;

                // Payment days must be a whole number. A blank box makes int.Parse throw.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                
                ObjInvoice.CustomerAdd__IM_CustAdd = tempAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" gives "Cash". "Credit Purchase" and any
                // other or empty text give "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // The sales account id is the Value of the item fill_comboSales put in cmbsales,
                // converted to text and parsed back to an int.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // The bale count is set only when the box holds text. When it is blank, the count
                // on the reused ObjInvoice stays as it was.
                if (txtNoOfBale.Text != null)
                {
                    if (txtNoOfBale.Text.ToString() != "")
                    {
                        ObjInvoice.NoOFBale__IM_NoOfBale = (long)int.Parse(txtNoOfBale.Text.ToString());
                    }
                }

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Charges and totals are worked out after the header fields and before the cleared
                // flag, because the comparison below reads BillAmt once this call has run.
                SetChargesAndTotal();

                // An amount still owed marks the invoice uncleared. For example, BillAmt 1000 with
                // 400 received gives "F". BillAmt 1000 with 1000 or more received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Items are removed from the last index down to the first, so each removal leaves
                // the indexes still to be visited unchanged. The list is then rebuilt only from
                // the grid.
                Int32 tempRow = ObjInvoice.InvoiceItemDetail.Count;
                if (tempRow > 0)
                {
                    for (int i = tempRow - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmJobworkPurchaseNewkITY2 ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                PurchaseTransaction ObjInvoiceItem;
                // Every grid row is visited, including the hidden row 0 and any rows not marked as
                // items. Only rows whose column 10 holds "I" become invoice items.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 10 must hold a value in every row. A null there makes ToString throw,
                    // which stops the copy in the catch.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ObjInvoiceItem = new ABM6_Invoice.Defination.PurchaseTransaction();
                        // Serial number, row id and item id are read from columns 0, 1 and 4, the
                        // same columns SetAddItemNew and SetAddItemEdit write.
                        ObjInvoiceItem.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";

                        ObjInvoiceItem.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjInvoiceItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjInvoiceItem.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        ObjInvoiceItem.Remark1__IT_Remark1 = dataGridView1[6, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                        
                        ObjInvoiceItem.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        ObjInvoiceItem.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        ObjInvoiceItem.Desc4__IT_Desc4 = dataGridView1[9, i].Value.ToString();

                        // Column 28 supplies both Pcs and StockQty, and column 33 supplies both
                        // Mtrs and InvQty. The add and edit methods write the piece count into
                        // both columns, so all four hold the same number.
                        ObjInvoiceItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        ObjInvoiceItem.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";

                        ObjInvoiceItem.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        ObjInvoiceItem.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";

                        ObjInvoiceItem.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        // The subtotal is taken as stored in column 35, which the add and edit
                        // methods fill as pieces times rate. It is not worked out again here.
                        ObjInvoiceItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceItem);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The transaction text is not reset between rows, so each write logs every
                        // earlier item again before the current one.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // The error is shown and written to the exception log, and the method returns
                // without rethrowing.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Lets a numeric text box accept only digits, backspace (char 8) and at most one decimal
        /// point. It does this by marking any other key as handled so it never reaches the box.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Once the text already holds a '.', a second '.' is rejected. With "12.5" typed,
                // '.' is blocked while '7' and backspace pass.
                if (t.Text.Contains('.') == true)
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)// if the key pressed does not match the condition
                    {
                        e.Handled = true;//make e.Handled(Source of Event) property to true
                    }
                    else
                    {
                        e.Handled = false;//otherwise value of e.handled property will be false.
                    }
                }
                else
                {
                    // Before any '.' is present, the point is accepted along with digits and
                    // backspace. With "12" typed, '.' passes but 'a' is blocked.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')// if the key pressed does not match the condition
                    {
                        e.Handled = true;//make e.Handled(Source of Event) property to true
                    }
                    else
                    {
                        e.Handled = false;//otherwise value of e.handled property will be false.
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbsales with the jobwork purchase account set in the global settings. It reads
        /// accounts using that setting and keeps only those whose id equals it, then selects the
        /// first.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string TmpName = "0";
                // The setting is turned into a string both for the account query and for the id
                // match below.
                TmpName = Program.oGlobal.jobworkpurchaseAcc.ToString();
                List<ABM6_Account.Account> objGroup = new List<ABM6_Account.Account>();

                objGroup = Program.ObjAccountDL.ReadAccountAll(TmpName.ToString());

                if (objGroup.Count > 0)
                {

                    for (int i = 0; i < objGroup.Count; i++)
                    {
                        // Accounts with an id of zero or less are skipped before the id is
                        // compared.
                        if ((objGroup[i] as baseAccount).Id__AM_AccId > 0 )
                        {
                            // The id match is done on the string forms of both values.
                            if ((objGroup[i] as baseAccount).Id__AM_AccId.ToString() == Program.oGlobal.jobworkpurchaseAcc.ToString())
                                {
                                    cmbsales.Items.Add(new AmisysItem((objGroup[i] as baseAccount).Name__AM_AccName.ToString(), (objGroup[i] as baseAccount).Id__AM_AccId));
                                }
                        }

                    }
                }
                // With no match the combo stays empty and the user is told to set the jobwork
                // purchase account. Set_DataObject later reads cmbsales.SelectedItem, so it
                // depends on this list being filled.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    MessageBox.Show("Set Variable - Jobwork Purchase A/C", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Adds every item group from the item data layer to cmbGroup and shows the first. The
        /// combo is not cleared first, so each call appends the groups after any items already
        /// there.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> objItemGroup = new List<ABM6_Item.ItemGroup>();
                objItemGroup = Program.ObjItemDL.ComboItemGroup();

                if (objItemGroup.Count > 0)
                {
                    for (int i = 0; i < objItemGroup.Count; i++)
                    {
                        // Each entry keeps the group name as its display text and the group id as
                        // its value, both read through the baseItem view of the group.
                        cmbGroup.Items.Add(new AmisysItem((objItemGroup[i] as ABM6_Item.baseItem).Name__IM_ItemName.ToString(), (objItemGroup[i] as ABM6_Item.baseItem).Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Rebuilds the item grid from scratch using the "PurchaseJobworkNewProcess" layout, with
        /// whole-row selection and no new-row placeholder.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is held false while rows and columns are cleared and rebuilt, so
                // the delete handler's recalculation cannot run on a grid that is only partly
                // built.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseJobworkNewProcess", ref dataGridView1);
                blnGridChanged = true;

                // The layout is expected to leave at least one row. Row 0 is hidden, which is why
                // item rows begin at index 1 and serial numbers equal row indexes. If the grid has
                // no rows, this line throws into the catch.
                dataGridView1.Rows[0].Visible = false;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Appends the entered item as a new grid row after the existing item rows. It first asks
        /// the user before accepting a duplicate item or a zero value. A "No" answer returns focus
        /// to the item picker and adds nothing.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {

                int i;
                int Rowno = 1;
                string tmpstr = "";
                int rowcount = dataGridView1.Rows.Count;
                // Any item row whose column 4 id equals the picked item's id marks the entry as a
                // duplicate.
                for (int j = 0; j < rowcount; j++)
                {

                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {

                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            tmpstr = "T";
                        }
                    }
                }
                if (tmpstr.ToString() == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result.ToString().Equals("No"))
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // Blank pieces or rate become "0" in the boxes themselves, so the checks and
                // parses below always get a number to read.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                // A value of zero or less in either pieces or rate needs a "Yes" to go on.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value ", " ",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result.ToString().Equals("No"))
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // Rowno starts at 1 to step past hidden row 0 and rises by one per item row. With
                // two item rows it becomes 3, so the new row is inserted at index 3.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if ((dataGridView1[10, i].Value).ToString() == "I")
                    {
                        Rowno++;
                    }
                }

                dataGridView1.Rows.Insert(Rowno, 1);
                // The serial number is the insert index, matching what Fill_SequenceNo gives each
                // item row.
                dataGridView1[0, Rowno].Value = Rowno;
                // Column 1 here gets the customer id. Set_DataObject reads it back as the item's
                // Id, and Fill_Controls_From_GridView reads it as GvId.
                dataGridView1[1, Rowno].Value = alstCustomer.SelId;
                dataGridView1[2, Rowno].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Rowno].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Rowno].Value = alstItem.SelId;
                dataGridView1[5, Rowno].Value = alstItem.SelText;
                
                dataGridView1[6, Rowno].Value = txtItemRemarks.Text.ToString();
                dataGridView1[7, Rowno].Value = txtPcs.Text.ToString();
                dataGridView1[8, Rowno].Value = txtDamagedPcs.Text.ToString();
                dataGridView1[9, Rowno].Value = txtFaint.Text.ToString();
                dataGridView1[10, Rowno].Value = "I";
                dataGridView1[28, Rowno].Value = double.Parse(txtPcs.Text.ToString());
                // Column 10 "I" marks an item row, which is how every other method in this form
                // tells item rows from other rows. Column 31 gets "P".
                dataGridView1[31, Rowno].Value = "P";
                dataGridView1[33, Rowno].Value =  double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Rowno].Value = double.Parse(txtRate.Text);
                double x = Convert.ToDouble(txtPcs.Text);
                double y = Convert.ToDouble(txtRate.Text);
                // The subtotal is pieces times rate. For example, 10 pieces at 12.5 gives 125,
                // stored as text in column 35.
                double z = x * y;
                dataGridView1[35, Rowno].Value = z.ToString();
                // The current cell is first moved to the last row and then to the new row.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, Rowno];
                // Index rowcount is the count before the insert, so after the insert it points at
                // the last row. When no rows follow the item rows, that is the row just added, so
                // txtP and txtTotal show its pieces and subtotal.
                txtP.Text = dataGridView1[28, rowcount].Value.ToString();
                txtTotal.Text = dataGridView1[35, rowcount].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Routes the entry to adding or editing a row, based on Flag, but only in "New" or "Edit"
        /// save mode. The Id argument is not read.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // An empty item name shows a warning, but the method still goes on to the add or
                // edit below.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }

                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();              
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
        /// Overwrites the grid row at IntRow, which Fill_Controls_From_GridView set when a row was
        /// picked, with the values now in the entry boxes. Afterwards it puts the form back into
        /// add mode.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {

                int i = IntRow;
                int rowcount = dataGridView1.Rows.Count;

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtMeterQty.Text == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // A zero or negative value needs the user's "Yes" to continue. The pieces check
                // that follows still rejects zero pieces even after a "Yes", so only a zero rate
                // can get through.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value ", " ",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result.ToString().Equals("No"))
                    {
                        return;
                    }
                }

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }

                // The serial number is set to the row index. Because row 0 is hidden, the first
                // item row keeps serial 1.
                dataGridView1[0, i].Value = i;
                dataGridView1[1, i].Value = alstCustomer.SelId;
                dataGridView1[2, i].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, i].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, i].Value = alstItem.SelId.ToString();
                dataGridView1[5, i].Value = alstItem.SelText.ToString();
                dataGridView1[6, i].Value = txtItemRemarks.Text.ToString();
                dataGridView1[7, i].Value = txtPcs.Text.ToString();
                dataGridView1[8, i].Value = txtDamagedPcs.Text.ToString();
                dataGridView1[9, i].Value = txtFaint.Text.ToString();
                dataGridView1[10, i].Value = "I";
                dataGridView1[28, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, i].Value = "P";
                dataGridView1[33, i].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, i].Value = double.Parse(txtRate.Text);

                double stdQty = 0;
                stdQty = Convert.ToDouble(txtPcs.Text);
                double c = stdQty;
                double d = Convert.ToDouble(txtRate.Text);
                // The subtotal is rebuilt as pieces times rate, as in SetAddItemNew. For example,
                // 4 pieces at 50 gives 200.
                double z = c * d;

                dataGridView1[35, i].Value = z.ToString();


                // The totals boxes read the last grid row, which is the edited row only when that
                // row is last.
                txtP.Text = dataGridView1[28, rowcount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, rowcount - 1].Value.ToString();

                // Returning Flag to "N" and the button caption to "&Add" makes the next AddItem
                // call append a row rather than overwrite this one.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Resets the header for a fresh entry. It clears the form's controls, then refills the
        /// account, TDS and group combos and the cash/credit and PCS/MTRS lists.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                
                alstCustomer.Clear();
                
                // The agent picker is reset by its selection fields rather than by Clear.
                alstAgent.SelId = 0;
                alstAgent.SelText = "";


                alstSupp.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";

                // The combos are refilled after the general clear, so each ends with its first
                // entry selected when data exists. The order among the three calls does not matter
                // here.
                fill_comboSales();
                fill_comboTDS();
                Fill_ComboItemGrp();
                

                // Cash/credit is rebuilt with "Credit Purchase" first, which makes credit the
                // default. Set_DataObject maps it to "Credit".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the item entry boxes and the item picker so the next item can be typed in, then
        /// moves focus to the group combo.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                txtMeterQty.Text = "";                
                txtRate.Text = "";
                txtItemRemarks.Text = "";                
                txtFaint.Text = "";
                txtDamagedPcs.Text = "";
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row into the item entry boxes and switches Flag to "E". The next
        /// AddItem call then rewrites that row through SetAddItemEdit, using the row index kept in
        /// IntRow.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;

                // Rows with no marker in column 10 are ignored. The null test runs before
                // ToString, so an unset marker does not throw.
                if (dataGridView1[10, row.Index].Value != null && dataGridView1[10, row.Index].Value.ToString() != "")
                {
                    // Rows whose column 1 text contains 'T' are skipped, as are rows not marked
                    // "I" in column 10. Only item rows reach the entry boxes.
                    if (!dataGridView1[1, row.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, row.Index].Value.ToString() == "I")
                        {
                            IntRow = (int)row.Index;
                            // GvId and GrpId come from columns 1 and 2. Column 2 must parse as an
                            // int, or the catch is reached with nothing switched to edit mode.
                            GvId = Convert.ToInt64(dataGridView1[1, row.Index].Value.ToString());
                            GrpId = int.Parse(dataGridView1[2, row.Index].Value.ToString());
                            string grname = dataGridView1[3, row.Index].Value.ToString();
                            cmbGroup.Text = grname.ToString();
                            alstItem.SelGroup = grname.ToString();
                            alstItem.SelGroupId = GrpId;

                            int ItemId = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                            string ItemName = dataGridView1[5, row.Index].Value.ToString();
                            // Setting the item picker's text, id and group by hand makes
                            // SetAddItemEdit write back the same item unless the user picks
                            // another.
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;

                            txtItemRemarks.Text = dataGridView1[6, row.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[7, row.Index].Value.ToString();
                            
                            txtDamagedPcs.Text = dataGridView1[8, row.Index].Value.ToString();
                            txtFaint.Text = dataGridView1[9, row.Index].Value.ToString();
                            // Rate is read from column 34, where the add and edit methods store
                            // the parsed rate. Pieces come from the text copy in column 7.
                            txtRate.Text = dataGridView1[34, row.Index].Value.ToString();

                            LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();
                            Flag = "E";
                        }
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
        /// Handles a row delete in the item grid. "Yes" lets the delete go ahead, and "No" cancels
        /// it.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // The totals are recalculated only when the grid has been marked as
                        // changed, once the row has left the grid. Confirming the delete
                        // otherwise lets it go ahead with no recalculation.
                        if (blnGridChanged == true)
                        {
                            // BeginInvoke queues the recalculation on the UI thread. It therefore
                            // runs after this handler returns rather than while the grid is still
                            // handling the delete.
                            BeginInvoke((MethodInvoker)delegate { AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); });
                        }
                        break;

                    case DialogResult.No:
                        // Setting Cancel keeps the row in the grid, and the row is made visible
                        // again.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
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
        /// Renumbers every item row so its serial in column 0 equals its row index. With the hidden
        /// row 0, the items at indexes 1, 2 and 3 get 1, 2 and 3. Other rows are left alone.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {

                long RowIndex = dataGridView1.Rows.Count;
                for (int i = 0; i < RowIndex; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a comma-separated string of five parts into a grid row. Part one goes to column
        /// 31, part two as a number to column 5, part four to column 2, and part three to column
        /// 34. Part three has the fifth part added after it unless the fifth part is "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string StrPerc = "";

                StrPerc = strPerc;

                // Each step cuts off the text before the next comma, then keeps what follows it.
                // For "A,5,B,C,#" the pieces are "A", "5", "B" and "C", with "#" left over.
                string str1 = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - str1.Length - 1);

                string str2 = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - str2.Length - 1);
                // The second part must parse as a number, and the string needs at least four
                // commas. Otherwise Convert or Substring throws and the catch shows the error
                // before any cell is written.
                double intChargesPerc = Convert.ToDouble(str2);

                string str3 = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - str3.Length - 1);

                string str4;

                string BillSundryCode = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - BillSundryCode.Length - 1);

                str4 = StrPerc;

                dataGridView1[31, intRow].Value = str1;
                dataGridView1[5, intRow].Value = intChargesPerc.ToString();
                dataGridView1[34, intRow].Value = str3;
                dataGridView1[2, intRow].Value = BillSundryCode;
                // With "#" as the last part, column 34 holds part three alone, as in "B". Any
                // other last part is joined on: "A,5,B,C,x" gives "Bx".
                if (str4 == "#")
                {
                    dataGridView1[34, intRow].Value = str3;
                }
                else
                {
                    dataGridView1[34, intRow].Value = str3 + str4;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbTDS with every account in the group set as GrpTdsGroup and selects the first.
        /// When the group has no accounts the combo stays empty.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();

                string strTDS = "0";
                strTDS = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(strTDS.ToString(), "", "", "");
                if (lstAccount.Count > 0)
                {
                    int i = 0;
                    for (; i < lstAccount.Count; i++)
                    {
                        // Each entry carries the account name and id plus the account's first
                        // contact person, with 0 as the last argument. Set_DataObject reads the
                        // entry's Value for both TDSAccId and OrderId.
                        cmbTDS.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId, lstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    cmbTDS.Text = cmbTDS.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Fills the Purchase object from the form and keeps the bill grid in step with it. Set_DataObject
 * copies the header fields, calls SetChargesAndTotal to read the footer rows, sets the cleared
 * flag from the bill amount, and then rebuilds the item lines from grid rows marked "I".
 * AddColumns must run first to lay out the grid with a hidden row 0. Fillgv and SetAddItemNew then
 * insert item rows from index 1, ahead of the rows that follow them. ObjInvoice, SaveFlag and
 * blnGridChanged are fields shared by the methods of the form. Each method except the constructor
 * catches its own exceptions, shows the message and logs it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item;

namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// The BELSAREX jobwork purchase: the bill of a worker against the jobwork-out entries picked
    /// in frmJobworkOutUnstichedListBELSAREX, saved through PurchaseDL.Save_InJobworkForBELSAREX.
    /// </summary>
    public partial class frmJobworkPurchaseBELSAREXNew : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the last error text built in a catch block before it is shown and logged.
        /// </summary>
        private string LogMessage;
        public string Flag = "N";
        /// <summary>
        /// Either "New" or "Edit". Set_DataObject stamps EntryDate only in New, and btnAdd_Click
        /// uses it to choose the item id.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Held false while the grid is being laid out or filled, and set back to true afterwards.
        /// </summary>
        bool blnGridChanged = false;
        public string DirectFlag = "F";
        public int SelectedJobworkNo = 0;
        public string Suffix = "";
        int IntRow = 0;
        /// <summary>
        /// Record id that btnAdd_Click uses in Edit mode and that both duplicate checks in
        /// Validate_Entry receive.
        /// </summary>
        long ItemId = 0;

        /// <summary>
        /// Set_DataObject appends to this string and does not reset it, so it carries text from
        /// earlier calls.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";

        /// <summary>
        /// The bill being built. Set_DataObject and SetChargesAndTotal both write into it.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// Both data layers are built once per form, on the company in Program.MyCmp2.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        public frmJobworkPurchaseBELSAREXNew()
        {
            InitializeComponent();
        }

        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account account = new ABM6_Account.Account();

                MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, so the fields after
                // it are left unset and the catch shows the error.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                // EntryDate is set only for a new bill, so an edited bill keeps the value it
                // already had on ObjInvoice. ModifiedDate is set on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                // The jobwork-out entries the bill is made against; the save marks them paid.
                ObjInvoice.ChallanId__IM_ChallanIds = txtJobID.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;

                // The account is read here only so that its printing address can be copied below.
                account = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                // Both cmbTDS and cmbsales need a selected item. With none selected, the cast
                // gives null and reading Value throws into the catch.
                ObjInvoice.TDSAccId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                // An empty payment-days box leaves PymtDays as it was on ObjInvoice, and the same
                // holds for the number of bales below.
                if (txtpymtdays.Text != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                ObjInvoice.CustomerAdd__IM_CustAdd = account.AccDetails.PrintingAddress__AD_PrintingAddress;
                // Any text other than "Cash Purchase" counts as credit.
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                if (txtNoOfBale.Text != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBale.Text.ToString());
                }
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // The footer must be read before the cleared flag is set, because BillAmt comes
                // from it.
                SetChargesAndTotal();

                // For example, a bill of 1000 with 400 received gives "F", while 1000 or more
                // received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The lines are rebuilt from scratch, so calling this method twice does not add
                // each line twice.
                ObjInvoice.InvoiceItemDetail.Clear();
                TransactionLogString = Name + " ~ Set_DataObject Set Transaction Data   Start. ";
                // Only rows marked "I" in column 10 become bill lines.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (dataGridView1[10, j].Value != null && dataGridView1[10, j].Value.ToString() == "I")
                    {
                        PurchaseTransaction itemdetail = new PurchaseTransaction();
                        // Every marked row must hold numbers in columns 0, 4, 28, 33, 34 and 35
                        // and text in columns 5, 6 and 31. A null in any of them throws, and no
                        // later lines are added.
                        itemdetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                        itemdetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                        itemdetail.ItemName = dataGridView1[5, j].Value.ToString();
                        itemdetail.Remark1__IT_Remark1 = dataGridView1[6, j].Value.ToString();
                        // Pieces and stock quantity both come from column 28, and the invoice
                        // quantity comes from column 33.
                        itemdetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        itemdetail.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        itemdetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, j].Value.ToString());
                        itemdetail.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();
                        // Metres are optional, and an empty cell leaves Mtrs unset on the line.
                        if (dataGridView1[29, j].Value != null && dataGridView1[29, j].Value.ToString() != "")
                        {
                            itemdetail.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                        }
                        itemdetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                        itemdetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Name : " + itemdetail.ItemName + " , SubTotal : " + itemdetail.SubTotal__IT_SubTotal.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(itemdetail);
                    }
                }
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Loads the saved lines of bill Id into the grid from index 1, after the hidden row 0.</summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> list = new List<PurchaseTransaction>();
                list = ObjPurchaseDL.Read_TransactionNew(Id);
                // Kept false while rows are inserted, and set back to true once the totals are
                // shown.
                blnGridChanged = false;
                for (int m = 0; m < list.Count; m++)
                {
                    // Entry m of the list goes to grid index m + 1, so the first saved line sits
                    // at index 1 with serial number 1.
                    dataGridView1.Rows.Insert(m + 1, 1);
                    dataGridView1[0, m + 1].Value = (m + 1);
                    dataGridView1[1, m + 1].Value = Id;
                    dataGridView1[2, m + 1].Value = list[m].GroupNo;
                    dataGridView1[3, m + 1].Value = list[m].GrpName;
                    dataGridView1[4, m + 1].Value = list[m].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, m + 1].Value = list[m].ItemName.ToString();
                    dataGridView1[6, m + 1].Value = list[m].Remark1__IT_Remark1.ToString();
                    // Pieces go to both column 7 and column 28. The invoice quantity goes to
                    // column 32 as text and to column 33 as a number, which are the columns
                    // Set_DataObject reads back.
                    dataGridView1[7, m + 1].Value = Convert.ToDouble(list[m].Pcs__IT_Pcs.ToString());
                    dataGridView1[10, m + 1].Value = "I";
                    dataGridView1[28, m + 1].Value = Convert.ToDouble(list[m].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, m + 1].Value = Convert.ToDouble(list[m].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, m + 1].Value = list[m].RateType__IT_RateType.ToString();
                    dataGridView1[32, m + 1].Value = list[m].InvQty__IT_InvQty.ToString();
                    dataGridView1[33, m + 1].Value = Convert.ToDouble(list[m].InvQty__IT_InvQty.ToString());
                    dataGridView1[34, m + 1].Value = list[m].Rate__IT_Rate.ToString();
                    dataGridView1[35, m + 1].Value = list[m].SubTotal__IT_SubTotal.ToString();
                }
                // The totals are shown only after the grid calculation. txtP and txtTotal take
                // columns 28 and 35 of the last grid row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int i = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Lets digits, backspace and one decimal point through.</summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a point, a second one is refused. For example, in "12.5" a
                // further "." is blocked while "3" is accepted. Key code 8 is backspace.
                if (t.Text.Contains("."))
                {
                    e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8;
                }
                else
                {
                    e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.';
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The jobwork purchase accounts (direct expense group, type "J"); the first is the default.</summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> list = new List<ABM6_Account.Account>();
                list = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpDirectExp.ToString(), "", "J", "");
                // When no accounts are found, the combo stays empty and nothing is preselected.
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(list[i].Name__AM_AccName.ToString(), list[i].Id__AM_AccId, list[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbGroup with the item groups, showing each name with its id, and preselects the
        /// first group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> list = new List<ItemGroup>();
                list = Program.ObjItemDL.ComboItemGroup();
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(list[i].Name__IM_ItemName.ToString(), list[i].Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lays the bill grid out from the "PurchaseJobworkNewProcess" section, as the other
        /// jobwork purchase screens do. Row 0 stays hidden; item rows start at index 1.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Both rows and columns are cleared so that the layout is rebuilt from nothing.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                blnGridChanged = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseJobworkNewProcess", ref dataGridView1);
                blnGridChanged = true;
                // Hiding row 0 needs the layout call to have made at least one row. Otherwise the
                // index throws into the catch.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the picked item as a new line after the last item row, in the column layout
        /// SetAddItemEdit writes (pieces in 7, 28 and 33, rate in 34, amount in 35).
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // j is the row count before the insert, so after one row is added, index j is the
                // last grid row, which is read below for txtP and txtTotal.
                int j = dataGridView1.Rows.Count;
                // Lastindex starts at 1 and grows by one for each item row. With three item rows
                // at 1 to 3, the new line goes in at index 4, ahead of the rows after them.
                int Lastindex = 1;
                string DupFlag = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // A duplicate is any item row whose column 4 equals the picked item id,
                        // and the user may still choose to add it.
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DupFlag = "T";
                        }
                        Lastindex = Lastindex + 1;
                    }
                }
                if (DupFlag == "T")
                {
                    DialogResult dia = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dia == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // Empty boxes are set to 0 first, so they lead to the zero-value question below
                // instead of failing the parse. Text that is not a number still throws into the
                // catch.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dia = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dia == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                dataGridView1.Rows.Insert(Lastindex, 1);
                dataGridView1[0, Lastindex].Value = Lastindex;
                dataGridView1[1, Lastindex].Value = alstCustomer.SelId;
                dataGridView1[2, Lastindex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Lastindex].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Lastindex].Value = alstItem.SelId;
                dataGridView1[5, Lastindex].Value = alstItem.SelText;
                dataGridView1[6, Lastindex].Value = txtItemRemarks.Text.ToString();
                dataGridView1[7, Lastindex].Value = txtPcs.Text.ToString();
                dataGridView1[10, Lastindex].Value = "I";
                dataGridView1[28, Lastindex].Value = double.Parse(txtPcs.Text.ToString());
                // The rate type is always "P" here. The amount is pieces times rate, so 10 pieces
                // at 25 gives 250, stored as text.
                dataGridView1[31, Lastindex].Value = "P";
                dataGridView1[33, Lastindex].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Lastindex].Value = double.Parse(txtRate.Text);
                double Amt = Convert.ToDouble(txtPcs.Text) * Convert.ToDouble(txtRate.Text);
                dataGridView1[35, Lastindex].Value = Amt.ToString();

                // Making the new line the current cell selects it and brings it into view.
                dataGridView1.CurrentCell = dataGridView1[0, Lastindex];
                txtP.Text = dataGridView1[28, j].Value.ToString();
                txtTotal.Text = dataGridView1[35, j].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

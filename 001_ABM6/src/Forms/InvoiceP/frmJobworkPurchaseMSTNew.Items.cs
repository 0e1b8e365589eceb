/*
 * Fills the jobwork purchase form's item grid and copies the form's contents into a Purchase
 * object. Set_DataObject copies the header controls into ObjInvoice, runs SetChargesAndTotal, then
 * rebuilds the invoice's item list from grid rows whose column 10 holds "I". AddColumns lays out
 * the grid and hides row 0, so Fillgv, SetAddItemNew and SetAddItemEdit put item rows at index 1
 * onward and number each row by its index. The combo fillers and the INI read prepare lookup lists
 * and the print-preview box. Every method but the constructor catches its own exceptions, shows
 * and logs the message and returns normally, so a caller cannot tell that a step failed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using ABM6_Account;
using Weldano;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMSTNew : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Reset to "N" when SetAddItemEdit finishes an edit successfully.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New", so a record being edited keeps
        /// the entry date already in ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Held false while Fillgv and AddColumns write to the grid and set true only after they
        /// finish; an exception part way leaves it false.
        /// </summary>
        private bool blnGridChanged = false;
        public string strJobworkId = "";
        public string DirectFlag = "F";
        public int SelectedJobworkNo = 0;
        public string Suffix = "";
        public string MasterLogString = "";
        public string TransactionLogString = "";
        private PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        private JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        private baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// One Purchase instance reused across calls; Set_DataObject overwrites its header fields
        /// and rebuilds its item list on each call instead of creating a new object.
        /// </summary>
        private Purchase ObjInvoice = new Purchase();

        public frmJobworkPurchaseMSTNew()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Copies every header control into ObjInvoice, computes charges and the cleared flag, then
        /// replaces the item list with the grid's item rows. A parse failure, such as an empty
        /// txtInvNo or txtpymtdays, jumps to the catch and leaves ObjInvoice partly updated.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account objaccount = new ABM6_Account.Account();
                // MasterLogString is appended to and never reset here, so each call's text follows
                // the previous call's text in the written log.
                this.MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.SuppId__IM_SuppId = this.alstSupp.SelId;

                this.MasterLogString += "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                this.MasterLogString += "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);

                this.MasterLogString += txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;

                this.MasterLogString += txtInvoiceNo.Text.ToString() + " ,";

                if (this.SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part drops the time of day.
                // The value is used directly, so no culture's day and month order is involved.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                this.MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.CustRefNo__IM_CustRefNo = this.txtPurchaseInvNo.Text;
                ObjInvoice.ChallanId__IM_ChallanIds = txtJobID.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                this.MasterLogString += txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;

                this.MasterLogString += txtLrNo.Text.ToString() + " ,";

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;

                this.MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;

                this.MasterLogString += dtpLrDate.Value.ToString() + " ,";

                // The customer account is read again from its id so that its printing address can
                // be stored on the invoice.
                objaccount=Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.TDSAccId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                ObjInvoice.CustomerAdd__IM_CustAdd =objaccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                this.MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty combo, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                else
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";

                // The selected item's Value is turned into a string and parsed, so an empty
                // selection or a non-numeric value throws and ends the method through the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.AgentId__IM_AgentId = this.alstAgent.SelId;
                this.MasterLogString += alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                this.MasterLogString += txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                this.MasterLogString += txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                this.MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // When the bale count box is empty, NoOFBale keeps whatever value ObjInvoice
                // already held.
                if (txtNoOfBale.Text != null && txtNoOfBale.Text.ToString() != "")
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBale.Text.ToString());

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Charges and totals are computed before the cleared test below, because that test
                // reads BillAmt.
                this.SetChargesAndTotal();

                // For example, a bill of 1000 with 400 received gives "F"; with 1000 received, or
                // more, it gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                    ObjInvoice.Cleared__IM_Cleared = "F";
                else
                    ObjInvoice.Cleared__IM_Cleared = "T";

                // The old item list is emptied from the last index down to 0, so repeated calls do
                // not add the same rows twice.
                int CountInvTran = ObjInvoice.InvoiceItemDetail.Count;
                if (CountInvTran > 0)
                {
                    for (int j = CountInvTran - 1; j >= 0; j--)
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                }

                // The transaction log text is reset once here and then grows row by row, so each
                // write below repeats every earlier row's text as well.
                TransactionLogString = "frmJobworkPurchaseMSTNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every row, the hidden row 0 included, must have a value in column 10, since a
                // null there throws and stops the whole rebuild.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction detail = new PurchaseTransaction();
                       
                        detail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        detail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        detail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        detail.ItemName = dataGridView1[5, i].Value.ToString();

                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        detail.Remark1__IT_Remark1 = dataGridView1[6, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                        detail.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        detail.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        detail.Desc4__IT_Desc4 = dataGridView1[9, i].Value.ToString();
                        // Pcs and StockQty come from column 28, while Mtrs and InvQty both come
                        // from column 33.
                        detail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        detail.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";
                        detail.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        detail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        detail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        detail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(detail);

                        this.TransactionLogString = this.TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the saved transactions for the given id and inserts one grid row per transaction
        /// at index i + 1, below the hidden row 0, then has the grid recalculated. Column 10 is set
        /// to "I" so that Set_DataObject and the add methods treat these rows as items.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> transactionList = new List<PurchaseTransaction>();
                transactionList = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;

                for (int i = 0; i < transactionList.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 receives the id passed in, whereas SetAddItemNew and SetAddItemEdit
                    // write the customer id there.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = transactionList[i].GroupNo;
                    dataGridView1[3, i + 1].Value = transactionList[i].GrpName;
                    dataGridView1[4, i + 1].Value = transactionList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = transactionList[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = transactionList[i].Remark1__IT_Remark1.ToString();
                    dataGridView1[7, i + 1].Value = transactionList[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = transactionList[i].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = transactionList[i].Desc4__IT_Desc4;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(transactionList[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(transactionList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(transactionList[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[32, i + 1].Value = transactionList[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[34, i + 1].Value = transactionList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = transactionList[i].SubTotal__IT_SubTotal.ToString();
                    // txtP and txtTotal are taken from the grid's last row, read again after each
                    // insert, and before InvoiceGridCalculate runs below.
                    int j = dataGridView1.Rows.Count;
                    this.txtP.Text = dataGridView1[28, j - 1].Value.ToString();
                    this.txtTotal.Text = dataGridView1[35, j - 1].Value.ToString();
                }

                // Recalculation runs once after all rows are in place; the flag turns true only
                // after it returns.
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
        /// Accepts digits and backspace, and accepts '.' only while the text has no '.' yet. For
        /// example, with "12.5" in the box a '.' key is rejected but '7' is accepted; with "12" a
        /// '.' is accepted. Any other key is marked handled and so rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (System.Linq.Enumerable.Contains<char>(t.Text, '.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The key defaults to "T" when it is missing from the INI file; a value other than
                // "T" or "F" leaves the checkbox as it was.
                string ReadINI = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "PrintPreview", "T");

                if (ReadINI == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else if (ReadINI == "F")
                {
                    this.chkPrintPreview.Checked = false;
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
        /// Fills cmbsales with the accounts of the direct-expense and purchase groups, passed as
        /// one comma-separated list of group numbers, and shows the first account. With no accounts
        /// the combo stays empty after the clear.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> accList = new List<ABM6_Account.Account>();
                String Group = Program.oGlobal.GrpDirectExp.ToString() + ',' + Program.oGlobal.GrpPurchase.ToString();
                accList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Group, "", "J", "");

                if (accList.Count > 0)
                {
                    for (int i = 0; i < accList.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(accList[i].Name__AM_AccName.ToString(), accList[i].Id__AM_AccId, accList[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    // Setting Text to the first item's string makes that entry the visible choice
                    // when the list is not empty.
                    cmbsales.Text = cmbsales.Items[0].ToString();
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
        /// Adds one entry per item group to cmbGroup, each holding the group's name and id, and
        /// shows the first entry when there is at least one.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> listItemGrp = new List<ItemGroup>();
                listItemGrp = Program.ObjItemDL.ComboItemGroup();

                if (listItemGrp.Count > 0)
                {
                    for (int i = 0; i < listItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(listItemGrp[i].Name__IM_ItemName.ToString(), listItemGrp[i].Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Rebuilds the grid from the "PurchaseJobworkNewProcess" layout. With user-added rows off,
        /// no empty new-row line sits at the end, which matters because the other methods call
        /// Value.ToString() on every row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseJobworkNewProcess", ref this.dataGridView1);
                this.blnGridChanged = true;
                // Hiding row 0 is why item rows start at index 1. This needs SetGridViewInvoice to
                // have created at least one row; otherwise the index throws and the catch reports
                // it.
                this.dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the same duplicate-item question as SetAddItemNew; the answer only decides whether
        /// the method returns early, and no other work follows either way.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult A = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (A == DialogResult.No)
                    return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the selected item as a new grid row after the existing item rows. It first checks
        /// for duplicates and for zero or negative quantity or rate, asking the user each time,
        /// then fills the row and puts the current cell on it.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int i1;
                int R = 1;
                string DuplicateFlag = "";
                int Tr = this.dataGridView1.Rows.Count;

                // The scan does not stop at the first match; it only records that at least one
                // item row has the same item id as the current selection.
                for (int row = 0; row < Tr; ++row)
                {
                    if (this.dataGridView1[10, row].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, row].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DuplicateFlag = "T";
                        }
                    }
                }

                if (DuplicateFlag.ToString() == "T")
                {
                    DialogResult A = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (A == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // A blank Pcs or Rate box is rewritten as "0" in the box itself, so the user sees
                // the zero that triggers the prompt below.
                if (this.txtPcs.Text.ToString() == "")
                {
                    this.txtPcs.Text = "0";
                }

                if (txtRate.Text == "")
                {
                    this.txtRate.Text = "0";
                }

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult B = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (B == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // R starts at 1 to step past the hidden row 0 and grows by one per item row. With
                // item rows at 1 and 2, R ends at 3, so the new row goes right after them and any
                // later rows move down.
                for (i1 = 0; i1 <= this.dataGridView1.Rows.Count - 1; ++i1)
                {
                    if (this.dataGridView1[10, i1].Value.ToString() == "I")
                    {
                        ++R;
                    }
                }

                this.dataGridView1.Rows.Insert(R, 1);
                this.dataGridView1[0, R].Value = R;
                this.dataGridView1[1, R].Value = alstCustomer.SelId;
                this.dataGridView1[2, R].Value = alstItem.SelGroupId.ToString();
                this.dataGridView1[3, R].Value = alstItem.SelGroup.ToString();
                this.dataGridView1[4, R].Value = alstItem.SelId;
                this.dataGridView1[5, R].Value = alstItem.SelText;
                this.dataGridView1[6, R].Value = txtItemRemarks.Text.ToString();
                // Columns 7, 8 and 9 hold the piece, damaged-piece and faint texts; Set_DataObject
                // later reads these as Desc2, Desc3 and Desc4.
                this.dataGridView1[7, R].Value = txtPcs.Text.ToString();
                this.dataGridView1[8, R].Value = txtDamagedPcs.Text.ToString();
                this.dataGridView1[9, R].Value = this.txtFaint.Text.ToString();
                this.dataGridView1[10, R].Value = "I";
                this.dataGridView1[28, R].Value = double.Parse(txtPcs.Text.ToString());
                this.dataGridView1[31, R].Value = "P";
                this.dataGridView1[33, R].Value = double.Parse(txtPcs.Text.ToString());
                this.dataGridView1[34, R].Value = double.Parse(txtRate.Text);

                // For example, 12 pieces at a rate of 45.5 give a subtotal of 546, stored as a
                // string in column 35.
                double p = Convert.ToDouble(txtPcs.Text);
                double r = Convert.ToDouble(txtRate.Text);
                double s = p * r;
                this.dataGridView1[35, R].Value = s.ToString();
                // The current cell is moved to the last row first and then to the new row at R, so
                // it ends on column 0 of the new row.
                this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.Rows.Count - 1];
                this.dataGridView1.CurrentCell = this.dataGridView1[0, R];

                // Tr is the row count from before the insert, so after one row is added index Tr
                // is the grid's last row.
                txtP.Text = this.dataGridView1[28, Tr].Value.ToString();
                this.txtTotal.Text = this.dataGridView1[35, Tr].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the selected item as a new row much as SetAddItemNew does, but it takes the group
        /// from cmbGroup, stores the design id and text in columns 6 and 7, and puts the remarks in
        /// column 21. It also stores the subtotal as a number rather than a string and writes a
        /// lowercase "p" in column 31.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int R = 1;
                int Tr = this.dataGridView1.Rows.Count;
                // The question is asked once for each matching row, so an item already present
                // twice can prompt twice, and a single No stops the add.
                for (int row = 0; row < Tr; ++row)
                {
                    if (this.dataGridView1[10, row].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, row].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult A = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (A == DialogResult.No)
                                return;
                        }
                    }
                }

                if (txtPcs.Text == "")
                    txtPcs.Text = "0";
                // A blank rate becomes "0.0" here, unlike the "0" that SetAddItemNew and
                // SetAddItemEdit use.
                if (txtRate.Text == "")
                    txtRate.Text = "0.0";

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult B = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (B == DialogResult.No)
                        return;
                }

                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        R++;
                    }
                }

                // The row is inserted after the existing item rows by the same counting as
                // SetAddItemNew: R starts at 1 and rises by one per item row.
                dataGridView1.Rows.Insert(R, 1);
                dataGridView1[0, R].Value = R;

                AmisysItem cmbselectitem;
                // The cast needs a selected AmisysItem; with no selection, cmbselectitem is null
                // and reading Value throws into the catch.
                cmbselectitem = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, R].Value = cmbselectitem.Value.ToString();
                dataGridView1[3, R].Value = cmbselectitem.Text.ToString();
                dataGridView1[4, R].Value = alstItem.SelId;
                dataGridView1[5, R].Value = alstItem.SelText;
                dataGridView1[6, R].Value = alstDesign.SelId;
                dataGridView1[7, R].Value = alstDesign.SelText;
                dataGridView1[10, R].Value = "I";


                if (txtPcs.Text != "")
                {
                    
                }
                else
                {
                    txtPcs.Text = "0";
                }
                dataGridView1[28, R].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, R].Value = "p".ToString();
                dataGridView1[33, R].Value = double.Parse(txtPcs.Text.ToString());

                if (txtRate.Text != "")
                {

                }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, R].Value = double.Parse(txtRate.Text);
                double p = Convert.ToDouble(txtPcs.Text);
                double r = Convert.ToDouble(txtRate.Text);
                double s = p * r;
                dataGridView1[35, R].Value = s;
                dataGridView1[21, R].Value = txtItemRemarks.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Overwrites the grid row at index IntRow with the current entry controls, then leaves
        /// edit mode by resetting Flag and the button caption. The row's serial number is set to
        /// its own index, which matches the numbering the add methods use.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int y = IntRow;
                int Tr = this.dataGridView1.Rows.Count;

                if (this.txtPcs.Text.ToString() == "")
                {
                    this.txtPcs.Text = "0";
                }
                if (this.txtMeterQty.Text == "")
                {
                    this.txtMeterQty.Text = "0";
                }

                if (txtRate.Text == "")
                {
                    this.txtRate.Text = "0";
                }

                
                // After this prompt, a zero or negative Pcs is still refused by the next check, so
                // only a zero rate can be accepted. For example, 10 pieces at rate 0 save with
                // subtotal 0, but 0 pieces at rate 50 end with the error message even after Yes.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult A = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (A == DialogResult.No)
                        return;
                }

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }


                dataGridView1[0, y].Value = y;
                dataGridView1[1, y].Value = alstCustomer.SelId;
                dataGridView1[2, y].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, y].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, y].Value = alstItem.SelId.ToString();
                dataGridView1[5, y].Value = alstItem.SelText.ToString();
                dataGridView1[6, y].Value = txtItemRemarks.Text.ToString();
                dataGridView1[7, y].Value = txtPcs.Text.ToString();
                dataGridView1[8, y].Value = txtDamagedPcs.Text.ToString();
                dataGridView1[9, y].Value = txtFaint.Text.ToString();
                dataGridView1[10, y].Value = "I";
                dataGridView1[28, y].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, y].Value = "P";
                dataGridView1[33, y].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, y].Value = double.Parse(txtRate.Text);

                double p = Convert.ToDouble(txtPcs.Text);
                double r = Convert.ToDouble(txtRate.Text);
                double s = p * r;

                dataGridView1[35, y].Value = s.ToString();
                // No row is inserted here, so Tr - 1 is the grid's last row.
                txtP.Text = dataGridView1[28, Tr-1].Value.ToString();
                this.txtTotal.Text = dataGridView1[35, Tr-1].Value.ToString();
                // Flag and the button caption return to add mode only on this success path; any
                // earlier return leaves edit mode in place.
                Flag = "N";

                btnAdd.Text = "&Add";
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

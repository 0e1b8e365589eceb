/*
 * Drives a Windows Forms screen that records a job-work purchase invoice. Item rows reach
 * dataGridView1 in two ways: SetAddItemNew (or SetAddItemNewOld) adds them from the entry
 * controls, and Fillgv loads them from stored transactions. Set_DataObject then copies the header
 * controls and every grid row marked "I" into the shared ObjInvoice. AddColumns must run before
 * any of these, because it builds the grid columns and hides the first row, which is why item rows
 * are inserted and numbered from index 1. Every method except the constructor catches any
 * exception, shows its message in a box and writes it to the exception log.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item;
using MySql.Data.MySqlClient;
using ABM6_Reference;
using System.Reflection;
using System.Drawing;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseZENVOBEXNew : Form
    {
        private System.ComponentModel.IContainer components = null;

        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this equals "New". With any other value it
        /// leaves the entry date on ObjInvoice unchanged and updates only the modified date.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false while this code builds or fills a grid and set back to true afterwards, so
        /// it marks the spans in which rows are written here.
        /// </summary>
        bool blnGridChanged = false;
        public string strJobworkId = "";
        /// <summary>
        /// Copied into the invoice's Remarks3 field by Set_DataObject.
        /// </summary>
        public string strJobworkRefId = "";

        public string DirectFlag = "F";

        public int SelectedJobworkNo = 0;

        public string Suffix = "";

        /// <summary>
        /// Both log strings are built up during Set_DataObject and written to the log.
        /// MasterLogString is only appended to in this code and never reset, so its text carries
        /// over between calls.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The invoice being assembled. Each Set_DataObject call overwrites its header fields and
        /// rebuilds its item list from the grid.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// Fillgv reads stored transaction rows through this data layer.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        public frmJobworkPurchaseZENVOBEXNew()
        {
            InitializeComponent();
        }

        // UserDefine Function
        public void Set_DataObject()
        {
            // Copies the header controls into ObjInvoice, calls SetChargesAndTotal and sets the
            // cleared flag. It then replaces the item list with one PurchaseTransaction per grid
            // row marked "I". A failed parse, such as an empty invoice number or payment-days box,
            // jumps to the catch. Fields set before the failing line stay on ObjInvoice, and the
            // rest keep their earlier values.
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account account = new ABM6_Account.Account();

                // Set Master Data
                MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice .InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Taking the Date part removes the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                ObjInvoice.ChallanId__IM_ChallanIds = txtJobID.Text.ToString();
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                // The account is read here only so its printing address can be copied onto the
                // invoice below.
                account = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.TDSAccId = ((AmisysItem) cmbTDS.SelectedItem).Value;
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());

                ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbTDS.SelectedItem).Value;

                ObjInvoice.CustomerAdd__IM_CustAdd = account.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Only the exact text "Cash Purchase" gives Cash; any other text, including an
                // empty combo, is stored as Credit.
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The selected sales account's Value is turned into text and parsed back to an
                // int. An empty combo leaves SelectedItem null, and reading it sends control to
                // the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.Remarks3__IM_Remarks3 = strJobworkRefId;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // The bale count is optional: a blank box leaves the earlier NoOfBale value in
                // place instead of failing the parse.
                if (txtNoOfBale.Text != null && txtNoOfBale.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBale.Text.ToString());
                }
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Runs before the cleared check below, so that check compares BillAmt__IM_BillAmt
                // as it stands after this call.
                SetChargesAndTotal();

                // Set ItemDetail Data
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    // The invoice stays uncleared while the bill exceeds the amount received. For
                    // example, a bill of 1000 with 400 received gives "F", while 1000 or more
                    // received gives "T".
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The old item list is emptied first so repeated calls do not stack duplicate
                // items. Removing from the last index downward keeps the remaining indexes valid
                // as each item goes.
                int Count = ObjInvoice.InvoiceItemDetail.Count;
                if (Count > 0)
                {
                    for (int i = Count - 1; i >= 0; i--)
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                }

                TransactionLogString = "frmJobworkPurchaseZENVOBEXNew ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every grid row must hold a non-null value in column 10, or ToString throws and
                // the catch ends the copy with only the earlier rows added.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // Only rows marked "I" become invoice items. Column 28 feeds both pieces and
                    // stock quantity, column 33 the invoice quantity, 34 the rate and 35 the
                    // subtotal.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        PurchaseTransaction itemdetail = new PurchaseTransaction();
                        itemdetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, j].Value.ToString() + " ,";
                        itemdetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                        itemdetail.ItemName = dataGridView1[5, j].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, j].Value.ToString() + " ,";
                        itemdetail.Remark1__IT_Remark1 = dataGridView1[6, j].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, j].Value.ToString() + " ,";
                        itemdetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, j].Value.ToString() + " ,";
                        itemdetail.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        itemdetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, j].Value.ToString());

                        // A missing column 11 value is stored as "Self". Empty column 12 or 29
                        // values leave Desc3 and Mtrs at whatever the new PurchaseTransaction
                        // holds.
                        if (dataGridView1[11, j].Value != null)
                        {
                            itemdetail.Desc4__IT_Desc4 = dataGridView1[11, j].Value.ToString();
                        }
                        else
                        {
                            itemdetail.Desc4__IT_Desc4 = "Self";
                        }
                        if (dataGridView1[12, j].Value != null && dataGridView1[12, j].Value.ToString() != "")
                        {
                            itemdetail.Desc3__IT_Desc3 = dataGridView1[12, j].Value.ToString();
                        }

                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, j].Value.ToString() + " ,";
                        itemdetail.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();
                        if (dataGridView1[29, j].Value != null && dataGridView1[29, j].Value.ToString() != "")
                        {
                            itemdetail.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                        }
                        itemdetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, j].Value.ToString() + " ,";
                        itemdetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, j].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(itemdetail);

                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                        // TransactionLogString keeps growing across rows, so each write repeats
                        // every earlier row; with three item rows, the first row's details appear
                        // in three log entries.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        public void Fillgv(long Id)
        {
            // Loads the stored transaction rows for Id and writes each one at index m + 1, just
            // under the first row that AddColumns hides. Three rows land at indexes 1 to 3 with
            // serials 1 to 3, ahead of any rows already below. The grid must already hold its
            // first row, or Insert(1, 1) is out of range.
            try
            {
                List<PurchaseTransaction> list = new List<PurchaseTransaction>();
                list = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;
                for (int m = 0; m < list.Count; m++)
                {
                    dataGridView1.Rows.Insert(m + 1, 1);
                    dataGridView1[0, m + 1].Value = (m + 1);
                    dataGridView1[1, m + 1].Value = Id;
                    dataGridView1[2, m + 1].Value = list[m].GroupNo;
                    dataGridView1[3, m + 1].Value = list[m].GrpName;
                    dataGridView1[4, m + 1].Value = list[m].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, m + 1].Value = list[m].ItemName.ToString();
                    // The "I" mark makes SetAddItemNew count this row when placing new items and
                    // makes Set_DataObject copy it into the invoice.
                    dataGridView1[10, m + 1].Value = "I";
                    dataGridView1[11, m + 1].Value = list[m].Desc4__IT_Desc4.ToString();
                    dataGridView1[12, m + 1].Value = list[m].Desc3__IT_Desc3.ToString();
                    dataGridView1[6, m + 1].Value = list[m].Remark1__IT_Remark1.ToString();
                    dataGridView1[7, m + 1].Value = list[m].Desc2__IT_Desc2;
                    dataGridView1[9, m + 1].Value = list[m].Desc4__IT_Desc4;

                    dataGridView1[33, m + 1].Value = Convert.ToDouble(list[m].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, m + 1].Value = Convert.ToDouble(list[m].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, m + 1].Value = Convert.ToDouble(list[m].Mtrs__IT_Mtrs.ToString());
                    // Column 7 was set from Desc2 above and is overwritten here, so the pieces
                    // count is what remains in it.
                    dataGridView1[7, m + 1].Value = Convert.ToDouble(list[m].Pcs__IT_Pcs.ToString());
                    dataGridView1[31, m + 1].Value = list[m].RateType__IT_RateType.ToString();
                    dataGridView1[32, m + 1].Value = list[m].InvQty__IT_InvQty.ToString();
                    dataGridView1[34, m + 1].Value = list[m].Rate__IT_Rate.ToString();
                    dataGridView1[35, m + 1].Value = list[m].SubTotal__IT_SubTotal.ToString();

                    // Desc3 "D" rows are shaded light blue and "W" rows light pink; rows with
                    // other codes keep the style they already have.
                    if (list[m].Desc3__IT_Desc3 == "D")
                    {
                        dataGridView1.Rows[m+1].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    else if (list[m].Desc3__IT_Desc3 == "W")
                    {
                        dataGridView1.Rows[m + 1].DefaultCellStyle.BackColor = Color.LightPink;
                    }

                    // Rows.Count after the insert points at the grid's last row, so txtP and
                    // txtTotal show that row's pieces and subtotal, refreshed on every pass.
                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
                // The whole grid is recalculated once, after all rows are in and while
                // blnGridChanged is still false; the flag turns true only afterwards.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            // Always accepts digits and backspace (character code 8), and accepts a decimal point
            // only while the box has none yet. With "12" typed, '.' is accepted; with "12.5", a
            // second '.' is rejected. Setting Handled to true discards the key, so letters and
            // minus signs never reach the box.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads PrintPreview from the PurchaseJobworkNewProcess section of the company INI
                // file, with "T" as the default. Values other than "T" or "F" leave the check box
                // as it was.
                string strPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "PrintPreview", "T");
                if (strPrint == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrint == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        public void fill_comboSales()
        {
            try
            {
                // Clearing first makes a reload replace the account list rather than add to it.
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> list = new List<ABM6_Account.Account>();
                // Each account returned for the GrpDirectExp group becomes an AmisysItem holding
                // its name, account id and first contact person. Set_DataObject later parses that
                // id as the sales account.
                list = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpDirectExp.ToString(), "", "J", "");
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(list[i].Name__AM_AccName.ToString(), list[i].Id__AM_AccId, list[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    // Setting Text to the first entry's text picks the first account. An empty
                    // list leaves the combo without a selection, and Set_DataObject then fails
                    // when it reads the selected item.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> list = new List<ItemGroup>();
                // Unlike fill_comboSales, this does not clear cmbGroup first, so each call appends
                // the groups again.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        public void AddColumns()
        {
            try
            {
                // Both grids are rebuilt from scratch. dataGridView2 gets the
                // "JobworkInUnstichedNew" list layout, and dataGridView1 gets the
                // "PurchaseJobworkNewProcess" invoice layout.
                blnGridChanged = false;
                dataGridView2.Columns.Clear();
                dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkInUnstichedNew", ref dataGridView2);
                blnGridChanged = true;

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                blnGridChanged = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no new-row line at the bottom, Rows.Count covers only real rows. The loops
                // elsewhere rely on this when they call ToString on column 10 of every row.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseJobworkNewProcess", ref dataGridView1);
                blnGridChanged = true;
                // The first row of the invoice layout is hidden, and item rows are placed from
                // index 1 onward. This access throws into the catch if the layout created no row.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult DuplicateItem = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DuplicateItem == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        public void SetAddItemNew()
        {
            // Validates the entry controls, then inserts one row after the existing item rows and
            // fills it from the item picker and text boxes. Answering No to any prompt returns
            // focus to the item picker and adds nothing.
            try
            {
                int thisrow = 1;
                string DuplicateItem = "";
                int j = dataGridView1.Rows.Count;
                // Scans every row marked "I" for the same item id and asks only once afterwards,
                // however many matches were found.
                for (int m = 0; m < j; m++)
                {
                    if (dataGridView1[10, m].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, m].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DuplicateItem = "T";
                        }
                    }
                }
                if (DuplicateItem.ToString() == "T")
                {
                    DialogResult DuplicateItem1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DuplicateItem1 == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // Blank boxes are written back as "0", so the user sees the zeros that the parses
                // below read.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                // The zero check follows the chosen unit: pieces in PCS mode, meters otherwise.
                // The rate is checked in both modes.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult DuplicateItem1 = MessageBox.Show("Do You want to allow Zero Value In Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DuplicateItem1 == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        DialogResult DuplicateItem1 = MessageBox.Show("Do You want to allow Zero Value In Meters ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DuplicateItem1 == DialogResult.No)
                        {
                            alstItem.Focus();
                            return;
                        }
                    }

                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult DuplicateItem1 = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DuplicateItem1 == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // Each row marked "I" moves the insert point down by one from 1. Two item rows
                // give index 3 and serial 3, and any rows already at or after that index shift
                // down.
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        thisrow++;
                    }
                }
                dataGridView1.Rows.Insert(thisrow, 1);
                dataGridView1[0, thisrow].Value = thisrow;
                // Column 1 receives the customer id here, whereas Fillgv writes the loaded Id
                // there.
                dataGridView1[1, thisrow].Value = alstCustomer.SelId;
                dataGridView1[2, thisrow].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, thisrow].Value = alstItem.SelGroup.ToString();

                dataGridView1[4, thisrow].Value = alstItem.SelId;
                dataGridView1[5, thisrow].Value = alstItem.SelText;
                dataGridView1[6, thisrow].Value = txtItemRemarks.Text.ToString();
                dataGridView1[7, thisrow].Value = txtPcs.Text.ToString();
                dataGridView1[10, thisrow].Value = "I";

                dataGridView1[28, thisrow].Value = double.Parse(txtPcs.Text.ToString());
                // The rate type is "P" for pieces and "M" for meters.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, thisrow].Value = "P";
                }
                else
                {
                    dataGridView1[31, thisrow].Value = "M";
                }
                // Column 33 gets the pieces count in both modes, while the subtotal below uses
                // meters whenever the unit is not PCS.
                dataGridView1[33, thisrow].Value = double.Parse(txtPcs.Text.ToString());

                dataGridView1[29, thisrow].Value = double.Parse(txtMeterQty.Text.ToString());

                dataGridView1[34, thisrow].Value = double.Parse(txtRate.Text);

                double MqyQty;
                double Rate, Value;


                // The subtotal is quantity times rate in the chosen unit: 10 pieces at 25 gives
                // 250, and 12.5 meters at 40 gives 500.
                if(cmbPCSMtrs.Text =="PCS")
                {
                    MqyQty = Convert.ToDouble(txtPcs.Text);
                }
                else
                {
                     MqyQty = Convert.ToDouble(txtMeterQty.Text);
                }
               
                Rate = Convert.ToDouble(txtRate.Text);
                Value = MqyQty * Rate;

                dataGridView1[35, thisrow].Value = Value.ToString();
                // Moving the current cell to the last row and then to the new row leaves the new
                // row's first cell current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];  
                dataGridView1.CurrentCell = dataGridView1[0, thisrow];
                // j was counted before the insert, so index j is now the grid's last row, whose
                // pieces and subtotal fill txtP and txtTotal.
                txtP.Text = dataGridView1[28, j].Value.ToString();
                txtTotal.Text = dataGridView1[35, j].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }

        public void SetAddItemNewOld()
        {
            // Variant of SetAddItemNew that checks pieces and rate together and takes the group
            // from cmbGroup and the design from alstDesign. It stores the rate type as lowercase
            // "p", puts the remark in column 21 and writes no customer id.
            try
            {
                int thisrow = 1;
                int rowcnt = dataGridView1.Rows.Count;
                // A No on any duplicate prompt ends the method, and the user is asked once for
                // each matching row, so two matches can mean two prompts.
                for (int m = 0; m < rowcnt; m++)
                {
                    if (dataGridView1[10, m].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, m].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult DuplicateItem = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (DuplicateItem == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                }
                // This check runs before blank fields are replaced with zeros, so an empty pieces
                // or rate box is read as zero here.
                if ((txtPcs.Text == "" ? 0 : Convert.ToDouble(txtPcs.Text.ToString())) <= 0 || (txtRate.Text == "" ? 0 : Convert.ToDouble(txtRate.Text.ToString())) <= 0)
                {
                    DialogResult DuplicateItem = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DuplicateItem == DialogResult.No)
                    {
                        return;
                    }
                }
                // As in SetAddItemNew, the new row goes straight after the rows marked "I", with
                // its serial equal to that index.
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        thisrow++;
                    }
                }
                dataGridView1.Rows.Insert(thisrow, 1);
                dataGridView1[0, thisrow].Value = thisrow;
                // cmbGroup needs a selected entry, because its Value and Text fill columns 2 and
                // 3.
                AmisysItem GroupType = (AmisysItem)cmbGroup.SelectedItem;
                dataGridView1[2, thisrow].Value = GroupType.Value.ToString();
                dataGridView1[3, thisrow].Value = GroupType.Text.ToString();


                dataGridView1[4, thisrow].Value = alstItem.SelId;
                dataGridView1[5, thisrow].Value = alstItem.SelText;
                dataGridView1[6, thisrow].Value = alstDesign.SelId;
                dataGridView1[7, thisrow].Value = alstDesign.SelText;

                dataGridView1[10, thisrow].Value = "I";


                // Blank pieces and rate boxes are set to "0" and "0.0" before they are parsed.
                if (txtPcs.Text != "")
                {

                }
                else
                {
                    txtPcs.Text = "0";
                }

                dataGridView1[28, thisrow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, thisrow].Value = "p".ToString();
                dataGridView1[33, thisrow].Value = double.Parse(txtPcs.Text.ToString());

                if (txtRate.Text != "")
                {

                }
                else
                {
                    txtRate.Text = "0.0";
                }
                dataGridView1[34, thisrow].Value = double.Parse(txtRate.Text);
                double MqyQty, Rate, Value;

                // The subtotal here is always pieces times rate, for example 4 pieces at 150 gives
                // 600, and it is stored as a double rather than as text.
                MqyQty = Convert.ToDouble(txtPcs.Text);
                Rate = Convert.ToDouble(txtRate.Text);
                Value = MqyQty * Rate;

                dataGridView1[35, thisrow].Value = Value;

                dataGridView1[21, thisrow].Value = txtItemRemarks.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
    }
}

/*
 * Backs a Windows Forms screen for entering a VAT purchase invoice. Item lines are typed into text
 * boxes and lookup controls, checked, and written into numbered columns of dataGridView1; later
 * they are copied, with the header fields, into the shared ObjInvoice object. Fillgv loads the
 * saved lines of an existing purchase, and AddColumns rebuilds the grid layout with a hidden first
 * row that item rows are inserted below. The column indices and the "I" marker in column 10 tie
 * SetAddItemNew, Fillgv and Set_DataObject together, so a column change has to be made in all
 * three. Each method after the constructor catches its own exceptions, shows and logs them, and
 * returns normally, so a caller gets no sign of failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ObbeNix;
using ABM6_Account;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ABM6_Quote.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using System.Linq;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVAT : Form
    {
        #region Variables

        /// <summary>
        /// Holds the text of the most recent caught error. Each catch block builds it, shows it to
        /// the user and writes it to the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Grid row being edited when Flag is not "N": SetAddItemNew overwrites this row instead of
        /// inserting one. Its duplicate-item scan skips this row in either mode.
        /// </summary>
        public int IntRow;

        ABM6_Account.baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The single purchase object for the form. Set_DataObject overwrites its header fields and
        /// rebuilds its InvoiceItemDetail list on each call, so any field it does not assign, such
        /// as PymtDays when that box is empty, keeps its earlier value.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// Purchase data layer built from the program-wide company and global settings. Fillgv
        /// reads saved invoice lines through it.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// "N" makes SetAddItemNew insert a new grid row; any other value makes it overwrite row
        /// IntRow. SetAddItemNew sets it back to "N" once a line has been written.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp EntryDate with the current time.
        /// ModifiedDate is stamped on every call.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set false while Fillgv and AddColumns rebuild rows, and true when they finish. If either
        /// throws part way, the catch leaves it false.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Header log text. Set_DataObject appends field values to it without clearing it first,
        /// and replaces it with the warning text when no supplier is chosen.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Line log text. Set_DataObject resets it before the grid loop, then appends each item
        /// line's values and writes the log after each line.
        /// </summary>
        public string TransactionLogString = "";
        string UnitType = "";

        /// <summary>
        /// Challan ids that Set_DataObject copies unchanged into ObjInvoice's ChallanId field.
        /// </summary>
        public string strChallanId = "";

        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;

        #endregion

        public frmPurchaseNewVAT()
        {
            InitializeComponent();
        }

        #region FUNCTIONS

        /// <summary>
        /// Copies the header controls, then every grid row marked "I", into ObjInvoice. A parse or
        /// cast failure part way through stops it inside the catch, leaving ObjInvoice partly
        /// refreshed.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // These two fields are set before the supplier check, so they change even when the
                // method returns early.
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account Account = new ABM6_Account.Account();

                // An empty SelText means no supplier is picked. The method warns and returns
                // without filling the rest of ObjInvoice, and being void it gives the caller no
                // sign of this.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;

                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number. The catch then
                // reports it, and every field below keeps its previous value.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);

                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";


                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                // An edited invoice keeps the EntryDate it already had; only ModifiedDate moves
                // forward.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part drops the time of day. The result does not depend on the
                // current culture. For example, 5 March 2024 stays 5 March under any culture.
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
                // The log gets the full LR date and time, while the stored LRDate keeps only the
                // date part.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                // Payment days are parsed only when text is present; an empty box leaves the
                // previous value. Non-numeric text throws and ends the method.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                // Reads the supplier's account only to take its printing address for the invoice.
                Account = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = Account.AccDetails.PrintingAddress__AD_PrintingAddress;

                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                
                // Only the exact text "Cash Purchase" stores "Cash". Any other text, including
                // empty, stores "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // Each of these combos must hold a AmisysItem selection. A null SelectedItem
                // makes the cast-and-read throw, which ends the method inside the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)(cmbtaxtype.SelectedItem)).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)(cmbInvType.SelectedItem)).Value.ToString());

                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)(cmbsales.SelectedItem)).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)(cmbTax1.SelectedItem)).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)(cmbTax2.SelectedItem)).Value.ToString());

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

                // Runs after the header fields are set and before the cleared check, which
                // compares the amounts as they stand after this call.
                SetChargesAndTotal();

                // The bill counts as open while anything is unpaid. For example, BillAmt 1000 with
                // ReceivedAmount 600 gives "F"; 1000 with 1000, or 1000 with 1200, gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Empties the item list by walking from the last index down, so each index still
                // exists as the list shrinks. The list is then rebuilt from the grid, so lines
                // deleted from the grid do not survive.
                int Countno = ObjInvoice.InvoiceItemDetail.Count;
                if (Countno > 0)
                {
                    for (int i = Countno - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmPurchaseNewVAT ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Only rows whose column 10 holds "I" become item lines. A null Value in any
                // column read below, other than 29, throws at ToString and leaves the list partly
                // rebuilt.
                for (int Rows = 0; Rows < dataGridView1.Rows.Count; Rows++)
                {
                    if (dataGridView1[10, Rows].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction ObjTransaction = new PurchaseTransaction();
                        // Column 0 is the line number and column 1 the Id. Column 4 is the item id
                        // and column 5 the item name.
                        ObjTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, Rows].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, Rows].Value.ToString() + " ,";

                        ObjTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, Rows].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, Rows].Value.ToString() + " ,";

                        ObjTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, Rows].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, Rows].Value.ToString() + " ,";

                        ObjTransaction.ItemName = dataGridView1[5, Rows].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, Rows].Value.ToString() + " ,";

                        // Desc1 comes from column 11, which SetAddItemNew fills with the colour
                        // text. Desc2 is the design name from column 7, Desc3 the bale number from
                        // column 23, and Desc4 the line remarks from column 24, which are also
                        // copied into Remark1.
                        ObjTransaction.Desc1__IT_Desc1 = dataGridView1[11, Rows].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, Rows].Value.ToString() + " ,";

                        ObjTransaction.Desc2__IT_Desc2 = dataGridView1[7, Rows].Value.ToString();
                        ObjTransaction.Desc3__IT_Desc3 = dataGridView1[23, Rows].Value.ToString();
                        ObjTransaction.Desc4__IT_Desc4 = dataGridView1[24, Rows].Value.ToString();

                        ObjTransaction.Remark1__IT_Remark1 = ObjTransaction.Desc4__IT_Desc4.ToString();

                        // Column 28 holds pieces. Column 32 holds pieces or meters, depending on
                        // the rate type.
                        ObjTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, Rows].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, Rows].Value.ToString() + " ,";

                        ObjTransaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, Rows].Value.ToString());

                        // Meters are set only when column 29 has text; otherwise the new
                        // transaction keeps its default.
                        if (dataGridView1[29, Rows].Value != null &&
                            dataGridView1[29, Rows].Value.ToString() != "")
                        {
                            ObjTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, Rows].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, Rows].Value.ToString() + " ,";
                        // Column 33 is filled with the piece count by SetAddItemNew.
                        ObjTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, Rows].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, Rows].Value.ToString() + " ,";

                        ObjTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, Rows].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, Rows].Value.ToString() + " ,";

                        // The rate type is "P" or "M" as written by SetAddItemNew. Column 35 holds
                        // the line amount computed there as quantity times rate.
                        ObjTransaction.RateType__IT_RateType = dataGridView1[31, Rows].Value.ToString();
                        ObjTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, Rows].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, Rows].Value.ToString() + " ,";

                        // Lines are added in grid order, so list order follows row order.
                        ObjInvoice.InvoiceItemDetail.Add(ObjTransaction);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error message names the form and the method. It is shown and logged, and the
                // caller continues as if the call had succeeded.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the saved lines of purchase Id, inserting line i at row i+1 so the hidden row 0
        /// stays first. Existing item rows are not removed, so on a filled grid the loaded lines
        /// land ahead of them.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> Transaction = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                Transaction = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;

                for (int i = 0; i < Transaction.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Lines are numbered from 1, and column 1 holds the purchase Id passed in.
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = Transaction[i].GroupNo;
                    dataGridView1[3, i + 1].Value = Transaction[i].GrpName;
                    dataGridView1[4, i + 1].Value = Transaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = Transaction[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    // Desc1 goes into both column 11, which Set_DataObject reads back, and column
                    // 6.
                    dataGridView1[11, i + 1].Value = Transaction[i].Desc1__IT_Desc1;
                    dataGridView1[6, i + 1].Value = Transaction[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = Transaction[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = Transaction[i].Desc3__IT_Desc3;
                    dataGridView1[24, i + 1].Value = Transaction[i].Desc4__IT_Desc4;
                    // Pieces, meters and quantity are stored as doubles, the other values as
                    // strings. Set_DataObject reads every cell through ToString, so either form
                    // parses back.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(Transaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(Transaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(Transaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = Transaction[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = Transaction[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, i + 1].Value = Transaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = Transaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = Transaction[i].SubTotal__IT_SubTotal.ToString();


                    // Reads columns 28 and 35 of whatever row is last in the grid at this point,
                    // on every pass. The grid has not yet been recalculated, because
                    // InvoiceGridCalculate runs only after the loop.
                    int _totrow = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, (_totrow - 1)].Value.ToString();
                    txtTotal.Text = dataGridView1[35, (_totrow - 1)].Value.ToString();

                }
                // Recalculates once after all lines are in. blnGridChanged goes true only after
                // that.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits 0 to 9 (codes 48 to 57) and backspace (8), plus a '.' only while the
        /// text has none yet. For example, with "12" a '.' is accepted; with "12.5" a second '.' is
        /// rejected, and so is a minus sign or any letter.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            //Check Valid Key Press
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key of the PurchaseInvoiceNew section, defaulting to "T"
                // when absent. "T" ticks the box, "F" clears it, and any other value leaves the
                // box as it was.
                string PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> Group = new List<ABM6_Item.ItemGroup>();
                Group = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                // "--ALL--" with value 0 always sits at index 0, so group i in the list ends up at
                // index i+1.
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                //To keep the Selected Item Intact after edit
                if (Group.Count > 0)
                {
                    for (int i = 0; i < Group.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(Group[i].Name__IM_ItemName.ToString(), Group[i].Id__IM_ItemId));

                        // Selects the group matching the stored ItemGroupP. For example, if the
                        // third group (i = 2) matches, the entry at index 3 is selected.
                        if (Group[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A stored group of 0 selects "--ALL--". A nonzero value that matches no group
                    // leaves the selection unset, and with no groups at all nothing is selected.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch with the "PurchaseInvoiceNew" layout. The column
        /// positions that the other methods index by come from that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Rows are added only through code, never by the user typing into a new row.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Hides the first row that the layout leaves in place, which is why item rows
                // start at index 1. If the layout creates no rows, this line throws and the catch
                // leaves blnGridChanged true.
                dataGridView1.Rows[0].Visible = false;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult DuplicateID = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DuplicateID == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the entry controls and writes one item line into the grid, either appending it
        /// or overwriting row IntRow. Each "No" answer to a prompt focuses the offending box and
        /// returns without touching the grid.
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

                // The meters check compares "MTRS" case-insensitively, while the rate type and
                // amount below test for the exact text "PCS". In meters mode, a zero rate alone
                // also reaches this prompt as well as the rate prompt below.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        DialogResult DuplicateItem = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DuplicateItem == DialogResult.No)
                        {
                            txtMeterQty.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult DuplicateItem = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DuplicateItem == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult ZeroValue = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ZeroValue == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                // Scans every "I" row except IntRow for the same item id in column 4. Comparison
                // is done on string forms, so the ids match only if they print the same.
                int Row = 1;
                string DupliateItem = "";
                int TotalRow = dataGridView1.Rows.Count;
                for (int Rows = 0; Rows < TotalRow; Rows++)
                {
                    if (dataGridView1[10, Rows].Value.ToString() == "I" && Rows != IntRow)
                    {
                        if (dataGridView1[4, Rows].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DupliateItem = "T";
                        }
                    }
                }
                if (DupliateItem.ToString() == "T")
                {
                    DialogResult DuplicateItem = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DuplicateItem == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // New lines go just after the existing item lines. For example, with three "I"
                // rows, Row goes from 1 to 4 and the line is inserted at index 4 and numbered 4.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            Row = Row + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(Row, 1);
                }
                else
                {
                    // Edit mode reuses IntRow and keeps that row's position, but its number is
                    // rewritten from the row index.
                    Row = IntRow;
                }
                dataGridView1[0, Row].Value = Row;
                // Column 1 gets the selected supplier's id, which Set_DataObject later reads into
                // the line's Id.
                dataGridView1[1, Row].Value = alstCustomer.SelId;
                dataGridView1[2, Row].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Row].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Row].Value = alstItem.SelId;
                dataGridView1[5, Row].Value = alstItem.SelText;
                dataGridView1[6, Row].Value = alstDesign.SelId;
                dataGridView1[7, Row].Value = alstDesign.SelText;
                dataGridView1[10, Row].Value = "I";
                dataGridView1[11, Row].Value = txtColour.Text;

                dataGridView1[23, Row].Value = txtTrnasBaleNo.Text.ToString();
                dataGridView1[24, Row].Value = txtItemRemarks.Text.ToString();

                dataGridView1[28, Row].Value = txtPcs.Text.ToString();
                dataGridView1[29, Row].Value = txtMeterQty.Text.ToString();

                // Only the exact text "PCS" gives rate type "P"; anything else gives "M". Column
                // 32 follows the same choice, taking pieces or meters.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Row].Value = "P";
                }
                else
                {
                    dataGridView1[31, Row].Value = "M";

                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, Row].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, Row].Value = txtMeterQty.Text.ToString();
                }
                // Column 33 always takes the piece count, whatever the rate type.
                dataGridView1[33, Row].Value = txtPcs.Text.ToString();
                dataGridView1[34, Row].Value = double.Parse(txtRate.Text.ToString());

                // Amount is quantity times rate. For example, 10 pieces at 25.5 give 255, and 12.5
                // meters at 80 give 1000.
                double qty = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    qty = Convert.ToDouble(txtPcs.Text);
                    double UPrate = Convert.ToDouble(txtRate.Text);
                    double amt = qty * UPrate;
                    dataGridView1[35, Row].Value = amt.ToString();
                }
                else
                {
                    if ((txtMeterQty.Text != null) && (txtMeterQty.Text.ToString() != ""))
                    {
                        qty = Convert.ToDouble(txtMeterQty.Text);
                    }
                    double UPrate = Convert.ToDouble(txtRate.Text);
                    double amt = qty * UPrate;
                    dataGridView1[35, Row].Value = amt.ToString();
                }
                // Moves the current cell to the last row, then back to the written row, so the
                // written row ends up current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, Row];

                // Shows columns 28 and 35 of the grid's last row, which is not necessarily the row
                // just written.
                txtP.Text = dataGridView1[28, (dataGridView1.Rows.Count - 1)].Value.ToString();
                txtTotal.Text = dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value.ToString();


                // Returns to append mode and resets the button caption, whose '&' marks Alt+A as
                // its shortcut, before the entry boxes are cleared.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}

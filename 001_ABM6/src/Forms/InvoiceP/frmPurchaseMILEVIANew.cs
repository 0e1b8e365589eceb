/*
 * Collects a purchase invoice on a Windows Forms screen and moves it between the form and an
 * ABM6_Invoice Purchase object. Set_DataObject copies the header controls, and every grid row
 * marked "I" in column 10, into ObjInvoice. Fillgv goes the other way and loads stored lines for
 * an invoice id into the grid from row 1 down. SetAddItemNew checks the item entry boxes, then
 * either inserts a new grid row or overwrites the row at IntRow, depending on Flag. AddColumns
 * builds the grid layout that the other grid methods index by fixed column numbers up to 35, and
 * it hides row 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Item.Defination;
using System.Data.SqlClient;
using ABM6_Voucher.Defination;
using ABM6_Utilites;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;
using System.Net.NetworkInformation;
using ABM6_Reports;
using Weldano;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMILEVIANew : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// "N" makes SetAddItemNew insert a new row. Any other value makes it overwrite the row at
        /// IntRow. SetAddItemNew sets it back to "N" after each successful add.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New". It stamps ModifiedDate on
        /// every call.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv and AddColumns hold this false while they rebuild the grid and set it true at the
        /// end. If either throws partway through, it stays false.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends header values here without clearing it first, so text from
        /// earlier calls stays. Only the missing-supplier path overwrites it.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this when the line loop starts, then appends each row's values.
        /// The string is logged after every row, so each log entry repeats the rows before it in
        /// the same call.
        /// </summary>
        public string TransactionLogString = "";

        /// <summary>
        /// Copied unchanged into the invoice's challan id field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
       

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The one invoice object this form fills. It is reused across calls, which is why
        /// Set_DataObject empties its item list before adding the grid lines.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Fillgv uses this to read the stored transaction lines of an invoice.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);


      
        string UnitType = "";


        public frmPurchaseMILEVIANew()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Fills ObjInvoice from the form: header fields first, then totals and the cleared flag,
        /// then one transaction per item row of the grid. It returns nothing, so a caller cannot
        /// tell a finished object from one left partly set by the early return or the catch.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId ;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account aObj = new ABM6_Account.Account();

                // Only UserId and Year have been set when this returns, so the rest of ObjInvoice
                // keeps its earlier values.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    MasterLogString = "Please Select Supplier"; 
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";
               
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId ;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text. The catch below then reports it,
                // and every field from here on stays unset.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Only the date part of each picker is taken, which drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo  = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text ;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                // Payment days are written only when the box has text. Otherwise ObjInvoice keeps
                // whatever value it already held.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
               
                // The supplier's account is read only to copy its printing address onto the
                // invoice.
                aObj  = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64 (alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = aObj.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" gives "Cash". Any other text, including an
                // empty box, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The selected sales account item's Value is parsed as an int. With nothing
                // selected, SelectedItem is null, and the cast-and-access throws into the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId ;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,"; 
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // NetAmt is copied from ReceivedAmount before SetChargesAndTotal is called.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // A bill larger than the amount received leaves the invoice uncleared. For
                // example, a bill of 1000 with 600 received gives "F", while 1000 received gives
                // "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                //--------REMOVE PREV DATA 

                int L = ObjInvoice.InvoiceItemDetail.Count;

                // The old lines are removed from the last index down to 0, so the indexes still to
                // visit stay valid. Without this, a second call would add every grid line a second
                // time.
                if (L > 0)
                {
                    for (int i = L - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                ABM6_Invoice.Defination.PurchaseTransaction Transaction;
                TransactionLogString = "frmPurchaseMILEVIANew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every grid row is visited, including the hidden row 0, but only rows with "I" in
                // column 10 become transactions. The column map is: 0 serial, 1 id, 4 item id, 5
                // item name, 6, 7 and 23 descriptions, 28 pcs, 29 meters, 31 rate type, 32 stock
                // qty, 33 invoice qty, 34 rate, 35 subtotal.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // A null cell in any column read below throws on ToString. That stops the loop
                    // and leaves the lines added so far in ObjInvoice.
                    if (dataGridView1[10, i].Value.ToString()  == "I")
                    {
                        Transaction = new ABM6_Invoice.Defination.PurchaseTransaction();

                        Transaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        Transaction.Id__IT_Id  = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        Transaction.ItemId__IT_ItemId= Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        Transaction.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        Transaction.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                        Transaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        Transaction.Desc3__IT_Desc3 = dataGridView1[23, i].Value.ToString();
                        // Cut is read from column 26, where Add and Fillgv write it.
                        Transaction.Cut__IT_Cut  = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        Transaction.Pcs__IT_Pcs   = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        Transaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());

                        // An empty meters cell is skipped, so Mtrs keeps whatever a new
                        // PurchaseTransaction starts with.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            Transaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }

                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";
                        Transaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";

                        Transaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        Transaction.RateType__IT_RateType  = dataGridView1[31, i].Value.ToString();
                        Transaction.SubTotal__IT_SubTotal  = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        
                        ObjInvoice.InvoiceItemDetail.Add(Transaction);
                        
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // Written once per row, so a grid of three item rows gives three growing
                        // log entries.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                // Every failure in this method is shown in a message box and written to the
                // exception log. ObjInvoice may then be half filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage );
            }
        }


        /// <summary>
        /// Loads the stored lines of invoice Id into the grid. Row 0 stays as the hidden row, and
        /// column 10 is set to "I", so Set_DataObject reads these rows back. Column 1 gets the
        /// invoice Id passed in, and column 0 gets numbers 1 to n.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> dts = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                // The empty list created above is replaced by the list the data layer returns.
                dts = ObjPurchaseDL.Read_TransactionNew(Id);

                blnGridChanged = false;
                for (int i = 0; i < dts.Count; i++)
                {
                    // Each line is inserted at index i + 1. For a grid holding only the hidden
                    // row, the first insert goes at 1, the next at 2, and so on. Any rows already
                    // below row 0 are pushed further down.
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = dts[i].GroupNo;
                    dataGridView1[3, i + 1].Value = dts[i].GrpName;
                    dataGridView1[4, i + 1].Value = dts[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = dts[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = dts[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = dts[i].Desc2__IT_Desc2;
                    dataGridView1[23, i + 1].Value = dts[i].Desc3__IT_Desc3;
                    
                    dataGridView1[26, i + 1].Value = dts[i].Cut__IT_Cut.ToString();
                    // Quantity columns are stored as doubles and the other values as strings.
                    // Set_DataObject reads every cell through ToString, so both forms parse back.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(dts[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(dts[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(dts[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = dts[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = dts[i].InvQty__IT_InvQty.ToString();

                    // Column 32 ends up holding the stock quantity, and that is the value
                    // Set_DataObject reads back from it.
                    dataGridView1[32, i + 1].Value = dts[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = dts[i].Rate__IT_Rate .ToString();

                    dataGridView1[35, i + 1].Value = dts[i].SubTotal__IT_SubTotal.ToString();

                    // txtP and txtTotal take the pcs and subtotal of the grid's last row on every
                    // pass, so after the loop they show the last row's values.
                    int RR = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28,RR-1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RR - 1].Value.ToString(); 
                }


                // The shared invoice grid calculation runs once, after all rows are in, with the
                // "F" argument.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                // Set true only when loading finishes. An exception in the loop leaves it false.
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
        /// Filters a key press so the box takes only digits, backspace (char 8) and at most one
        /// decimal point. For example, in "12" the '.' key is accepted, but in "12.5" a second '.'
        /// is blocked, and a letter is blocked in both.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                //---------------HERE THE VALIDATION FOR THE  FOR THE DECIMAL POINT FOR THE TEXT BOX-----------------------

                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {

                    // Before any point has been typed, '.' is allowed along with digits and
                    // backspace.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sets the print preview box from the PrintPreview key of the PurchaseInvoiceNew section
        /// in the company INI file, reading "T" when the key is absent.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strprintpreview = INIAccess.INIRead(Program.oGlobal.CompanyIni , "PurchaseInvoiceNew", "PrintPreview", "T");
                // Only "T" and "F" change the box. Any other stored value leaves it as it was.
                if (strprintpreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strprintpreview == "F")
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
        /// Lists the accounts that ReadAccountAll returns for the configured purchase account id.
        /// It preselects the one whose id equals that configured value.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {

                cmbsales.Items.Clear();

                string strsalesacc = "0";
                strsalesacc  = Program.oGlobal .PurchaseAcc.ToString ();
              
                List<ABM6_Account.Account> Arr = new List<ABM6_Account.Account>();
                Arr = Program.ObjAccountDL.ReadAccountAll(strsalesacc);
            

                if (Arr.Count > 0)
                {
                    for (int i = 0; i <= Arr.Count - 1; i++)
                    {
                        // The combo is cleared first, so combo index i lines up with Arr index i,
                        // which the preselection below relies on.
                        cmbsales.Items.Add(new Weldano.AmisysItem(Arr[i].Name__AM_AccName .ToString(), Arr[i].Id__AM_AccId));


                        // If no returned account has the configured id, no entry is preselected.
                        if (Arr[i].Id__AM_AccId.ToString() == strsalesacc)
                        {
                            cmbsales.Text = cmbsales.Items[i].ToString();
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

        /// <summary>
        /// Lists item groups behind a leading "--ALL--" entry with value 0, and preselects the
        /// group matching Program.oGlobal.ItemGroupP.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();

                List<ABM6_Item.ItemGroup> ListItemGroup = new List<ABM6_Item.ItemGroup>();
                ListItemGroup = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));

                if (ListItemGroup.Count > 0)
                {
                    for (int i = 0; i < ListItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ListItemGroup[i].Name__IM_ItemName.ToString(), ListItemGroup[i].Id__IM_ItemId));
                        if (ListItemGroup[i].Id__IM_ItemId  == Program.oGlobal.ItemGroupP)
                        {
                            // The "--ALL--" entry takes combo index 0, so group i sits at combo
                            // index i + 1.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A setting of 0 selects "--ALL--". A nonzero setting that matches no group
                    // leaves nothing selected. With no groups at all, this block is skipped, so
                    // "--ALL--" is listed but not selected.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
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
        /// Rebuilds the grid from scratch: it clears rows and columns, then has AmiGridView lay out
        /// the grid under the "PurchaseInvoiceNew" key.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;

                dataGridView1.Rows.Clear();

                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Rows are only ever added by code, through Fillgv and SetAddItemNew.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew",ref  dataGridView1);
                
                

                blnGridChanged = true;

                // Rows[0] must exist after the layout call. On an empty grid this index throws
                // into the catch, after blnGridChanged has already been set true.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks whether a duplicate item is allowed. Either answer ends the method with nothing
        /// else changed.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dR;
                dR = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dR != DialogResult.No)
                {

                }
                else { return; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Validates the item entry boxes, then writes one grid row, either a new row or the row at
        /// IntRow when Flag is not "N". It also computes the row amount and resets the form to add
        /// mode. Each "No" answer returns early with focus on the box in question.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // An item id of 0 is taken to mean no item was chosen.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString()  == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                // The unit is matched to "MTRS" ignoring case here. The steps below test for
                // exactly "PCS", so any other text is handled there as meters.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    // A zero or negative quantity asks for confirmation. Yes carries on with the
                    // value as entered.
                    if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        DialogResult dR;
                        dR = MessageBox.Show("Do You want to allow Zero Meters ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dR != DialogResult.No)
                        {

                        }
                        else { txtMeterQty.Focus(); return; }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString() ) <= 0)
                    {
                        DialogResult dR;
                        dR = MessageBox.Show("Do You want to allow Zero Pcs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dR != DialogResult.No)
                        {

                        }
                        else { txtPcs.Focus(); return; }
                    }
                }

                // The rate gets the same zero-or-negative confirmation, after the quantity check.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dR;
                    dR = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dR != DialogResult.No)
                    {

                    }
                    else { txtRate.Focus(); return; }
                }

                int r = 1;
                string strStatus = "";
                int i = dataGridView1.Rows.Count;
                int r1 = 0;
                // The scan skips row IntRow, so an item being edited in place does not count as
                // its own duplicate. It compares column 4's text with the selected item id as
                // text.
                for (r1 = 0; r1 < i; r1++)
                {
                    if (dataGridView1[10, r1].Value.ToString() == "I" && r1 != IntRow)
                    {
                        if (dataGridView1[4, r1].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strStatus = "T";
                        }
                    }
                }

                if (strStatus.ToString() == "T")
                {
                    DialogResult dR;
                    dR = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
    
                    if (dR != DialogResult.No)
                    {

                    }
                    else { alstItem.Focus(); return; }                       
                }
                // In add mode, r starts at 1 and gains one for each item row. With the hidden row
                // 0 and three item rows, r becomes 4, so the new row goes straight after them and
                // is numbered 4. This assumes the item rows sit together from row 1.
                if (Flag == "N")
                {
                    for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            r = r + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(r, 1);
                }
                else
                {
                    // In edit mode, no row is inserted and the values below overwrite row IntRow.
                    r = IntRow;
                }
                dataGridView1[0, r].Value = r;
                // Column 1 gets the supplier id here, while Fillgv writes the invoice id into the
                // same column.
                dataGridView1[1, r].Value = alstCustomer.SelId  ;

                dataGridView1[2, r].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, r].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, r].Value = alstItem.SelId;
                dataGridView1[5, r].Value = alstItem.SelText;

                dataGridView1[6, r].Value = (alstDesign.SelId);
                dataGridView1[7, r].Value = (alstDesign.SelText);

                dataGridView1[10, r].Value = ("I");

                dataGridView1[23, r].Value = (txtTraRemarks.Text.ToString());
                dataGridView1[26, r].Value = (txtCut.Text.ToString());
                dataGridView1[28, r].Value = (txtPcs.Text.ToString());
                dataGridView1[29, r].Value = (txtMeterQty.Text.ToString());
                // Exactly "PCS" gives rate type "P" and puts pcs in column 32. Anything else gives
                // "K" and puts meters in column 32.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, r].Value = ("P");
                }
                else
                {
                    dataGridView1[31, r].Value = ("K");
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, r].Value = (txtPcs.Text.ToString());
                }
                else
                {
                    dataGridView1[32, r].Value = (txtMeterQty.Text.ToString());
                }
                // Column 33 gets the pcs text whatever the unit is.
                dataGridView1[33, r].Value = (txtPcs.Text.ToString());
                dataGridView1[34, r].Value = (double.Parse(txtRate.Text.ToString()));
                

                // The amount is quantity times rate, where the quantity is pcs for "PCS" and
                // meters otherwise. For example, 10 pcs at 25.5 gives 255, and 12.5 meters at 40
                // gives 500. It is stored as text in column 35.
                double dblQty = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dblQty = Convert.ToDouble(txtPcs.Text);
                    double dblRate = Convert.ToDouble(txtRate.Text);

                    double dblAmt = dblQty * dblRate;
                    dataGridView1[35, r].Value = (dblAmt.ToString());
                }
                else
                {
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        dblQty = Convert.ToDouble(txtMeterQty.Text);
                    }
                    double dblRate = Convert.ToDouble(txtRate.Text);

                    double dblAmt = dblQty * dblRate;
                    dataGridView1[35, r].Value = (dblAmt.ToString());
                }

                dataGridView1[21, r].Value = txtItemRemarks.Text.ToString ();

                // The current cell moves to the last row and then to row r, leaving the row just
                // written selected.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, r];

                // These boxes show the last grid row's pcs and amount, which is row r only when r
                // is the last row.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();

                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString(); 

                // Returning to "N" and the "&Add" caption makes the next call insert a new row
                // again.
                Flag = "N";
                btnAdd.Text = "&Add";
                
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds a new grid row with fewer checks than SetAddItemNew. It asks at the first duplicate
        /// item found, then asks once if either pcs or rate is zero or below. It always inserts
        /// after the item rows and never edits in place. The group comes from the group combo
        /// rather than from the item.
        /// </summary>
        public void SetAddItemNewOld()
        {
            try
            {
                int r = 1;

                int i = dataGridView1.Rows.Count;
                for (int r1 = 0; r1 < i; r1++)
                {
                    if (dataGridView1[10, r1].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, r1].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DialogResult dR;
                            dR = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dR != DialogResult.No)
                            {

                            }
                            else { return; }
                        }
                    }
                }

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0  || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dR;
                    dR = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dR != DialogResult.No)
                    {

                    }
                    else { return; }
                }

                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        r = r + 1;
                    }
                }
                dataGridView1.Rows.Insert(r, 1);
                dataGridView1[0, r].Value = r;

                Weldano.AmisysItem aItem;
                // A null SelectedItem makes the next line throw into the catch.
                aItem = (Weldano.AmisysItem)cmbGroup.SelectedItem;

                dataGridView1[2, r].Value = aItem.Value.ToString();
                dataGridView1[3, r].Value = aItem.Text.ToString();
                dataGridView1[4, r].Value = alstItem.SelId;
                dataGridView1[5, r].Value = alstItem.SelText.ToString();
                dataGridView1[6, r].Value = alstDesign.SelId;
                dataGridView1[7, r].Value = alstDesign.SelText;

                dataGridView1[10, r].Value = "I";


                if (txtPcs.Text != "") { } else { txtPcs.Text = "0"; }
                dataGridView1[28, r].Value = double.Parse(txtPcs.Text.ToString());
                // Rate type is always the lowercase "p", and column 33 repeats the pcs value.
                dataGridView1[31, r].Value = "p".ToString();
                dataGridView1[33, r].Value = double.Parse(txtPcs.Text.ToString());



                if (txtRate.Text != "") { } else { txtRate.Text = "0.0"; }
                dataGridView1[34, r].Value = (double.Parse(txtRate.Text));

                double dQty = Convert.ToDouble(txtPcs.Text);
                double dRate = Convert.ToDouble(txtRate.Text);

                // The amount is pcs times rate, stored as a double. For example, 4 pcs at 12.5
                // gives 50.
                double dAmt = dQty * dRate;
                dataGridView1[35, r].Value = dAmt;

                dataGridView1[21, r].Value = txtItemRemarks.Text;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

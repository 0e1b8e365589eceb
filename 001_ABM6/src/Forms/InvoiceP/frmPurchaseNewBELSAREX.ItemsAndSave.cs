/*
 * Builds a purchase-invoice record from this form's header controls and item grid, and fills,
 * edits and checks that grid. AddColumns lays out the grid and hides row 0, so item rows start at
 * index 1. Fillgv loads saved lines from PurchaseDL into those rows, and SetAddItemNew writes one
 * line from the item entry controls, either inserted after the last item row or written over the
 * row at IntRow. Rows holding "I" in column 10 are the item rows, and Set_DataObject copies the
 * header fields into ObjInvoice and rebuilds its InvoiceItemDetail list from just those rows, so
 * the grid column numbers must agree across all three methods. Each method here catches its own
 * failures, shows them in a message box and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Weldano;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Account.DataLayer;
using ABM6_Item.DataLayer;
using ABM6_Item;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewBELSAREX : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// "N" makes SetAddItemNew insert a new row; any other value makes it overwrite the row at
        /// IntRow. SetAddItemNew sets it back to "N" after writing a row.
        /// </summary>
        public string Flag = "N";
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv and AddColumns hold this false while they rebuild grid rows and set it true once
        /// they are done.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends each header value to this text and writes it to the log; when no
        /// supplier is chosen it is replaced by the prompt text instead.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject fills this during each call with the values of every item row and writes
        /// it to the log.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Copied unchanged into the invoice's challan id field by Set_DataObject.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// The invoice that Set_DataObject fills. Its item list is emptied and rebuilt on each
        /// call, so it holds only the rows present in the grid at the last call.
        /// </summary>
        private ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Supplies the saved item lines that Fillgv loads.
        /// </summary>
        private ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        string UnitType = "";
        public frmPurchaseNewBELSAREX()
        {
            InitializeComponent();
        }

        #region Save Records
        
        /// <summary>
        /// Copies the header controls into ObjInvoice and logs them, calls SetChargesAndTotal, sets
        /// the cleared flag, then rebuilds the item list from the grid. A non-numeric invoice
        /// number, payment-days value or grid cell, or a combo with no selection, throws and is
        /// reported by the catch, leaving ObjInvoice updated only up to the failing field.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account c = new ABM6_Account.Account();

                // The supplier check is the only validation here. The method returns nothing, so
                // the replaced MasterLogString is the only sign that it stopped; user id and year
                // have already been set by then.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                // int.Parse throws on empty or non-numeric text such as "12A", which ends the
                // method in the catch block with every later field left as it was.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                // EntryDate is stamped only for a new invoice; otherwise ObjInvoice keeps whatever
                // EntryDate it already holds, while ModifiedDate is stamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                 ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;


                 // Taking the Date part drops the time of day, so only the calendar
                 // date of the picker is stored. The challan and LR dates below are treated the
                 // same way.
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

                // An empty payment-days box leaves the value already in ObjInvoice rather than
                // resetting it.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                // The supplier's account is read again by id, so the address stored on the invoice
                // is the account's printing address, not anything typed on the form.
                c = Program.ObjAccountDL.ReadAccountNew(System.Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = c.AccDetails.PrintingAddress__AD_PrintingAddress;               
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Any text other than exactly "Cash", including an empty combo, is stored as
                // "Credit".
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // Each combo's selected AmisysItem carries the id to store; its Value is turned
                // into text and parsed, so a combo with no selection throws here.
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

                // NetAmt takes ReceivedAmount as it stands at this point, before
                // SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                
                    Program.oGlobal.objLog.WriteLog(MasterLogString);

                    // This runs before the comparison below, so any amounts it sets on ObjInvoice
                    // are the ones compared.
                    SetChargesAndTotal();                    
                    // Cleared is "F" while the bill exceeds what was received, e.g. bill 1000 and
                    // received 600; received 1000 or more gives "T".
                    if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                    {
                        ObjInvoice.Cleared__IM_Cleared = "F";
                    }
                    else
                    {
                        ObjInvoice.Cleared__IM_Cleared = "T";
                    }

                    int i = 0;
                    // Removing from the end keeps each remaining index valid while items are taken
                    // out; the list is then refilled from the grid so no earlier line survives.
                    for (i = ObjInvoice.InvoiceItemDetail.Count - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }

                    TransactionLogString = "frmPurchaseNewBELSAREX ~ Set_DataObject Set Transaction Data   Start. ";
                    Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    // Only rows marked "I" in column 10 become invoice lines. A null cell in
                    // column 10, or in any column read below, throws and stops the loop along with
                    // the rest of the method.
                    for (int j = 0; j < dataGridView1.Rows.Count; j++)
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                        {
                            PurchaseTransaction ItemDetail = new PurchaseTransaction();

                            // Column map for item rows: 0 serial, 1 id, 4 item id, 5 item name, 11
                            // Desc1, 7 Desc2, 23 Desc3, 24 Desc4, 28 pieces, 29 meters, 31 rate
                            // type, 32 stock quantity, 33 invoice quantity, 34 rate and 35
                            // subtotal, matching the cells Fillgv and SetAddItemNew write.
                            ItemDetail.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                            TransactionLogString = TransactionLogString + dataGridView1[0, j].Value.ToString() + " ,";
                            ItemDetail.Id__IT_Id = System.Convert.ToInt64(dataGridView1[1, j].Value.ToString());
                            TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, j].Value.ToString() + " ,";
                            ItemDetail.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                            TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, j].Value.ToString() + " ,";

                            ItemDetail.ItemName = dataGridView1[5, j].Value.ToString();
                            TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, j].Value.ToString() + " ,";

                            ItemDetail.Desc1__IT_Desc1 = dataGridView1[11, j].Value.ToString();
                            TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, j].Value.ToString() + " ,";

                            ItemDetail.Desc2__IT_Desc2 = dataGridView1[7, j].Value.ToString();

                            ItemDetail.Desc3__IT_Desc3 = dataGridView1[23, j].Value.ToString();

                            ItemDetail.Desc4__IT_Desc4 = dataGridView1[24, j].Value.ToString();

                            // Remark1 repeats Desc4, which holds the per-item remark entered
                            // through SetAddItemNew.
                            ItemDetail.Remark1__IT_Remark1 = ItemDetail.Desc4__IT_Desc4.ToString();

                            ItemDetail.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                            TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, j].Value.ToString() + " ,";
                            ItemDetail.StockQty__IT_StockQty = System.Convert.ToDouble(dataGridView1[32, j].Value.ToString());
                            // An empty meters cell leaves Mtrs at the default of the new
                            // PurchaseTransaction instead of failing to parse.
                            if (dataGridView1[29, j].Value != null && dataGridView1[29, j].Value.ToString() != "")
                            {
                                ItemDetail.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                            }
                            TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, j].Value.ToString() + " ,";
                            ItemDetail.InvQty__IT_InvQty = System.Convert.ToDouble(dataGridView1[33, j].Value.ToString());
                            TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, j].Value.ToString() + " ,";
                            ItemDetail.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                            TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, j].Value.ToString() + " ,";
                            ItemDetail.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();
                            // The subtotal is read as stored in the grid, not recomputed from
                            // quantity and rate.
                            ItemDetail.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[35, j].Value.ToString());
                            TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, j].Value.ToString() + " ,";
                            ObjInvoice.InvoiceItemDetail.Add(ItemDetail);                           

                            TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            // TransactionLogString is not reset between rows, so each write
                            // repeats the entries of all earlier item rows followed by the current
                            // one.
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);
                        }
                    }

                    Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill Grid

        /// <summary>
        /// Loads the saved lines of purchase Id into the grid below row 0, one row per line in the
        /// order returned, then has InvoiceGridCalculate recompute the grid. It needs at least one
        /// row already in the grid, as AddColumns leaves, because the first insert goes to index 1.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
               
                List<ABM6_Invoice.Defination.PurchaseTransaction> ObjPurchaseList = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                ObjPurchaseList = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;
                for (int i = 0; i < ObjPurchaseList.Count; i++)
                {
                    // Inserting at i + 1 puts line i directly below the previous one: the first
                    // line at index 1, the second at 2, and so on, pushing any rows already there
                    // further down.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    //'Id
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = ObjPurchaseList[i].GroupNo;
                    dataGridView1[3, i + 1].Value = ObjPurchaseList[i].GrpName;
                    dataGridView1[4, i + 1].Value = ObjPurchaseList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ObjPurchaseList[i].ItemName.ToString();
                    // The "I" marker is what makes Set_DataObject and the duplicate check in
                    // SetAddItemNew treat this row as an item line.
                    dataGridView1[10, i + 1].Value = "I";
                   

                    // Desc1 goes to column 11, which Set_DataObject reads back, and also to column
                    // 6.
                    dataGridView1[11, i + 1].Value = ObjPurchaseList[i].Desc1__IT_Desc1;

                    dataGridView1[6, i + 1].Value = ObjPurchaseList[i].Desc1__IT_Desc1;

                    dataGridView1[7, i + 1].Value = ObjPurchaseList[i].Desc2__IT_Desc2;

                    dataGridView1[23, i + 1].Value = ObjPurchaseList[i].Desc3__IT_Desc3;

                    dataGridView1[24, i + 1].Value = ObjPurchaseList[i].Desc4__IT_Desc4;

                    // Quantities pass through their text form and are stored as double.
                    dataGridView1[33, i + 1].Value = System.Convert.ToDouble(ObjPurchaseList[i].InvQty__IT_InvQty.ToString());

                    dataGridView1[28, i + 1].Value = System.Convert.ToDouble(ObjPurchaseList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = System.Convert.ToDouble(ObjPurchaseList[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = ObjPurchaseList[i].RateType__IT_RateType.ToString();
                    // The later assignment replaces the first, so column 32 ends up holding
                    // StockQty as text.
                    dataGridView1[32, i + 1].Value = ObjPurchaseList[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, i + 1].Value = ObjPurchaseList[i].StockQty__IT_StockQty.ToString();

                    dataGridView1[34, i + 1].Value = ObjPurchaseList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjPurchaseList[i].SubTotal__IT_SubTotal.ToString();

                    // Pieces and subtotal are copied from the grid's last row on every pass; after
                    // the loop they match the final inserted line only when no other row sits
                    // below the inserted rows.
                    int RowCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();

                    txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
                }
                // Recalculation runs once after all lines are in, while blnGridChanged is still
                // false; the flag is set true only after it returns.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
       

        #region Other Functions

        /// <summary>
        /// Filters a key press for a numeric box: digits 0 to 9 (codes 48 to 57) and backspace (8)
        /// always pass, and a decimal point (46) passes only while the text has no point yet.
        /// Setting Handled to true drops the key, e.g. typing "." into "12.5" is dropped, but into
        /// "125" it is kept.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                
                // The text checked is the box content before this key is added, so the first point
                // is accepted and any second one is refused.
                if (t.Text.Contains("."))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the preview check box from the PrintPreview key in the PurchaseInvoiceNew section
        /// of the company INI file, passing "T" as the last argument. A value of "T" ticks the box
        /// and "F" clears it; any other value leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string Str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (Str == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Str == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the group combo with an "--ALL--" entry of value 0 followed by each item group,
        /// then selects the group whose id equals Program.oGlobal.ItemGroupP.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> iitem = new List<ItemGroup>();
                iitem = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (iitem.Count > 0)
                {
                    for (int i = 0; i < iitem.Count; i++)
                    {
                        // Because "--ALL--" sits at index 0, group i lands at index i + 1, which
                        // is why the match reads Items[i + 1]; e.g. the third group, i = 2, is at
                        // index 3.
                        cmbGroup.Items.Add(new AmisysItem(iitem[i].Name__IM_ItemName.ToString(), iitem[i].Id__IM_ItemId));
                        if (iitem[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i+1].ToString();
                        }

                    }
                    // A stored group of 0 selects "--ALL--". A nonzero id with no matching group
                    // leaves the text unset, and with no groups at all neither selection runs.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Resets the grid and applies the PurchaseInvoiceNew layout through AmiGridView, then
        /// hides row 0 so visible item rows start at index 1, below which Fillgv and SetAddItemNew
        /// insert. If the layout leaves no rows, reading Rows[0] throws and is reported by the
        /// catch.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no new-row placeholder, Rows.Count and the last row read by Fillgv and
                // SetAddItemNew cover only real rows.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);

                blnGridChanged = true;
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult EditResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (EditResult == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the item entry controls, then writes one item line into the grid: a new row after
        /// the existing item lines when Flag is "N", otherwise the row at IntRow. Empty pieces,
        /// meters and rate boxes are first set to "0"; a missing item stops the method, while zero
        /// values or a duplicate item stop it only if the user answers No.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                DialogResult EditResult;
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtMeterQty.Text.ToString() == "")
                {
                    txtMeterQty.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }

                // Upper-casing lets "Mtrs" and "MTRS" both count as meter mode. In meter mode only
                // meters must be positive; otherwise only pieces are checked.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (System.Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0)
                    {
                        EditResult = MessageBox.Show("Do You want to allow Zero Meters ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (EditResult == DialogResult.No)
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
                        EditResult = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (EditResult == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // Rate is checked in either mode; a zero or negative rate, e.g. -5, also needs
                // confirmation.
                if (System.Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    EditResult = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (EditResult == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int localPosition = 1;
                string IsExistItem = "";
                //for duping the item 
                int rowCount = dataGridView1.Rows.Count;
                // Scans every item row except IntRow for the same item id, compared as text, so a
                // row being edited is not counted as a duplicate of itself.
                for (int j = 0; j < rowCount; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != IntRow)
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            IsExistItem = "T";
                        }
                    }
                }
                if (IsExistItem.ToString() == "T")
                {
                    EditResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (EditResult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                // Counting item rows from 1 gives the index just after the last item line, e.g.
                // three item rows give position 4, below row 0 and rows 1 to 3, provided the item
                // lines sit together from row 1.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            localPosition++;
                        }
                    }
                    dataGridView1.Rows.Insert(localPosition, 1);
                }
                else
                {
                    // In edit mode the row at IntRow is overwritten in place and no row is
                    // inserted.
                    localPosition = IntRow;
                }
                // Column 0 gets the row index as its serial number, and column 1 gets the selected
                // supplier's id.
                dataGridView1[0, localPosition].Value = localPosition;
                dataGridView1[1, localPosition].Value = alstCustomer.SelId;

                dataGridView1[2, localPosition].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, localPosition].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, localPosition].Value = alstItem.SelId;
                dataGridView1[5, localPosition].Value = alstItem.SelText;
                // Column 6 holds the design id and column 7 its text, which Set_DataObject stores
                // as Desc2.
                dataGridView1[6, localPosition].Value = alstDesign.SelId;
                dataGridView1[7, localPosition].Value = alstDesign.SelText;

                dataGridView1[10, localPosition].Value = "I";

                // The colour typed here becomes Desc1 when Set_DataObject reads column 11.
                dataGridView1[11, localPosition].Value = txtColour.Text;

                // Column 23 becomes Desc3, and column 24, the item remark, becomes both Desc4 and
                // Remark1 in Set_DataObject.
                dataGridView1[23, localPosition].Value = txtTrnasBaleNo.Text.ToString();

                dataGridView1[24, localPosition].Value = txtItemRemarks.Text.ToString();

                dataGridView1[28, localPosition].Value = txtPcs.Text.ToString();
                dataGridView1[29, localPosition].Value = txtMeterQty.Text.ToString();

                // This and the next unit check compare with "PCS" case-sensitively, so any other
                // text, even "Pcs", is stored as meters here, while the check above applied the
                // pieces rule to it.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, localPosition].Value = "P";
                }
                else
                {
                    dataGridView1[31, localPosition].Value = "M";
                }

                // Stock quantity follows the unit: pieces for "PCS", meters otherwise. Column 33
                // always receives pieces.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, localPosition].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, localPosition].Value = txtMeterQty.Text.ToString();
                }
                dataGridView1[33, localPosition].Value = txtPcs.Text.ToString();

                dataGridView1[34, localPosition].Value = double.Parse(txtRate.Text.ToString());

                // Subtotal is quantity times rate in the chosen unit: 10 pieces at rate 45.5 give
                // 455, and 12.5 meters at rate 80 give 1000. It is stored as text.
                double f = 0;
                if (cmbPCSMtrs.Text == "PCS")
                {
                    f = System.Convert.ToDouble(txtPcs.Text);
                    double Rates = System.Convert.ToDouble(txtRate.Text);
                    double MyValue = f * Rates;
                    dataGridView1[35, localPosition].Value = MyValue.ToString();
                }
                else
                {
                    if (txtMeterQty.Text != null && txtMeterQty.Text.ToString() != "")
                    {
                        f = System.Convert.ToDouble(txtMeterQty.Text);
                    }
                    double Rates = System.Convert.ToDouble(txtRate.Text);
                    double MyValue = f * Rates;
                    dataGridView1[35, localPosition].Value = MyValue.ToString();
                }

                // Setting CurrentCell scrolls the grid to that cell; the second assignment leaves
                // the written row as the current one.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, localPosition];

                // As in Fillgv, txtP and txtTotal take pieces and subtotal from the grid's last
                // row, which is the written row only when nothing sits below it.
                int RowCount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();

                txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();


                // Resetting Flag returns the form to add mode, and the "&" in the button text
                // gives the Add button its Alt+A shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";
                // Entry controls are cleared only after the row has been written; any earlier
                // return leaves them as typed.
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}

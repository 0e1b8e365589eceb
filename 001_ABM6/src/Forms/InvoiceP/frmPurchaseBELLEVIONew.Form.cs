// The members of the purchase bill frmPurchaseBELLEVIONew that its pieces use and none of them
// holds (its state, grid layout, combos, the bill's lines read back into the grid and the object
// its save hands to PurchaseDL), written as its twin frmPurchaseMDSNew has them, on the line
// columns its own SetAddItemNew and Fill_Controls_From_GridView use.
namespace ABM_6.Forms.InvoiceP
{
    using ABM6_Account;
    using ABM6_Invoice.Defination;
    using ABM6_Item;
    using ABM6_Invoice.DataLayer;
    using Weldano;
    using ClassLibrary1;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmPurchaseBELLEVIONew : Form
    {
        public string TransactionLogString = "";
        private bool blnGridChanged = false;
        public string MasterLogString = "";
        public string SaveFlag = "New";
        public string DirectFlag = "F";
        private Purchase ObjInvoice = new Purchase();
        private PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        public frmPurchaseBELLEVIONew()
        {
            this.InitializeComponent();
        }

        public void AddColumns()
        {
            try
            {
                this.blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.AllowUserToAddRows = false;
                // The grid is rebuilt from nothing here: all rows and columns are cleared, and
                // then SetGridViewInvoice lays out the "PurchaseInvoiceNew" columns.
                // blnGridChanged stays false until that call returns, and an exception leaves it
                // false.
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref this.dataGridView1);
                this.blnGridChanged = true;
                // AllowUserToAddRows is off, so row 0 must come from SetGridViewInvoice. If there
                // are no rows, this index throws into the catch. Fillgv inserts bill lines from
                // index 1 onward, so this hidden row stays first.
                this.dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception exception)
            {
                // Every method in this form reports errors the same way: "Err ~ <form> ~
                // <method>() : <message> Source : <source>" is shown in a box and written to the
                // exception log. The method then returns normally, so the caller cannot tell that
                // the work stopped partway.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                this.cmbGroup.Items.Clear();
                List<ItemGroup> list = new List<ItemGroup>();
                list = Program.ObjItemDL.ComboItemGroup();
                this.cmbGroup.Items.Clear();
                // "--ALL--" takes index 0 with value 0, which moves every group one place down in
                // Items. That shift is why the match below reads Items[i + 1].
                this.cmbGroup.Items.Add(new AmisysItem("--ALL--", 0L));
                if (list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        this.cmbGroup.Items.Add(new AmisysItem(list[i].Name__IM_ItemName.ToString(), list[i].Id__IM_ItemId));
                        // The saved group Program.oGlobal.ItemGroupP is picked by setting the
                        // combo's Text to the matching entry. For example, if the third group in
                        // the list (i = 2) matches, Items[3] is shown.
                        if (list[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            this.cmbGroup.Text = this.cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A saved group of 0 selects "--ALL--". A nonzero group that matches nothing
                    // leaves Text as it was. If the list is empty, this block is skipped entirely,
                    // so even 0 selects nothing.
                    if (Program.oGlobal.ItemGroupP == 0L)
                    {
                        this.cmbGroup.Text = this.cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // The PrintPreview key is read from the company INI under "PurchaseInvoiceNew",
                // with "T" as the last argument to INIRead.
                string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                // Only the exact strings "T" and "F" change the box. Any other value, such as "t"
                // or "1", leaves chkPrintPreview in its current state.
                if (str == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else if (str == "F")
                {
                    this.chkPrintPreview.Checked = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> list = new List<PurchaseTransaction>();
                // Reads the saved lines of bill Id. Each line is written into the grid on the same
                // column numbers that Set_DataObject reads back, so a loaded bill can be saved
                // again unchanged.
                list = this.ObjPurchaseDL.Read_TransactionNew_BELLEVIO(Id);
                // blnGridChanged is false while rows are written and set true only after the
                // recalculation below. An exception partway through leaves it false.
                this.blnGridChanged = false;
                for (int i = 0; i < list.Count; i++)
                {
                    // Inserts one row at index i + 1, below the hidden row 0. Rows left from an
                    // earlier load are not cleared here, so calling this without AddColumns first
                    // puts the new lines above the old ones.
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    // The serial number is 1-based and equals the row index. With three lines,
                    // rows 1, 2 and 3 get serials 1, 2 and 3.
                    this.dataGridView1[0, i + 1].Value = i + 1;
                    // Every line carries the bill Id in column 1, which Set_DataObject reads back
                    // as the line's Id.
                    this.dataGridView1[1, i + 1].Value = Id;
                    this.dataGridView1[2, i + 1].Value = list[i].GroupNo;
                    this.dataGridView1[3, i + 1].Value = list[i].Desc1__IT_Desc1;
                    this.dataGridView1[4, i + 1].Value = list[i].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[5, i + 1].Value = list[i].ItemName.ToString();
                    // "I" in column 10 marks an item line. Set_DataObject copies only rows with
                    // this mark into the bill's item list.
                    this.dataGridView1[10, i + 1].Value = "I";
                    this.dataGridView1[9, i + 1].Value = list[i].MRP__IT_MRP;
                    this.dataGridView1[13, i + 1].Value = list[i].Remark1__IT_Remark1.ToString();
                    this.dataGridView1[7, i + 1].Value = list[i].Remark2__IT_Remark2.ToString();
                    this.dataGridView1[24, i + 1].Value = list[i].Remark3__IT_Remark3.ToString();
                    this.dataGridView1[8, i + 1].Value = list[i].Desc2__IT_Desc2;
                    this.dataGridView1[11, i + 1].Value = list[i].Pcs__IT_Pcs;
                    this.dataGridView1[12, i + 1].Value = list[i].ToatalRare3__IT_ToatalRare3;
                    this.dataGridView1[14, i + 1].Value = list[i].PTR__IT_PTR;
                    this.dataGridView1[15, i + 1].Value = list[i].ToatalRare1__IT_ToatalRare1;
                    this.dataGridView1[16, i + 1].Value = list[i].VatPer__IT_VatPer;
                    this.dataGridView1[17, i + 1].Value = list[i].VatAmt__IT_VatAmt;
                    this.dataGridView1[18, i + 1].Value = list[i].AddTaxPer__IT_AddTaxPer;
                    this.dataGridView1[19, i + 1].Value = list[i].AddtaxAmt__IT_AddtaxAmt;
                    this.dataGridView1[20, i + 1].Value = list[i].ToatalRare2__IT_ToatalRare2;
                    this.dataGridView1[21, i + 1].Value = list[i].DiscPer__IT_DisPer;
                    this.dataGridView1[22, i + 1].Value = list[i].DisAmt__IT_DisAmt;
                    this.dataGridView1[33, i + 1].Value = Convert.ToDouble(list[i].InvQty__IT_InvQty.ToString());
                    this.dataGridView1[0x1c, i + 1].Value = Convert.ToDouble(list[i].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[0x1d, i + 1].Value = Convert.ToDouble(list[i].Cut__IT_Cut.ToString());
                    this.dataGridView1[0x1f, i + 1].Value = list[i].RateType__IT_RateType.ToString();
                    this.dataGridView1[0x20, i + 1].Value = list[i].StockQty__IT_StockQty.ToString();
                    this.dataGridView1[0x22, i + 1].Value = list[i].Rate__IT_Rate.ToString();
                    this.dataGridView1[0x23, i + 1].Value = list[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is recalculated once, after all lines are in place and while
                // blnGridChanged is still false.
                AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                this.blnGridChanged = true;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public string Flag = "N";

        /// <summary>
        /// Allows only digits, backspace and a single decimal point. For example, with "12" in the
        /// box a '.' is accepted, but with "12.5" a second '.' is rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole Text and not the selection. So when the existing
                // dot is selected and a '.' is typed over it, the key is still blocked.
                if (t.Text.Contains<char>('.'))
                {
                    // Any other character is blocked, including '-' and control keys other than
                    // backspace, such as Ctrl+V (char 22, below '0').
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b')) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // User and year are set before the supplier check. On an early return they are
                // already written into ObjInvoice while the rest of it keeps its previous values.
                this.ObjInvoice.UserId__IM_UserId = Program.UserId;
                this.ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account account = new ABM6_Account.Account();
                // With no supplier, MasterLogString is replaced by the message and nothing else is
                // filled in. The caller can only see this through MasterLogString or the focus
                // change.
                if (this.alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.MasterLogString = "Please Select Supplier";
                    this.alstCustomer.Focus();
                    return;
                }
                else
                {
                    // MasterLogString is appended to, not reset, so it grows over repeated calls
                    // on the same form.
                    this.MasterLogString = this.MasterLogString + "Master Set_DataObject Start : ";
                    this.ObjInvoice.Suffix__IM_Suffix = this.txtSuffix.Text;
                    this.ObjInvoice.CustomerId__IM_CustId = this.alstCustomer.SelId;
                    this.MasterLogString = this.MasterLogString + "Customer Id :" + this.alstCustomer.SelId.ToString() + " ,";
                    this.MasterLogString = this.MasterLogString + "Customer Name :" + this.alstCustomer.SelText.ToString() + " ,";
                    this.ObjInvoice.Prefix__IM_Prefix = this.txtPrefix.Text;
                    // An empty or non-numeric invoice number makes int.Parse throw. The catch then
                    // reports it, and ObjInvoice is left filled only up to this point.
                    this.ObjInvoice.InvNo__IM_InvNo = int.Parse(this.txtInvNo.Text);
                    this.MasterLogString = this.MasterLogString + this.txtInvNo.Text.ToString() + " ,";
                    this.ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.txtInvoiceNo.Text;
                    this.MasterLogString = this.MasterLogString + this.txtInvoiceNo.Text.ToString() + " ,";
                    // EntryDate is set only for a new bill. For any other SaveFlag the value
                    // already in ObjInvoice is kept, while ModifiedDate is always refreshed.
                    if (this.SaveFlag == "New")
                    {
                        this.ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                    }
                    this.ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                    // The date part of the picker value is taken, so the time of day is dropped.
                    this.ObjInvoice.Date__IM_Date = this.dtpDate.Value.Date;
                    this.MasterLogString = this.MasterLogString + this.ObjInvoice.Date__IM_Date.ToString() + " ,";
                    this.ObjInvoice.CustRefNo__IM_CustRefNo = this.txtPurchaseInvNo.Text;
                    this.ObjInvoice.ChallanNo__IM_ChallanNo = this.txtChallanNo.Text;
                    this.MasterLogString = this.MasterLogString + this.txtChallanNo.Text.ToString() + " ,";
                    this.ObjInvoice.LRNo__IM_LRNo = this.txtLrNo.Text;
                    this.MasterLogString = this.MasterLogString + this.txtLrNo.Text.ToString() + " ,";
                    this.ObjInvoice.ChallanId__IM_ChallanIds = this.strChallanId;
                    this.ObjInvoice.ChallanDate__IM_ChallanDate = this.dtpChallanDate.Value.Date;
                    this.MasterLogString = this.MasterLogString + this.ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                    this.ObjInvoice.LRDate__IM_LRDate = this.dtpLrDate.Value.Date;
                    this.MasterLogString = this.MasterLogString + this.dtpLrDate.Value.ToString() + " ,";
                    // When the payment-days box is empty, PymtDays is not assigned and keeps
                    // whatever ObjInvoice already held. Non-numeric text throws into the catch.
                    if ((this.txtpymtdays.Text != null) && (this.txtpymtdays.Text.ToString() != ""))
                    {
                        this.ObjInvoice.PymtDays__IM_PymtDays = int.Parse(this.txtpymtdays.Text.ToString());
                    }
                    // The supplier account is read again by its id so that its printing address
                    // can be stored on the bill. This replaces the empty Account created above.
                    account = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(this.alstCustomer.SelId));
                    this.ObjInvoice.CustomerAdd__IM_CustAdd = account.AccDetails.PrintingAddress__AD_PrintingAddress;
                    this.MasterLogString = this.MasterLogString + this.ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                    // Only the exact text "Cash Purchase" gives "Cash". Every other text,
                    // including an empty combo, gives "Credit".
                    if (this.cmbCashCredit.Text == "Cash Purchase")
                    {
                        this.ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                    }
                    else
                    {
                        this.ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                    }
                    // These casts assume each combo has a selected AmisysItem. With no
                    // selection, SelectedItem is null and the cast throws into the catch.
                    this.ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)this.cmbtaxtype.SelectedItem).Value.ToString());
                    this.ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)this.cmbInvType.SelectedItem).Value.ToString());
                    this.ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)this.cmbsales.SelectedItem).Value.ToString());
                    this.ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)this.cmbTax1.SelectedItem).Value.ToString());
                    this.ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)this.cmbTax2.SelectedItem).Value.ToString());
                    this.ObjInvoice.BaleNo__IM_BaleNo = this.txtBaleNo.Text.ToString();
                    this.MasterLogString = this.MasterLogString + this.txtBaleNo.Text.ToString() + " ,";
                    this.ObjInvoice.AgentId__IM_AgentId = this.alstAgent.SelId;
                    this.MasterLogString = this.MasterLogString + this.alstAgent.SelId.ToString() + " ,";
                    this.ObjInvoice.TransportName__IM_Transport = this.txtTransport.Text.ToString();
                    this.MasterLogString = this.MasterLogString + this.txtTransport.Text.ToString() + " ,";
                    this.ObjInvoice.DeliveryAt__IM_DeliveryAt = this.txtDeliveryAt.Text.ToString();
                    this.MasterLogString = this.MasterLogString + this.txtDeliveryAt.Text.ToString() + " ,";
                    this.ObjInvoice.Remarks1__IM_Remarks1 = this.txtRemarks.Text;
                    this.MasterLogString = this.MasterLogString + this.txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                    // NetAmt takes ReceivedAmount as it stands at this moment, which is before
                    // SetChargesAndTotal runs below.
                    this.ObjInvoice.NetAmt__IM_NetAmt = this.ObjInvoice.ReceivedAmount;
                    this.ObjInvoice.BaleNo__IM_BaleNo = this.txtBaleNo.Text.ToString();
                    Program.oGlobal.objLog.WriteLog(this.MasterLogString);
                    // SetChargesAndTotal must run before the comparison below, which uses BillAmt
                    // as it stands after that call.
                    this.SetChargesAndTotal();
                    // Cleared is "F" while the bill amount exceeds the received amount. For
                    // example, 1000 against 400 gives "F", while 1000 against 1000 gives "T".
                    if (this.ObjInvoice.BillAmt__IM_BillAmt > this.ObjInvoice.ReceivedAmount)
                    {
                        this.ObjInvoice.Cleared__IM_Cleared = "F";
                    }
                    else
                    {
                        this.ObjInvoice.Cleared__IM_Cleared = "T";
                    }
                    // ObjInvoice is reused across saves, so its item list is emptied before the
                    // grid rows are added again. Otherwise lines would repeat. The loop walks from
                    // the end so that removals do not shift the items still to be visited.
                    int count = this.ObjInvoice.InvoiceItemDetail.Count;
                    if (count > 0)
                    {
                        for (int i = count - 1; i >= 0; i--)
                        {
                            this.ObjInvoice.InvoiceItemDetail.Remove(this.ObjInvoice.InvoiceItemDetail[i]);
                        }
                    }
                    // TransactionLogString is reset here and then accumulates. Each WriteLog below
                    // therefore writes every row added so far, not just the current one.
                    this.TransactionLogString = "frmPurchaseBELLEVIONew ~ Set_DataObject Set Transaction Data   Start. ";
                    Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                    // Every row is checked, including the hidden row 0. A null in column 10 throws
                    // into the catch and stops the save with only part of the lines added.
                    for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
                    {
                        if (this.dataGridView1[10, j].Value.ToString() == "I")
                        {
                            // SrNo and Id are parsed without a null check. A row marked "I" must
                            // therefore have both columns 0 and 1 filled.
                            PurchaseTransaction item = new PurchaseTransaction
                            {
                                SrNo__IT_SrNo = Convert.ToInt32(this.dataGridView1[0, j].Value.ToString()),
                                Id__IT_Id = Convert.ToInt64(this.dataGridView1[1, j].Value.ToString())
                            };
                            this.TransactionLogString = this.TransactionLogString + this.dataGridView1[0, j].Value.ToString() + " ,";
                            this.TransactionLogString = this.TransactionLogString + " Id : " + this.dataGridView1[1, j].Value.ToString() + " ,";
                            item.Desc1__IT_Desc1 = this.dataGridView1[3, j].Value.ToString();
                            // Column 4 holds the item id as text, as Fillgv writes it, and it is
                            // parsed back to int here.
                            item.ItemId__IT_ItemId = Convert.ToInt32(this.dataGridView1[4, j].Value.ToString());
                            this.TransactionLogString = this.TransactionLogString + " Item Id : " + this.dataGridView1[4, j].Value.ToString() + " ,";
                            item.ItemName = this.dataGridView1[5, j].Value.ToString();
                            this.TransactionLogString = this.TransactionLogString + " Item Name : " + this.dataGridView1[5, j].Value.ToString() + " ,";
                            // Numeric cells that are null or empty are skipped, so the new
                            // PurchaseTransaction keeps its default for that field. Text cells
                            // such as 3, 5, 7, 8, 13 and 24 are read without this check.
                            if ((this.dataGridView1[9, j].Value != null) && (this.dataGridView1[9, j].Value.ToString() != ""))
                            {
                                item.MRP__IT_MRP = Convert.ToDouble(this.dataGridView1[9, j].Value.ToString());
                            }
                            item.Remark1__IT_Remark1 = this.dataGridView1[13, j].Value.ToString();
                            item.Remark2__IT_Remark2 = this.dataGridView1[7, j].Value.ToString();
                            item.Remark3__IT_Remark3 = this.dataGridView1[24, j].Value.ToString();
                            item.Desc2__IT_Desc2 = this.dataGridView1[8, j].Value.ToString();
                            if ((this.dataGridView1[12, j].Value != null) && (this.dataGridView1[12, j].Value.ToString() != ""))
                            {
                                item.ToatalRare3__IT_ToatalRare3 = Convert.ToDouble(this.dataGridView1[12, j].Value.ToString());
                            }
                            if ((this.dataGridView1[14, j].Value != null) && (this.dataGridView1[14, j].Value.ToString() != ""))
                            {
                                item.PTR__IT_PTR = Convert.ToDouble(this.dataGridView1[14, j].Value.ToString());
                            }
                            if ((this.dataGridView1[15, j].Value != null) && (this.dataGridView1[15, j].Value.ToString() != ""))
                            {
                                item.ToatalRare1__IT_ToatalRare1 = Convert.ToDouble(this.dataGridView1[15, j].Value.ToString());
                            }
                            if ((this.dataGridView1[21, j].Value != null) && (this.dataGridView1[21, j].Value.ToString() != ""))
                            {
                                item.DiscPer__IT_DisPer = Convert.ToDouble(this.dataGridView1[21, j].Value.ToString());
                            }
                            if ((this.dataGridView1[22, j].Value != null) && (this.dataGridView1[22, j].Value.ToString() != ""))
                            {
                                item.DisAmt__IT_DisAmt = Convert.ToDouble(this.dataGridView1[22, j].Value.ToString());
                            }
                            if ((this.dataGridView1[20, j].Value != null) && (this.dataGridView1[20, j].Value.ToString() != ""))
                            {
                                item.ToatalRare2__IT_ToatalRare2 = Convert.ToDouble(this.dataGridView1[20, j].Value.ToString());
                            }
                            if ((this.dataGridView1[16, j].Value != null) && (this.dataGridView1[16, j].Value.ToString() != ""))
                            {
                                item.VatPer__IT_VatPer = Convert.ToDouble(this.dataGridView1[16, j].Value.ToString());
                            }
                            if ((this.dataGridView1[17, j].Value != null) && (this.dataGridView1[17, j].Value.ToString() != ""))
                            {
                                item.VatAmt__IT_VatAmt = Convert.ToDouble(this.dataGridView1[17, j].Value.ToString());
                            }
                            if ((this.dataGridView1[18, j].Value != null) && (this.dataGridView1[18, j].Value.ToString() != ""))
                            {
                                item.AddTaxPer__IT_AddTaxPer = Convert.ToDouble(this.dataGridView1[18, j].Value.ToString());
                            }
                            if ((this.dataGridView1[19, j].Value != null) && (this.dataGridView1[19, j].Value.ToString() != ""))
                            {
                                item.AddtaxAmt__IT_AddtaxAmt = Convert.ToDouble(this.dataGridView1[19, j].Value.ToString());
                            }
                            if ((this.dataGridView1[0x1c, j].Value != null) && (this.dataGridView1[0x1c, j].Value.ToString() != ""))
                            {
                                item.Pcs__IT_Pcs = Convert.ToDouble(this.dataGridView1[0x1c, j].Value.ToString());
                            }
                            this.TransactionLogString = this.TransactionLogString + " PCS : " + this.dataGridView1[0x1c, j].Value.ToString() + " ,";
                            if ((this.dataGridView1[0x1c, j].Value != null) && (this.dataGridView1[0x1c, j].Value.ToString() != ""))
                            {
                                item.InvQty__IT_InvQty = Convert.ToDouble(this.dataGridView1[0x1c, j].Value.ToString());
                            }
                            item.RateType__IT_RateType = this.dataGridView1[0x1f, j].Value.ToString();
                            if ((this.dataGridView1[0x22, j].Value != null) && (this.dataGridView1[0x22, j].Value.ToString() != ""))
                            {
                                item.Rate__IT_Rate = Convert.ToDouble(this.dataGridView1[0x22, j].Value.ToString());
                            }
                            this.TransactionLogString = this.TransactionLogString + " Rate : " + this.dataGridView1[0x22, j].Value.ToString() + " ,";
                            item.SubTotal__IT_SubTotal = Convert.ToDouble(this.dataGridView1[0x23, j].Value.ToString());
                            this.TransactionLogString = this.TransactionLogString + " SubTotal : " + this.dataGridView1[0x23, j].Value.ToString() + " ,";
                            this.ObjInvoice.InvoiceItemDetail.Add(item);
                            this.TransactionLogString = this.TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                        }
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Copied as-is into the bill's ChallanIds by Set_DataObject. It stays "" unless something
        /// sets it.
        /// </summary>
        public string strChallanId = "";
        public int IntRow = -1;
        public long GvId;
        public long ItemId;

        /// <summary>
        /// Columns of the footer rows that FillSetChargesAndTotal writes: the text in 3 and the
        /// amount in 35, where SetChargesAndTotal reads them.
        /// </summary>
        class GInvoiceItemGrid
        {
            public enum enmInvoice
            {
                /// <summary>
                /// Index 3 is also the column that holds Desc1 on item rows.
                /// </summary>
                Text = 3,
                /// <summary>
                /// Index 35 is the same column that Fillgv and Set_DataObject use as 0x23 for a
                /// line's SubTotal, so footer amounts and line subtotals share one column.
                /// </summary>
                TotalAmount = 35
            }
        }
    }
}

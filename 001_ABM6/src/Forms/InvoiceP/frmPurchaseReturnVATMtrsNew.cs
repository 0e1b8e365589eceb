/*
 * Holds a supplier document saved with suffix "PR". Item lines typed into the entry boxes are
 * written to dataGridView1 by SetAddItemNew. On save, Set_DataObject copies the header controls
 * and every grid row tagged "I" into the shared ObjInvoice, then calls SetChargesAndTotal and
 * Set_TransactionData. Fillgv reloads a saved document's lines and lists the supplier's references
 * in DataGridView2. AddColumns must run first, because its hidden row 0 is why item rows start at
 * index 1. Every method except the constructor catches its own exceptions, then shows and logs the
 * message without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Account.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
using IxveRix.DataLayer;
using ABM6_reference;
using ABM6_Reports;
using ABM6_Voucher.DataLayer;
using Weldano;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATMtrsNew : Form
    {
        private System.ComponentModel.IContainer components = null;
        private ABM6_Account.baseAccount ObjAccount = new baseAccount();
        private PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// One invoice object is reused for the life of the form. Set_DataObject overwrites its
        /// header fields and rebuilds its item list on each call, so any value it does not set
        /// keeps whatever it held before. PymtDays with an empty box is one such value.
        /// </summary>
        private Purchase ObjInvoice = new Purchase();
        private PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        private List<referenceM> ObjreferenceMLst = new List<referenceM>();
        /// <summary>
        /// Set to false while AddColumns and Fillgv rewrite dataGridView1, and set back to true
        /// once they finish.
        /// </summary>
        private bool blnGridChanged = false;
        private string UnitType = "";

        /// <summary>
        /// The value "N" makes SetAddItemNew append a new item row; any other value makes it
        /// overwrite the row at IntRow. SetAddItemNew sets it back to "N" after each successful
        /// add.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Only "New" lets Set_DataObject stamp a fresh EntryDate; any other value keeps the entry
        /// date already on ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set_DataObject builds this into a comma-separated trace of header values for the log. It
        /// is not cleared there, so repeated calls append to earlier text. When no supplier is
        /// chosen, it is replaced by the warning text instead.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item section of Set_DataObject and grown row by row, so each
        /// log write carries every row traced so far.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Copied unchanged into ChallanId__IM_ChallanIds when the object is filled.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;

        public frmPurchaseReturnVATMtrsNew()
        {
            InitializeComponent();
        }

        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account c = new ABM6_Account.Account();

                // Without a supplier nothing is copied: the method shows a warning, leaves the
                // message in MasterLogString, focuses the picker and returns normally. ObjInvoice
                // therefore keeps its earlier contents.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";
                ObjInvoice.Suffix__IM_Suffix = "PR";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number. The catch then
                // reports it, and the remaining fields are not set on this call.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking only the date part drops the time of day, so only the calendar date is
                // stored.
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

                // An empty payment-days box skips the parse, so the field keeps its previous value
                // rather than becoming zero.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                // The printing address is read from the account record on every call, so the
                // current address on the supplier's account replaces any stored earlier.
                c = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = c.AccDetails.PrintingAddress__AD_PrintingAddress;

                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Any text other than exactly "Cash Purchase", including an empty combo, is stored
                // as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // Each combo needs a selected AmisysItem whose Value parses as an int. A missing
                // selection or a non-numeric value throws and is caught below, and that ends the
                // fill at this point.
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

                // NetAmt is taken from ReceivedAmount before SetChargesAndTotal runs, so it holds
                // the amount on the object at this moment.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // A bill larger than the received amount marks the document "F", otherwise "T".
                // For example, a bill of 1000 with 600 received gives "F"; with 1000 or 1200
                // received it gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // The item list is emptied and rebuilt from the grid. Lines removed from the grid
                // therefore drop out, and filling twice does not double the lines.
                int Cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (Cnt > 0)
                {
                    for (int k = Cnt - 1; k >= 0; k--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[k]);
                    }
                }

                TransactionLogString = "frmPurchaseReturnVATMtrsNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // Only rows tagged "I" in column 10 become item lines, and any other tag is
                    // skipped. A row whose column 10 is null throws on ToString and ends the copy
                    // through the catch.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        PurchaseTransaction t = new PurchaseTransaction();
                        t.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, j].Value.ToString() + " ,";
                        // Column 1 holds whatever the row was filled with: the invoice Id for rows
                        // loaded by Fillgv, or alstCustomer.SelId for rows added by SetAddItemNew.
                        t.Id__IT_Id = Convert.ToInt64(dataGridView1[1, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, j].Value.ToString() + " ,";
                        t.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, j].Value.ToString() + " ,";

                        t.ItemName = dataGridView1[5, j].Value.ToString();

                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, j].Value.ToString() + " ,";

                        // Column 11 carries Desc1; Fillgv writes the same value to columns 6 and
                        // 11, so either one reloads it. Add fills neither 11 nor 23 (this screen
                        // has no colour or bale box): they are read as empty then.
                        t.Desc1__IT_Desc1 = Convert.ToString(dataGridView1[11, j].Value);

                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, j].Value.ToString() + " ,";

                        t.Desc2__IT_Desc2 = dataGridView1[7, j].Value.ToString();
                        t.Desc3__IT_Desc3 = Convert.ToString(dataGridView1[23, j].Value);
                        // Desc4 is copied into Remark1 as well; for rows added on this screen it
                        // comes from the item remarks box.
                        t.Desc4__IT_Desc4 = dataGridView1[24, j].Value.ToString();


                        t.Remark1__IT_Remark1 = t.Desc4__IT_Desc4.ToString();
                        t.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, j].Value.ToString() + " ,";
                        // Column 32 holds the quantity in the row's own unit: pieces when the rate
                        // type is "P", metres when it is "M".
                        t.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, j].Value.ToString());
                        // Metres are copied only when column 29 has text; otherwise Mtrs keeps the
                        // new object's default.
                        if (dataGridView1[29, j].Value != null && dataGridView1[29, j].Value.ToString() != "")
                        {
                            t.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, j].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, j].Value.ToString() + " ,";
                        // InvQty comes from column 33, which SetAddItemNew fills from the pieces
                        // box in both unit modes.
                        t.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, j].Value.ToString() + " ,";
                        t.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, j].Value.ToString() + " ,";
                        // Rate type "P" or "M" records whether the row's subtotal was worked out
                        // from pieces or metres.
                        t.RateType__IT_RateType = dataGridView1[31, j].Value.ToString();
                        // SubTotal is taken as stored in the grid and is not recomputed here.
                        t.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, j].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(t);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }

                // Called only after the item list is complete, so it sees every line copied from
                // the grid.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the item lines of saved document Id into dataGridView1. If a supplier is selected,
        /// it also fills DataGridView2 with that supplier's references, ticking those that carry
        /// detail entries. AddColumns must have run first so that the hidden row 0 exists.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> ObjList = new List<PurchaseTransaction>();
                ObjList = ObjPurchaseDL.Read_TransactionNew(Id);

                blnGridChanged = false;
                for (int i = 0; i < ObjList.Count; i++)
                {
                    // Rows go in at i + 1, below the hidden row 0. The first line therefore lands
                    // at index 1 with serial 1, the second at index 2 with serial 2, and so on.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, (i + 1)].Value = i + 1;
                    dataGridView1[1, (i + 1)].Value = Id;
                    dataGridView1[2, (i + 1)].Value = ObjList[i].GroupNo;
                    dataGridView1[3, (i + 1)].Value = ObjList[i].GrpName;
                    dataGridView1[4, (i + 1)].Value = ObjList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, (i + 1)].Value = ObjList[i].ItemName.ToString();
                    dataGridView1[10, (i + 1)].Value = "I";
                    dataGridView1[11, (i + 1)].Value = ObjList[i].Desc1__IT_Desc1;
                    dataGridView1[6, (i + 1)].Value = ObjList[i].Desc1__IT_Desc1;
                    dataGridView1[7, (i + 1)].Value = ObjList[i].Desc2__IT_Desc2;
                    dataGridView1[23, (i + 1)].Value = ObjList[i].Desc3__IT_Desc3;
                    dataGridView1[24, (i + 1)].Value = ObjList[i].Desc4__IT_Desc4;
                    dataGridView1[33, (i + 1)].Value = Convert.ToDouble(ObjList[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, (i + 1)].Value = Convert.ToDouble(ObjList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, (i + 1)].Value = Convert.ToDouble(ObjList[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, (i + 1)].Value = ObjList[i].RateType__IT_RateType.ToString();
                    // Column 32 is written twice; the second write wins, so the cell ends up
                    // holding StockQty.
                    dataGridView1[32, (i + 1)].Value = ObjList[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, (i + 1)].Value = ObjList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, (i + 1)].Value = ObjList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, (i + 1)].Value = ObjList[i].SubTotal__IT_SubTotal.ToString();

                    // Both boxes take the pieces and subtotal cells of whatever row is last in the
                    // grid. They are re-read on every pass, so only the final pass decides their
                    // text.
                    int cntr = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, cntr - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, cntr - 1].Value.ToString();
                }

                // Grid totals are recalculated once, after all rows are in, and blnGridChanged is
                // set back to true only after that.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

                int mAccId = 0;
                mAccId = alstCustomer.SelId;
                // With no supplier selected (SelId of 0 or less), DataGridView2 is left untouched.
                if (mAccId > 0)
                {
                    List<referenceM> LstReffM;
                    referenceM readReferencev;
                    int cntr;
                    LstReffM = new List<referenceM>();
                    readReferencev = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Reads the supplier's references, passing type "P", this document's Id, an
                    // empty string and "PR". Each result's ItemDetail is used below to decide
                    // whether the row starts ticked.
                    LstReffM = readReferencev.Read_Pending_references_RCPTPYMT_Edit_July_18(Convert.ToInt64(mAccId), "P", Id,"","PR");
                    cntr = LstReffM.Count;

                    Set_DataGridView();

                    // Cell [11, 1] gets this document's total as a number, or 0 when txtTotal is
                    // empty. A non-numeric total throws, and that ends the fill.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = Double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                    for (int i = 0; i < cntr; i++)
                    {
                        // Each reference is inserted just above the current last row. That row
                        // stays at the bottom, and references keep their read order above it.
                        int idx = DataGridView2.Rows.Count - 1;

                        DataGridView2.Rows.Insert(idx, 1);

                        DataGridView2[0, idx].Value = "P";
                        // A new checkbox cell replaces column 1 for this row and starts unticked.
                        DataGridViewCheckBoxCell ck = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[idx].Cells[1] = ck;
                        DataGridView2[1, idx].Value = false;
                        DataGridView2[2, idx].Value = LstReffM[i].Id__R_Id;
                        DataGridView2[3, idx].Value = LstReffM[i].Type__R_Type;
                        DataGridView2[4, idx].Value = LstReffM[i].No__R_No;
                        DataGridView2[5, idx].Value = "";
                        DataGridView2[6, idx].Value = LstReffM[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, idx].Value = "";
                        DataGridView2[8, idx].Value = LstReffM[i].Amount__R_Amt;
                        DataGridView2[9, idx].Value = LstReffM[i].TotalAmountRcvd;
                        DataGridView2[10, idx].Value = LstReffM[i].AmountPending;
                        DataGridView2.Rows[idx].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;

                        // A reference with detail entries is ticked, and column 11 gets the detail
                        // amount. With several entries each write replaces the previous one, so
                        // amounts of 200 then 300 leave 300. A reference with no entries stays
                        // unticked, with column 11 not set.
                        for (int k = 0; k < LstReffM[i].ItemDetail.Count; k++)
                        {
                            DataGridView2[11, idx].Value = LstReffM[i].ItemDetail[k].Amt__R_Amt;
                            DataGridView2[1, idx].Value = true;
                        }
                    }

                }


            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Filters key presses for a numeric box. Digits and backspace (char 8) always pass; a
        /// decimal point passes only while the text has none. With "12" typed a "." is accepted,
        /// but with "12.5" it is rejected, even if the existing point is selected for replacement.
        /// Minus signs, letters and other control characters, such as the one Ctrl+V sends, are
        /// blocked by setting Handled.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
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
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sets the print preview box from section "PurchaseInvoiceNew", key "PrintPreview" of the
        /// company INI file, with "T" passed as the last argument. Only exactly "T" or "F" changes
        /// the checkbox; any other stored text leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                String ReadPrintPreviewCheckBox;

                ReadPrintPreviewCheckBox = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");

                if (ReadPrintPreviewCheckBox == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (ReadPrintPreviewCheckBox == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbGroup with an "--ALL--" entry of value 0, followed by each item group in read
        /// order. It then selects the group whose Id equals Program.oGlobal.ItemGroupP.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> ObjList = new List<ItemGroup>();
                ObjList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjList[i].Name__IM_ItemName.ToString(), ObjList[i].Id__IM_ItemId));

                        // Because "--ALL--" occupies index 0, the group read at position i sits at
                        // index i + 1. A match on the third group (i = 2) therefore selects
                        // Items[3].
                        if (ObjList[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A value of 0 selects "--ALL--". A nonzero value that matches no group leaves
                    // the text unchanged, and when no groups are read neither branch runs.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "Sub Procedures"

        /// <summary>
        /// Rebuilds dataGridView1 from the "PurchaseInvoiceNew" layout through AmiGridView, then
        /// hides row 0. Item rows are therefore numbered and inserted from index 1. The layout must
        /// leave at least one row; otherwise Rows[0] throws and the catch reports it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With AllowUserToAddRows off there is no blank new-row at the bottom. Rows.Count
                // then counts only real rows, which the index arithmetic in Fillgv and
                // SetAddItemNew relies on.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);

                blnGridChanged = true;

                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgres = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgres == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Validates the item entry boxes and writes them into dataGridView1. It either appends a
        /// row after the last item row (Flag "N") or overwrites the row at IntRow, then clears the
        /// boxes for the next entry.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                // Empty boxes are set to "0" in the text boxes themselves so the conversions below
                // have text to parse. Non-numeric text still throws and is caught.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                // The unit combo decides which quantity must be positive: pieces for "PCS", metres
                // for anything else. The same unit is used later for the subtotal.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Enter Pcs  ", " ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtPcs.Focus();
                        return;
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Enter Mtrs  ", " ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtCut.Focus();
                        return;
                    }
                }
             
                // A zero or negative rate is kept only after the user confirms; answering No
                // returns with nothing written.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dlgres = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgres == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int idx;
                idx = 1;
                string b1 = "";
                int cnt = dataGridView1.Rows.Count;
                // Scans every item row except IntRow, the row being edited, for the same item id
                // in column 4. With IntRow at -1 after a clear, every row is checked.
                for (int i = 0; i < cnt; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (i != IntRow)
                        {
                            if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                            {
                                b1 = "T";
                            }
                        }
                    }
                }

               
                if (b1.ToString() == "T")
                {
                    DialogResult dlgres = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgres == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }

                }

                // For a new line, the insert index is one past the count of item rows. With items
                // in rows 1 and 2, idx becomes 3 and the line is inserted there, pushing any later
                // rows down.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            idx = idx + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(idx, 1);

                }
                else
                {
                    // In edit mode the row at IntRow is overwritten in place and keeps its
                    // position.
                    idx = IntRow;
                }

                // The serial in column 0 equals the row index, since row 0 is hidden.
                dataGridView1[0, idx].Value = idx;
                dataGridView1[1, idx].Value = alstCustomer.SelId;
                dataGridView1[2, idx].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, idx].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, idx].Value = alstItem.SelId;
                dataGridView1[5, idx].Value = alstItem.SelText;
                // Columns 6 and 7 take the design picker's id and text.
                dataGridView1[6, idx].Value = alstDesign.SelId;
                dataGridView1[7, idx].Value = alstDesign.SelText;
                dataGridView1[10, idx].Value = "I";
                dataGridView1[24, idx].Value = txtItemRemarks.Text.ToString();
                dataGridView1[28, idx].Value = txtPcs.Text.ToString();
                dataGridView1[29, idx].Value = txtCut.Text.ToString();

                // Column 31 records the unit as "P" or "M", and column 32 then holds the quantity
                // in that unit.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, idx].Value = "P";
                }
                else
                {
                    dataGridView1[31, idx].Value = "M";
                }
 
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[32, idx].Value = txtPcs.Text.ToString();
                }
                else
                {
                    dataGridView1[32, idx].Value = txtCut.Text.ToString();
                }

                // Column 33 takes the pieces box in both modes.
                dataGridView1[33, idx].Value = txtPcs.Text.ToString();
                dataGridView1[34, idx].Value = double.Parse(txtRate.Text.ToString());
                double Qty = 0;

                // The subtotal is quantity times rate in the chosen unit. For example, 10 pieces
                // at 80 gives 800, and 12.5 metres at 40 gives 500.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Qty = Convert.ToDouble(txtPcs.Text);
                    double rt = Convert.ToDouble(txtRate.Text);
                    double st = Qty * rt;
                    dataGridView1[35, idx].Value = st.ToString();
                }
                else
                {
                    if (txtCut.Text.ToString() != null && txtCut.Text.ToString() != "")
                    {
                        Qty = Convert.ToDouble(txtCut.Text);
                    }
                    double rt = Convert.ToDouble(txtRate.Text);
                    double st = Qty * rt;
                    dataGridView1[35, idx].Value = st.ToString();
                }
  
                // Moving the current cell to the last row and then to idx leaves the selection on
                // the row just written.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, idx];


                // txtP and txtTotal take the pieces and subtotal cells of the grid's last row,
                // which need not be the row just written.
                int cntr = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, cntr - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, cntr - 1].Value.ToString();

                // Returning to add mode and clearing the boxes, which sets IntRow to -1, makes the
                // next call append a new row.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Empties the item entry boxes and refills the unit combo with "PCS" and "MTRS", selecting
        /// "MTRS". It moves focus to the group combo and sets IntRow to -1 so no row counts as
        /// being edited. Flag is left as it is.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtPcs.Text = "";
                alstItem.Clear();
                txtCut.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();

                IntRow = -1;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

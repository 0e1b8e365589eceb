/*
 * Gathers a jobwork purchase return from the screen into a Purchase object and loads a saved one
 * back onto the screen. Set_DataObject copies the header controls, then the charges and totals,
 * then the item rows of dataGridView1 marked "I". It then calls Set_TransactionData, which turns
 * each pending bill row of DataGridView2 with a positive amount into a "JR" reference kept in
 * ObjreferenceMLst; the RefId recorded there goes onto the invoice last. Fillgv works the other
 * way: it reads the lines already held in ObjInvoice into the grid that AddColumns built, then
 * rebuilds DataGridView2 with the worker's pending bills. The combo, grid-layout and print-preview
 * fill methods set up the controls that these two paths read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_reference;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// The members of the jobwork return screen that its pieces use and none of them holds: its
    /// state, the bill copied into the Purchase definition for PurchaseDL.Save_JobworkReturn, the
    /// matched pending bills, the saved return read back into the grid (Read_TransactionNew), the
    /// combos and the grid layout, written as the sibling purchase return screen
    /// (frmPurchaseReturnNew) does them, with the worker (alstWorker) in place of the supplier and
    /// the company's jobwork return account (JobworkReturnedAcc).
    /// </summary>
    public partial class frmJobworkPurchaseReturnNew : Form
    {
        /// <summary>
        /// Holds the text of the last error built by a catch block; that text is shown to the user
        /// and then written to the exception log.
        /// </summary>
        private string LogMessage;
        public string Flag = "N";
        /// <summary>
        /// While this is "New", Set_DataObject stamps the entry date; any other value keeps the
        /// entry date already on ObjInvoice and refreshes only the modified date.
        /// </summary>
        public string SaveFlag = "New";
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Rebuilt from scratch by Set_TransactionData on each call, with one referenceM for each
        /// matched bill, each carrying a single referenceT line.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        /// <summary>
        /// Shared by saving and loading: Set_DataObject writes into it and Fillgv reads its lines,
        /// so its contents carry over from one save to the next.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// False while the code itself lays out or fills dataGridView1, and set back to true once
        /// that is done.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Id of the last pending bill matched with an amount above zero in Set_TransactionData.
        /// Set_DataObject copies it onto the invoice; when no bill is matched it keeps its earlier
        /// value, which is 0 on a new form.
        /// </summary>
        public long RefId = 0;

        public frmJobworkPurchaseReturnNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the header controls, the item grid and the matched bills into ObjInvoice. A
        /// worker must be selected first, or the method warns and returns before anything is
        /// copied.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // User and year are written before the worker check, so they stay on ObjInvoice
                // even when the method returns early.
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                if (alstWorker.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstWorker.Focus();
                    return;
                }
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric number; the catch below then shows
                // and logs the error, and nothing after this line is copied.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The address is taken from the worker's account record rather than typed on the
                // screen.
                ABM6_Account.Account ObjA = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstWorker.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjA.AccDetails.PrintingAddress__AD_PrintingAddress;
                // Only the exact text "Cash Purchase" gives "Cash"; any other text, empty
                // included, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The account comes from the item selected in cmbsales, which fill_comboSales
                // fills; when nothing is selected, reading Value throws and the catch reports it.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                // Charges and totals are set from the grid before the item lines are copied.
                this.SetChargesAndTotal();
                // The lines are rebuilt from the grid on every save, so a repeated save does not
                // duplicate them.
                ObjInvoice.InvoiceItemDetail.Clear();
                // Every grid row is scanned. Only rows with "I" in column 10 become item lines;
                // any other row is skipped.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction trans = new PurchaseTransaction();
                        // SrNo, Id, ItemId, name, rate type and subtotal are read without a null
                        // check, so an item row missing one of them throws and ends the copy in
                        // the catch.
                        trans.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        trans.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        trans.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        trans.ItemName = dataGridView1[5, i].Value.ToString();
                        // These optional columns are copied only when they are not blank;
                        // otherwise the transaction keeps its default value.
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            trans.Remark1__IT_Remark1 = dataGridView1[21, i].Value.ToString();
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            trans.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            trans.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            trans.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                        {
                            trans.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        }
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            trans.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        trans.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        trans.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        ObjInvoice.InvoiceItemDetail.Add(trans);
                    }
                }
                // References are built after the lines. RefId is copied only afterwards because
                // Set_TransactionData updates it.
                this.Set_TransactionData();
                ObjInvoice.RefId__IM_RefId = RefId;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one reference for each pending bill row of DataGridView2 (rows 3 up to the last)
        /// whose amount in column 11 is above zero; PurchaseDL stores them as the return's "JR"
        /// references.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // Cleared first, so a repeated save sends each matched bill only once.
                ObjreferenceMLst.Clear();
                int Rows = DataGridView2.Rows.Count;
                // The first three rows and the last row are left out, and Fillgv inserts bill rows
                // just before the last row. With 7 rows, i runs 3, 4, 5.
                for (int i = 3; i < Rows - 1; i++)
                {
                    // Only rows marked "P" are taken, which is how Fillgv marks each pending bill
                    // row.
                    if (DataGridView2[0, i].Value != null && DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double Amount = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            Amount = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        // A bill with a blank or zero amount produces no reference. The tick in
                        // column 1 is not read here.
                        if (Amount > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "JR";
                            // Column 2 holds the bill's reference Id, which Fillgv fills from
                            // Id__R_Id.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            // Overwritten on each match, so after the loop it holds the last
                            // matched bill's Id.
                            this.RefId = ObjreferenceM.RefId__R_RefId;
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId counts by grid position, with row 3 giving 1. Rows skipped
                            // above therefore leave gaps in the numbering.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstWorker.SelId;
                            ObjreferenceM.Amount__R_Amt = Amount;
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "JR";
                            // The bill counts as cleared when its amount in column 8 equals what
                            // was already received (column 9) plus this amount. For example, a
                            // 1000 bill with 600 received: 400 now gives 1000 and "T", while 300
                            // gives 900 and "F". The comparison is an exact double equality.
                            double TotalAmtRec = Amount;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                TotalAmtRec += Convert.ToDouble(DataGridView2[9, i].Value.ToString());
                            }
                            // A null bill amount in column 8 also leads to "F".
                            if (DataGridView2[8, i].Value != null && Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == TotalAmtRec)
                            {
                                ObjreferenceM.Clear__R_Clear = "T";
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceT.Type__R_Type = "JR";
                            ObjreferenceT.RefId__R_RefId = ObjreferenceM.RefId__R_RefId;
                            ObjreferenceT.RefType__R_RefType = ObjreferenceM.RefType__R_RefType;
                            ObjreferenceT.SrNo__R_SrNo = 1;
                            // The single reference line is posted to the company cash account held
                            // in the program globals.
                            ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                            ObjreferenceT.Flag__R_Flag = "JR";
                            ObjreferenceT.Amt__R_Amt = Amount;
                            ObjreferenceT.Sign__R_Sign = "D";
                            ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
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
        /// Puts the lines of return Id (read with it by Read_JobworkReturn, with each item's group)
        /// below the hidden template row, recalculates the grid, then lists the worker's pending
        /// bills with the amounts this return already matched.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                // The lines are taken from ObjInvoice, so it must already hold return Id's lines
                // before this call.
                List<PurchaseTransaction> rptList = ObjInvoice.InvoiceItemDetail;
                blnGridChanged = false;
                for (int i = 0; i < rptList.Count; i++)
                {
                    ABM6_Item.Item ObjItem = Program.ObjItemDL.ReadItem(rptList[i].ItemId__IT_ItemId);
                    // Inserting at i + 1 keeps the hidden template row at index 0, so the first
                    // line lands in row 1 and is numbered 1 in column 0.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Every line gets the return Id in column 1, the column Set_DataObject reads
                    // back as the line Id.
                    dataGridView1[1, i + 1].Value = Id;
                    // The group number and group name come from the current item record, not from
                    // the saved line.
                    dataGridView1[2, i + 1].Value = ObjItem.GroupNo__IM_GrpNo;
                    dataGridView1[3, i + 1].Value = Program.ObjItemDL.ReadGrpItem(ObjItem.GroupNo__IM_GrpNo).Name__IM_ItemName;
                    dataGridView1[4, i + 1].Value = rptList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = rptList[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[21, i + 1].Value = rptList[i].Remark1__IT_Remark1;
                    dataGridView1[28, i + 1].Value = rptList[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[29, i + 1].Value = rptList[i].Mtrs__IT_Mtrs.ToString();
                    dataGridView1[31, i + 1].Value = rptList[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = rptList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = rptList[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[34, i + 1].Value = rptList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = rptList[i].SubTotal__IT_SubTotal.ToString();
                }
                // Totals are recomputed over the filled grid before the flag is set back to true.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
                int CustId = alstWorker.SelId;
                // When no worker is selected, the bill grid is not rebuilt.
                if (CustId > 0)
                {
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    List<referenceM> ObjPending = ObjreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18(CustId, "P", Id, "", "JR");
                    // The bill grid is laid out anew before its rows are added. Row 1, column 11
                    // then takes the return total, or 0 when txtTotal is empty; double.Parse
                    // throws on non-numeric text.
                    Set_DataGridView();
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                    for (int j = 0; j < ObjPending.Count; j++)
                    {
                        // Each bill is inserted before the last row, so bills keep their read
                        // order and the last row stays last, which matches the range
                        // Set_TransactionData scans.
                        int RowIndex = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(RowIndex, 1);
                        DataGridView2[0, RowIndex].Value = "P";
                        // Column 1 of each bill row is replaced with a check box cell, which
                        // starts unticked.
                        DataGridViewCheckBoxCell CELL = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[RowIndex].Cells[1] = CELL;
                        DataGridView2[1, RowIndex].Value = false;
                        DataGridView2[2, RowIndex].Value = ObjPending[j].Id__R_Id;
                        DataGridView2[3, RowIndex].Value = ObjPending[j].Type__R_Type;
                        DataGridView2[4, RowIndex].Value = ObjPending[j].No__R_No;
                        DataGridView2[5, RowIndex].Value = "";
                        DataGridView2[6, RowIndex].Value = ObjPending[j].Date__R_Date.ToShortDateString();
                        DataGridView2[7, RowIndex].Value = "";
                        DataGridView2[8, RowIndex].Value = ObjPending[j].Amount__R_Amt;
                        DataGridView2[9, RowIndex].Value = ObjPending[j].TotalAmountRcvd;
                        DataGridView2[10, RowIndex].Value = ObjPending[j].AmountPending;
                        DataGridView2.Rows[RowIndex].DefaultCellStyle.BackColor = Color.Pink;
                        // A bill with matched detail is ticked and shows the matched amount. With
                        // several details, the last amount stays, because each pass overwrites
                        // column 11. A bill with no detail stays unticked and its column 11 stays
                        // empty.
                        for (int k = 0; k < ObjPending[j].ItemDetail.Count; k++)
                        {
                            DataGridView2[11, RowIndex].Value = ObjPending[j].ItemDetail[k].Amt__R_Amt;
                            DataGridView2[1, RowIndex].Value = true;
                        }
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
        /// Lets only digits, backspace and a single decimal point through.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The whole text is checked for a point, not the part before the caret. So "12"
                // still accepts '.', while "12.5" blocks any further point; setting Handled to
                // true drops the key.
                if (t.Text.Contains('.'))
                {
                    e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8;
                }
                else
                {
                    e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.';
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
        /// Sets the print preview box from the company INI file, section "PurchaseInvoiceNew", key
        /// "PrintPreview", which defaults to "T" when missing; any value other than "T" or "F"
        /// leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strSPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (strSPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strSPrintPreview == "F")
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
        /// Fills cmbsales with the company's jobwork return account and selects it; its selection
        /// sets the prefix and the next number (cmbsales_SelectedIndexChanged).
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                // The configured account id, as a string, is passed to ReadAccountAll and also
                // compared with each returned Id.
                string SLst = Program.oGlobal.JobworkReturnedAcc.ToString();
                List<ABM6_Account.Account> obj = Program.ObjAccountDL.ReadAccountAll(SLst);
                for (int i = 0; i < obj.Count; i++)
                {
                    // Only accounts with a positive Id equal to the configured one are added, so
                    // any other account the read returns is dropped.
                    if (obj[i].Id__AM_AccId > 0 && obj[i].Id__AM_AccId.ToString() == SLst)
                    {
                        cmbsales.Items.Add(new AmisysItem(obj[i].Name__AM_AccName.ToString(), obj[i].Id__AM_AccId));
                    }
                }
                // Selecting index 0 triggers the selection handler. When the list is empty, only a
                // warning is shown and nothing is selected, so Set_DataObject later fails when it
                // reads cmbsales.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.SelectedIndex = 0;
                }
                else
                {
                    MessageBox.Show("Set Variable - Jobwork Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
        /// Lists item groups below a "---All---" entry with id 0 and selects the configured group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> ObjItemList = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Add(new AmisysItem("---All---", 0));
                // "---All---" is shown first, so it stays the selection when no group matches the
                // configured one.
                cmbGroup.Text = cmbGroup.Items[0].ToString();
                for (int i = 0; i < ObjItemList.Count; i++)
                {
                    cmbGroup.Items.Add(new AmisysItem(ObjItemList[i].Name__IM_ItemName.ToString(), ObjItemList[i].Id__IM_ItemId));
                    if (ObjItemList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                    {
                        // The index is i + 1 because "---All---" takes index 0; if several groups
                        // match, the last one wins.
                        cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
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
        /// Rebuilds the item grid from AMI.ini's "PurchaseInvoiceNew" layout (the item rows, then
        /// the charges, taxes, round-off and bill amount rows SetChargesAndTotal reads from the
        /// end) and hides the template row at index 0.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Kept false while the rows and columns are cleared and rebuilt from the layout.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With this off, the grid gets no blank new-row line at its end, so only code adds
                // rows.
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 is hidden, and Fillgv inserts the loaded lines below it. If the layout
                // produced no rows, Rows[0] throws and the catch reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

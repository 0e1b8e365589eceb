/*
 * Loads a saved purchase-return document into this form and builds reference records from its
 * second grid. Fill_ControlsWithData reads the header into the text boxes, pickers and combos. It
 * then calls Fillgv, which puts the item lines into dataGridView1 and the account's pending
 * references into DataGridView2, and then FillSetChargesAndTotal runs. Set_TransactionData works
 * the other way: it turns DataGridView2 rows marked "P" into referenceM objects in
 * ObjreferenceMLst, and Set_reference_transactionData gives each one child referenceT entries.
 * Clear_Controls resets the form and refills the account and group combos. Each method except
 * Focus_Function catches its own exceptions, shows them and writes them to the exception log, so
 * callers carry on after a failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ABM6_Account;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_reference;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVNTNew : Form
    {
        #region Set Tranaction Data
        /// <summary>
        /// Method for to Set Trans data in invoice.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // The shared list is emptied first, so each call rebuilds it from the grid instead
                // of adding to the records of an earlier call.
                ObjreferenceMLst.Clear();
                // Rows 0 to 2 and the last row are never read as references; the scan starts at
                // row 3 and stops one row before the end.
                for (int i = 3; i < DataGridView2.Rows.Count - 1; i++)
                 {
                     // Only rows tagged "P" are turned into references; Fillgv writes this tag on
                     // each pending-reference row it inserts.
                     if (DataGridView2[0, i].Value.ToString() == "P")
                     {
                         double amt = 0.0;
                         // An empty or null column 11 leaves amt at 0, so the row is skipped. A
                         // non-numeric value throws, and the catch below stops the loop with
                         // ObjreferenceMLst only partly filled.
                         if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                         {
                             amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                         }
                         if (amt > 0)
                         {
                             referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                             referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                             ObjreferenceM.Type__R_Type = "PR";
                             // Column 2 holds the Id of the pending reference as Fillgv wrote it,
                             // so the new record points back to that reference.
                             ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                             ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                             ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                             // The record number is counted from the first scanned row: row 3
                             // gives 1, row 4 gives 2, and so on, with gaps where rows are
                             // skipped.
                             ObjreferenceM.RecId__R_RecId = i - 2;
                             ObjreferenceM.UserId__R_UserId = Program.UserId;
                             ObjreferenceM.Year__R_Year = Program.CurrentYear;
                             ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                             // The reference number is this document's invoice number, not the
                             // number of the reference being settled, which is stored in InvoiceNo
                             // from column 4.
                             ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                             // Taking the Date part drops the time of day.
                             ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                             ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                             // The amount is read from column 19, not from column 11 that gated
                             // the row. Column 19 must hold a number here, or the conversion
                             // throws and the catch ends the whole loop.
                             ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                             // The word form is built from the amount just stored, so it always
                             // matches column 19.
                             ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                             ObjreferenceM.Sign__R_Sign = 'D';
                             ObjreferenceM.Flag__R_Flag = "PR";

                             // TotalAmount stays 0 unless columns 9 and 19 both hold text; column
                             // 9 is the amount already received that Fillgv copied in.
                             double TotalAmount = 0.0;

                             if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                             {
                                 if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                 {
                                     // Example: received 600 in column 9 plus 400 in column 19
                                     // gives a total of 1000.
                                     TotalAmount = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                 }
                             }

                             if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)
                             {
                                 // The reference is marked cleared ("T") only when its original
                                 // amount in column 8 equals received plus this amount. With 1000
                                 // against 600 + 400 it is "T". With 600 + 300 it is "F".
                                 if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == TotalAmount)
                                 {
                                     ObjreferenceM.Clear__R_Clear = "T";
                                 }
                                 else
                                 {
                                     ObjreferenceM.Clear__R_Clear = "F";
                                 }
                             }
                             else
                             {
                                 ObjreferenceM.Clear__R_Clear = "F";
                             }


                             // Child entries are added before the master goes into the list, so
                             // each listed record already carries its ItemDetail.
                             Set_reference_transactionData(ref ObjreferenceM, i);

                             ObjreferenceMLst.Add(ObjreferenceM);                             
                         }
                     }
                 }
            }
            catch (Exception ex)
            {
                // The log text joins the form name, the current method name, the exception message
                // and its source. It is shown to the user and then written to the exception log;
                // the other handlers in this file build the same text.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Method for to Set reference Trans data in reference.
        /// </summary>
        /// <param name="ObjreferenceM"></param>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM,int i )
        {
            try
            {
                // Columns 11 to 18 of row i are eight amount slots. Each one that is not empty,
                // null or exactly "0" becomes one child entry.
                for (int r = 11; r <= 18; r++)
                {
                    // The zero test is a plain text match. A cell holding "0.00" is not equal to
                    // "0", so it still produces an entry with amount 0.
                    if (DataGridView2[r, i].Value != null && DataGridView2[r, i].Value.ToString() != "0" && DataGridView2[r, i].Value.ToString() != "")
                    {
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                        ObjreferenceT.Type__R_Type = "PR";
                        // Each child repeats the parent's reference Id and type from columns 2 and
                        // 3 of the same row.
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        // The serial number comes from the column position: column 11 gives 1 and
                        // column 18 gives 8. Skipped columns leave gaps, for example 1 and 3.
                        ObjreferenceT.SrNo__R_SrNo = (r - 10);
                        // Every child is posted to the global cash account. Its value must parse
                        // as an int, or the catch ends the loop after the entries already added.
                        ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "PR";

                        if (DataGridView2[r, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[r, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceT.Amt__R_Amt = 0.0;
                        }

                       

                        ObjreferenceT.Sign__R_Sign = "D";

                        // Entries are added to the ItemDetail of the master passed in, in column
                        // order.
                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);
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
        #endregion Set_TransactionData

        #region Input Validation

        /// <summary>
        /// Method to fill Input data in Grid view.
        /// </summary>   
        public void Fillgv(long Id)
        {
            try
            {
                int l = 0;
                List<PurchaseTransaction> ObjPurchaseTransactionList = new List<PurchaseTransaction>();
                // Reads the stored item lines for document Id. An empty list adds no rows but
                // still runs the recalculation below.
                ObjPurchaseTransactionList = ObjPurchaseDL.Read_TransactionNew(Id);
                // The flag is off while rows are inserted and only set back on after
                // InvoiceGridCalculate has run.
                blnGridChanged = false;

                for (l = 0; l < ObjPurchaseTransactionList.Count; l++)
                {
                    // Rows go in at l + 1 because AddColumns hides row 0, so the first item lands
                    // at index 1 and its serial in column 0 is 1.
                    dataGridView1.Rows.Insert(l + 1, 1);
                    dataGridView1[0, l + 1].Value = l + 1;
                    dataGridView1[1, l + 1].Value = ObjPurchaseTransactionList[l].OrderId__IT_OrderId;
                    dataGridView1[2, l + 1].Value = ObjPurchaseTransactionList[l].GroupNo;
                    dataGridView1[3, l + 1].Value = ObjPurchaseTransactionList[l].GrpName;
                    dataGridView1[4, l + 1].Value = ObjPurchaseTransactionList[l].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, l + 1].Value = ObjPurchaseTransactionList[l].ItemName.ToString();
                    dataGridView1[10, l + 1].Value = "I";
                    // The serial number is written to both column 6 and column 8.
                    dataGridView1[6, l + 1].Value = ObjPurchaseTransactionList[l].SrNo__IT_SrNo.ToString();
                    dataGridView1[8, l + 1].Value = ObjPurchaseTransactionList[l].SrNo__IT_SrNo.ToString();
                    dataGridView1[9, l + 1].Value = ObjPurchaseTransactionList[l].RefId__IT_refId.ToString();
                    dataGridView1[24, l + 1].Value = ObjPurchaseTransactionList[l].Remark3__IT_Remark3;
                    dataGridView1[23, l + 1].Value = ObjPurchaseTransactionList[l].Remark1__IT_Remark1;
                    dataGridView1[26, l + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[l].InvQty__IT_InvQty.ToString());
                    dataGridView1[27, l + 1].Value = ObjPurchaseTransactionList[l].FreeQty__IT_FreeQty;
                    dataGridView1[28, l + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[l].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, l + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[l].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[30, l + 1].Value = Convert.ToDouble(ObjPurchaseTransactionList[l].Flag__IT_Flag.ToString());
                    dataGridView1[31, l + 1].Value = ObjPurchaseTransactionList[l].RateType__IT_RateType.ToString();
                    dataGridView1[32, l + 1].Value = ObjPurchaseTransactionList[l].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, l + 1].Value = ObjPurchaseTransactionList[l].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, l + 1].Value = ObjPurchaseTransactionList[l].Rate__IT_Rate.ToString();
                    dataGridView1[35, l + 1].Value = ObjPurchaseTransactionList[l].SubTotal__IT_SubTotal.ToString();
                }

                // Recomputes the item grid with the "F" option before the flag is turned back on.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
                int CustId;
                CustId = alstCustomer.SelId;
                // Pending references are loaded only when an account is selected.
                // Fill_ControlsWithData sets alstCustomer.SelId before calling this method, so in
                // that path the stored customer is used.
                if (CustId > 0)
                {
                List<referenceM> ObjPendingreferenceMLst = new List<referenceM>();
                referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                // The pending list is read for this account, with "P", the document Id and "PR" as
                // arguments.
                ObjPendingreferenceMLst = ObjreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18(CustId, "P", Id, "", "PR");

                    int n = ObjPendingreferenceMLst.Count;

                    // Set_DataGridView runs before any writes to DataGridView2, and the row 1
                    // total written next relies on the layout it leaves.
                    Set_DataGridView();

                    // Row 1, column 11 gets the total from txtTotal. double.Parse throws on
                    // non-numeric text. When called from Fill_ControlsWithData, txtTotal is still
                    // the value from before the load, because the stored bill amount is written
                    // only after this method returns.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                for (l = 0; l < n; l++)
                {
                    // Each pending row is inserted just above the current last row, so the rows
                    // keep the list order and the last row stays at the bottom.
                    int rowIndex = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(rowIndex, 1);
                    DataGridView2[0, rowIndex].Value = "P";
                    var checkBoxCell = new DataGridViewCheckBoxCell();
                    // Column 1 is turned into a check box cell for this row and starts unticked.
                    DataGridView2.Rows[rowIndex].Cells[1] = checkBoxCell;
                    DataGridView2[1, rowIndex].Value = false;
                    DataGridView2[2, rowIndex].Value = ObjPendingreferenceMLst[l].Id__R_Id;
                    DataGridView2[3, rowIndex].Value = ObjPendingreferenceMLst[l].Type__R_Type;
                    DataGridView2[4, rowIndex].Value = ObjPendingreferenceMLst[l].No__R_No;
                    DataGridView2[5, rowIndex].Value = "";
                    DataGridView2[6, rowIndex].Value = ObjPendingreferenceMLst[l].Date__R_Date.ToShortDateString();
                    DataGridView2[7, rowIndex].Value = "";
                    // Columns 8, 9 and 10 hold the original, received and pending amounts.
                    // Set_TransactionData later uses columns 8 and 9 to decide the cleared flag.
                    DataGridView2[8, rowIndex].Value = ObjPendingreferenceMLst[l].Amount__R_Amt;
                    DataGridView2[9, rowIndex].Value = ObjPendingreferenceMLst[l].TotalAmountRcvd;
                    DataGridView2[10, rowIndex].Value = ObjPendingreferenceMLst[l].AmountPending;
                    // Pending rows are shown in pink to set them apart from the fixed rows above.
                    DataGridView2.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Pink;
                    // Each detail overwrites column 11, so only the last one's amount stays. With
                    // details of 200 then 300, the cell shows 300. Any detail at all ticks the
                    // row's check box.
                    for (int j = 0; j < ObjPendingreferenceMLst[l].ItemDetail.Count; j++)
                    {
                        DataGridView2[11, rowIndex].Value = ObjPendingreferenceMLst[l].ItemDetail[j].Amt__R_Amt;
                        DataGridView2[1, rowIndex].Value = true;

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
        /// Keeps a text box to digits, backspace and at most one decimal point. Once the text holds
        /// a '.', another '.' is rejected. For example, after "12." only digits and backspace get
        /// through. Minus signs and letters are always rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Input Validation

        #region General functions
        /// <summary>
        /// To Fill Print Preview Check box Value
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key from the "PurchaseInvoiceNew" section of the company
                // INI file, taking "T" when the key is absent.
                string PrntPrev = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");

                // Values other than "T" and "F" leave the check box as it was.
                if (PrntPrev == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrntPrev == "F")
                {
                    chkPrintPreview.Checked = false;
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
        /// Fills cmbsales with the account configured as the global purchase-return account. The
        /// account list is read with that Id, and only entries whose positive Id equals it are
        /// added.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                String k = "0";
                k = Program.oGlobal.PurchaseReturnedAcc.ToString();
                List<ABM6_Account.Account> ObjAccountList = new List<ABM6_Account.Account>();
                ObjAccountList = Program.ObjAccountDL.ReadAccountAll(k);

                if (ObjAccountList.Count > 0)
                {
                    for (int ik = 0; ik < ObjAccountList.Count; ik++)
                    {
                        if (ObjAccountList[ik].Id__AM_AccId > 0)
                        {
                            if (ObjAccountList[ik].Id__AM_AccId.ToString() == k)
                            {
                            cmbsales.Items.Add(new AmisysItem(ObjAccountList[ik].Name__AM_AccName.ToString(), ObjAccountList[ik].Id__AM_AccId));
                        }
                    }
                   }
                }

                // The first entry becomes the selection. If nothing matched, the user is warned to
                // set the variable and the combo stays empty, which leaves Fill_ControlsWithData
                // nothing to match later.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    MessageBox.Show("Set Variable - Purchase Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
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
        /// Method to Fill combo box item name value
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjitemGroupList = new List<ABM6_Item.ItemGroup>();
                cmbGroup.Items.Clear();
                ObjitemGroupList = Program.ObjItemDL.ComboItemGroup();
                // "---All---" with value 0 takes index 0, so the group at list index i sits at
                // combo index i + 1; the line inside the loop relies on this.
                cmbGroup.Items.Add(new AmisysItem("---All---", 0));
                if (ObjitemGroupList.Count > 0)
                {
                    for (int i = 0; i < ObjitemGroupList.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjitemGroupList[i].Name__IM_ItemName.ToString(), ObjitemGroupList[i].Id__IM_ItemId));
                        if (ObjitemGroupList[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // After the loop the text is set to the first entry, so the combo's final text
                    // is "---All---".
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
        /// method to add column in Grid view
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                // Rows and columns are both cleared so that SetGridViewInvoice builds the grid
                // from nothing each time.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The column layout comes from the "PurchaseInvoiceNew" setup, not a
                // return-specific one.
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1); 
                blnGridChanged = true;
                // Row 0 is hidden, and item rows are inserted below it. If the setup left no row,
                // this index throws and the catch reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Duplicate Item Enry allow
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result;
                result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {

                }
                else { return; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// To Fill input data in controls
        /// </summary>
        /// <param name="Id">Master Id</param>

         public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // Reads the stored header for Id; each field below is copied into its control.
                ObjInvoice = ObjPurchaseDL.Read_Purchase_ZENVATEC(Id); // for read data from ObjInvoice
                // The customer picker is locked while an existing document is shown, because
                // Fillgv reads pending references for the account set on the next lines.
                alstCustomer.Enabled = false;
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The ids go through ToString and int.Parse, so they must fit in an int.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value =(ObjInvoice.Date__IM_Date);
                dtpChallanDate.Value = (ObjInvoice.ChallanDate__IM_ChallanDate);
                dtpLrDate.Value = (ObjInvoice.LRDate__IM_LRDate);
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                int i = 0;
                // Picks the cmbsales entry whose value equals the stored sales account. Every item
                // is cast to AmisysItem. With no match, the text stays as fill_comboSales set it.
                for (i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem ObjAccountItem = new AmisysItem();
                    ObjAccountItem = (AmisysItem)cmbsales.Items[i];
                    if (ObjAccountItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = ObjAccountItem.Text;
                    }
                }
                // Only the exact text "Cash" maps to "Cash Purchase"; any other value shows
                // "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else 
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }


                alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The grids are filled only after the header fields, including the customer, are
                // set. The charges and total are filled after the grids.
                Fillgv(Id);
                FillSetChargesAndTotal();

                // In "View" mode the work group box is disabled; any other mode enables it.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }

                // The bill amount is written last, after Fillgv has already copied the old
                // txtTotal into DataGridView2.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString(); 

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Method to Clear Controls.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The grid flag is switched off here and is not switched back on within this
                // method.
                blnGridChanged = false;
                // The general clear runs first; the lines after it then reset the pickers and
                // fields by hand.
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTransport.SelId = 0;
                alstTransport.SelText = "";
                txtChallanNo.Text = "";               
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                 txtPurchaseInvNo.Text = "";
                // Both combos are rebuilt, so a missing purchase-return account shows its warning
                // on each clear.
                fill_comboSales();
                Fill_ComboItemGrp();
                // The two fixed choices are re-added with "Credit Purchase" first as the default.
                // Fill_ControlsWithData later selects one of them by exact text.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// To focus controls
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                // Focus failures are ignored silently, unlike the other methods, which report
                // them.
                alstItem.Focus();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Revers an Expression
        /// </summary>
        /// <param name="intRow">gridview row index</param>
        /// <param name="strPerc">percentage string value</param>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                // Splits a comma-separated string of five fields into id, a number, amount, group
                // and a trailing marker. Each Substring length, s.Length minus the field length
                // minus 1, keeps exactly the text after the comma.
                String s;
                s = strPerc;
                // With fewer than five fields, IndexOf returns -1 and Substring throws, so nothing
                // is written and the catch reports it.
                String StrItemId = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - StrItemId.Length - 1);
                String StrItemName = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - StrItemName.Length - 1);
                // The second field must be numeric. Example: "12,3.50,100,G1,#" gives 3.5, which
                // goes back to column 5 as "3.5".
                double ITemName = Convert.ToDouble(StrItemName);

                String StrItemAmt = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - StrItemAmt.Length - 1);

                
                String stritemCategoyID;

                String StrItemGroupName = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - StrItemGroupName.Length - 1);

                stritemCategoyID = s;


                // For that example, column 31 gets "12", column 5 "3.5", column 34 "100" and
                // column 2 "G1".
                dataGridView1[31, intRow].Value = StrItemId;
                dataGridView1[5, intRow].Value = ITemName.ToString();
                dataGridView1[34, intRow].Value = StrItemAmt;
                dataGridView1[2, intRow].Value = StrItemGroupName;

                // The marker "#" leaves column 34 as the bare amount. Any other marker is appended
                // to it, so "100,G1,%" would give "100%".
                if (stritemCategoyID == "#")
                {
                    dataGridView1[34, intRow].Value = StrItemAmt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = StrItemAmt + stritemCategoyID;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion General functions



    }
}

/*
 * Drives a GST purchase entry form whose bill adjustments are tagged "PR". Choosing a supplier
 * loads that account's credit days, agent, discount, GST type, GST state and rate list into the
 * form. It rebuilds the item grid when the state code changes, and it lists the supplier's pending
 * bills in DataGridView2. That grid has fixed rows (a hidden row 0, "Total On A/c.", "On A/c." and
 * "Total") with bill rows inserted above its last row. Columns 11 to 18 of a bill row hold up to
 * eight amounts, which Set_reference_transactionData turns into lines with serials 1 to 8 and
 * Fill_PendingBill_Edit writes back by the same mapping. Every method catches its own exceptions,
 * shows the message and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_reference;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRPharmaNew : Form
    {
        #region Reference TAble
        /// <summary>
        /// Appends to ObjreferenceM.ItemDetail one reference line for each filled amount cell in
        /// columns 11 to 18 of row i, so one bill row can give up to eight lines. Each line points
        /// back at the bill through the id in column 2 and the type in column 3. It is booked to
        /// the configured cash account with sign "D" and flag "PR". Lines added before a failing
        /// cell stay on ObjreferenceM, because the catch only reports the error.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    // Only the exact text "0" and empty text are skipped; text such as "0.00"
                    // passes this test and yields a line of amount 0.
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        referenceT objreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                        objreferenceT.Type__R_Type = "PR";
                        
                        objreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        objreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        // The serial records the source column: column 11 gives 1 and column 18
                        // gives 8, and Fill_PendingBill_Edit reverses this with 10 + serial when
                        // the entry is reopened.
                        objreferenceT.SrNo__R_SrNo = (int)(j - 10);
                        objreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        objreferenceT.Flag__R_Flag = "PR";
                        if (DataGridView2[j, i].Value != null)
                        {
                            objreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            objreferenceT.Amt__R_Amt = 0;
                        }
                        objreferenceT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(objreferenceT);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fillgv()
        /// <summary>
        /// Loads the saved lines of entry Id into the item grid, one grid row per line, then
        /// reloads the pending bills for that entry. Rows are inserted from index 1 because row 0
        /// is the hidden row left by AddColumns, so the grid must already be built. Existing rows
        /// from index 1 down, including the ticked check-box row, are pushed below the loaded
        /// lines.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Purchase objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> obj = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                obj = ObjPurchaseDL.Read_TransactionNew(Id);
                // blnGridChanged stays false while rows are written; on this path only
                // Set_DataGridView, reached through Fill_PendingBill_Edit when a supplier is
                // selected, sets it back to true.
                blnGridChanged = false;
                for (int i = 0; i < obj.Count; i++)
                {
                    // Example: the third saved line (i = 2) goes into a new row at index 3, and
                    // its column 0 shows 3.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = obj[i].GroupNo;
                    dataGridView1[3, i + 1].Value = obj[i].GrpName;
                    dataGridView1[4, i + 1].Value = obj[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = obj[i].ItemName.ToString();

                    dataGridView1[6, i + 1].Value = obj[i].ItemId1__IT_ItemId1.ToString();
                    dataGridView1[7, i + 1].Value = obj[i].ItemName1;
                    dataGridView1[16, i + 1].Value = obj[i].Extra1__IT_Extra1.ToString();
                    dataGridView1[17, i + 1].Value = obj[i].MfgDate__IT_MfgDate.ToString();

                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[18, i + 1].Value = obj[i].MRP__IT_MRP.ToString();
                    dataGridView1[19, i + 1].Value = obj[i].PTS__IT_PTS.ToString();
                    dataGridView1[20, i + 1].Value = obj[i].PTR__IT_PTR.ToString();
                    // Packing, free quantity, invoice quantity and pieces are stored as doubles
                    // while the other values go in as text, so code reading these cells gets
                    // different value types.
                    dataGridView1[14, i + 1].Value = Convert.ToDouble(obj[i].Packing__IT_Packing.ToString());
                    dataGridView1[15, i + 1].Value = Convert.ToDouble(obj[i].FreeQty__IT_FreeQty.ToString());

                    dataGridView1[31, i + 1].Value = obj[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(obj[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(obj[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[32, i + 1].Value = obj[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = obj[i].Rate__IT_Rate.ToString(); 
                    dataGridView1[35, i + 1].Value = obj[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, i + 1].Value = obj[i].HSNCode;
                    dataGridView1[12, i + 1].Value = obj[i].HSNId__IT_HSNId;

                    dataGridView1[40, i + 1].Value = obj[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = obj[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = obj[i].DisAmt__IT_DisAmt.ToString();
                    
                    dataGridView1[45, i + 1].Value = obj[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = obj[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = obj[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = obj[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = obj[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = obj[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = obj[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = obj[i].TotalGST__IT_TotalGST.ToString();  

                    dataGridView1[55, i + 1].Value = obj[i].SubTotal__IT_SubTotal.ToString();
                }
                // Runs last so the bill grid shows this entry's own allocations ticked; it does
                // nothing when no supplier is selected.
                Fill_PendingBill_Edit(Id);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        
        #region Fill_combo_rate_list
        /// <summary>
        /// Filters key presses for a numeric text box: digits and Backspace always pass, and a
        /// decimal point passes only while the text has none. Example: with "12" a '.' is accepted,
        /// giving "12."; with "12.5" a second '.' is rejected by setting Handled. Any other
        /// character, a minus sign included, is rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The test looks at the whole current text, not the selection, so a '.' is refused
                // even when the existing point is selected and about to be typed over.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the rate-list combo from the accounts of the configured rate-list group, after
        /// a "------" entry of value 0, and selects that entry. The supplier handler relies on the
        /// value 0 to pick this entry when a supplier has no rate list.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                List<ABM6_Account.Account> lstRateList = new List<ABM6_Account.Account>();
                cmbratelist.Items.Clear();
                lstRateList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                if (lstRateList.Count > 0)
                {
                    for (int i = 0; i < lstRateList.Count; i++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(lstRateList[i].Name__AM_AccName.ToString(), lstRateList[i].Id__AM_AccId));
                    }
                }
                // The placeholder is added whatever the read returns, so Items[0] exists even when
                // no rate-list account is found.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region form_load
        /// <summary>
        /// Applies the theme and puts focus on the supplier list so entry starts with the supplier;
        /// the start line goes to WriteFormLog and the end line to WriteLog.
        /// </summary>
        private void frmGPRPharmaNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                alstSupplierNew.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstSupplier
        /// <summary>
        /// Places the supplier list popup relative to the gbWork group box and limits it to
        /// accounts of the configured supplier group, with Program.MyCmp2 as its objCmp.
        /// </summary>
        private void alstSupplierNew_ShowList()
        {
            try
            {
                alstSupplierNew.X_Axis = gbWork.Location.X + 125;
                alstSupplierNew.Y_Axis = gbWork.Location.Y + 90;
                alstSupplierNew.objCmp = Program.MyCmp2;
                alstSupplierNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs when the supplier changes: records the supplier in Program.oGlobal, clears the grid
        /// text boxes and, for a supplier with SelId above 0, copies its account details into the
        /// form. A missing GST state disables Add and Save and returns early, skipping the
        /// pending-bill load and the final HSN call. A state code that differs from the previous
        /// supplier's rebuilds the item grid through AddColumns, which drops any lines already
        /// entered.
        /// </summary>
        private void alstSupplierNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedSupplierId = alstSupplierNew.SelId;
                Clear_GridTextBoxes();

                if (alstSupplierNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstSupplierNew.SelId, ref dt);
                    // With no account row the form fields keep their values, but pending bills are
                    // still loaded below.
                    if (dt.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        // DataRow cells return DBNull rather than null and DBNull's text is empty,
                        // so the empty-text test is the one that skips a database null.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            // int.Parse throws on non-numeric text, sending control to the catch
                            // and leaving the remaining account fields, the bills and the HSN call
                            // untouched.
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();
                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }
                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }

                        // Discount, ClosingBal and CreaditLimit are form fields. When a column is
                        // empty they are set to 0.
                        Discount = 0; ClosingBal = 0; CreaditLimit = 0;
                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }
                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }
                        cmbRegisterd.Text = dt.Rows[0]["AD_GSTType"].ToString();
                        txtDiscper.Text = Discount.ToString();
                        txtDiscper.Text = Discount.ToString();
                        // The old code is kept before it is overwritten so the grid rebuild below
                        // runs only when the state actually changes; switching between suppliers
                        // of the same state keeps entered lines.
                        string PreviousStateCode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();

                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstSupplierNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }

                        if (txtGStateCode.Text != PreviousStateCode)
                        {
                            AddColumns();
                        }

                        // The warning appears only when a limit is set, so a limit of 0 means no
                        // check. Example: limit 50000 with closing balance 62000 shows the
                        // message, while a balance of exactly 50000 does not.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string message = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                string title = "Message";
                                MessageBoxButtons buttons = MessageBoxButtons.OK;
                                MessageBoxIcon icon = MessageBoxIcon.Hand;
                                MessageBox.Show(message, title, buttons, icon);
                            }
                        }
                        int id = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            id = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }
                        // Every item whose value equals id matches and the last match wins; if
                        // none matches, the combo keeps its current text. With no stored rate list
                        // id stays 0 and the "------" entry is chosen.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem itm = new AmisysItem();
                            itm = (AmisysItem)cmbratelist.Items[i];
                            if (itm.Value == id)
                            {
                                cmbratelist.Text = itm.Text;
                            }
                        }
                    }
                    // Resets the bill grid, so ticks and amounts made for the previous supplier
                    // are lost.
                    Fill_PendingBill();
                    double dblTot = 0;
                    if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                    {
                        dblTot = Convert.ToDouble(txtTotal.Text.ToString());
                    }

                    // Rows 1 and 2 are the fixed "Total On A/c." and "On A/c." rows, and bills are
                    // inserted below them, so these indexes stay valid. Example: a txtTotal of
                    // 1180 puts "1180" in column 11 of both rows.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTot.ToString();
                        DataGridView2[11, 2].Value = dblTot.ToString();
                    }
                }
                // Runs also when no supplier is selected, but not after the missing-state return
                // above.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Pending Bill and reset bill 
        /// <summary>
        /// Lists the supplier's pending bills for a new entry after resetting the grid to its fixed
        /// rows, with every bill unticked and its amount columns empty. Each bill row gets "P" in
        /// column 0, a check box in column 1, and the id, type, number and date. It also gets
        /// amount, amount received and amount pending in columns 8 to 10, and a pink background.
        /// </summary>
        public void Fill_PendingBill()
        {
            try
            {
                List<referenceM> lstbill = new List<referenceM>();
                referenceM objreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                lstbill = objreferenceM.Read_Pending_references_RCPTPYMT_New_July_18((long)alstSupplierNew.SelId, "P", "", "");
                
                int a = lstbill.Count;
                Set_DataGridView();
                for (int i = 0; i < a; i++)
                {
                    // Inserting at Rows.Count - 1 places each bill just above the last row, so the
                    // fixed rows and the last row keep their places and bills appear in the order
                    // the read returns them.
                    int j = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(j, 1);
                    DataGridView2[0, j].Value = "P";
                    // A new check-box cell replaces column 1 in each bill row; the fixed rows keep
                    // the cell type the layout gave them.
                    DataGridViewCheckBoxCell b = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[j].Cells[1] = b;
                    DataGridView2[1, j].Value = false;
                    DataGridView2[2, j].Value = lstbill[i].Id__R_Id;
                    DataGridView2[3, j].Value = lstbill[i].Type__R_Type;
                    DataGridView2[4, j].Value = lstbill[i].No__R_No;
                    DataGridView2[5, j].Value = "";
                    DataGridView2[6, j].Value = lstbill[i].Date__R_Date;
                    DataGridView2[7, j].Value = "";
                    DataGridView2[8, j].Value = lstbill[i].Amount__R_Amt;
                    DataGridView2[9, j].Value = lstbill[i].TotalAmountRcvd;
                    DataGridView2[10, j].Value = lstbill[i].AmountPending;
                    DataGridView2.Rows[j].DefaultCellStyle.BackColor = Color.Pink;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists pending bills for reopening entry Id: the read also takes the entry id and "PR",
        /// and each bill's saved lines are written back into its amount columns with the row
        /// ticked. Row 1 column 11 first gets the current total, or 0 when txtTotal is empty. Text
        /// that double.Parse cannot read ends in the catch after the grid is reset but before any
        /// bill is listed. Nothing happens when no supplier is selected.
        /// </summary>
        public void Fill_PendingBill_Edit(long Id)
        {
            try
            {
                int alstSupplierNewId = 0;
                alstSupplierNewId = alstSupplierNew.SelId;
                if (alstSupplierNewId > 0)
                {
                    List<referenceM> lstbill = new List<referenceM>();
                    referenceM objreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    lstbill = objreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18((long)alstSupplierNewId, "P", Id, "", "PR");
                    
                    int a = lstbill.Count;
                    Set_DataGridView();
                    if (txtTotal.Text.Length > 0) DataGridView2[11, 1].Value = double.Parse(txtTotal.Text); else DataGridView2[11, 1].Value = 0;
                    for (int i = 0; i < a; i++)
                    {
                        int j = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(j, 1);
                        DataGridView2[0, j].Value = "P";
                        DataGridViewCheckBoxCell b = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[j].Cells[1] = b;
                        DataGridView2[1, j].Value = false;
                        DataGridView2[2, j].Value = lstbill[i].Id__R_Id;
                        DataGridView2[3, j].Value = lstbill[i].Type__R_Type;
                        DataGridView2[4, j].Value = lstbill[i].No__R_No;
                        DataGridView2[5, j].Value = "";
                        // Dates go in as short-date text here, whereas Fill_PendingBill stores the
                        // date value itself.
                        DataGridView2[6, j].Value = lstbill[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, j].Value = "";
                        DataGridView2[8, j].Value = lstbill[i].Amount__R_Amt;
                        DataGridView2[9, j].Value = lstbill[i].TotalAmountRcvd;
                        DataGridView2[10, j].Value = lstbill[i].AmountPending;
                        DataGridView2.Rows[j].DefaultCellStyle.BackColor = Color.Pink;

                        // Each saved line's amount goes back to the column its serial came from
                        // (serial 1 is column 11). A bill with no saved lines stays unticked.
                        for (int k = 0; k < lstbill[i].ItemDetail.Count; k++)
                        {
                            // Example: a saved line with serial 3 and amount 2500 puts 2500 in
                            // column 13; serials 1 to 8 cover columns 11 to 18, the range
                            // Set_reference_transactionData reads.
                            DataGridView2[10 + Convert.ToInt32(lstbill[i].ItemDetail[k].SrNo__R_SrNo), j].Value = lstbill[i].ItemDetail[k].Amt__R_Amt;
                            DataGridView2[1, j].Value = true;
                        }
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region comboUnit

        /// <summary>
        /// Reloads the unit combo from all unit records and selects the first unit. With no units
        /// the combo is left empty with nothing selected, since there is no placeholder entry.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> olcUnitMaster = new List<ABM6_Item.UnitMaster>();
                olcUnitMaster = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (olcUnitMaster.Count > 0)
                {
                    for (int i = 0; i < olcUnitMaster.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(olcUnitMaster[i].Unit__UM_Unit.ToString(), olcUnitMaster[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region AlstAgent
        /// <summary>
        /// Sets the position, size and source of the agent list popup; GrpNo is a comma-separated
        /// pair, so accounts of both the agent group and the supplier-agent group are listed.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region COmbo ItemGrp

        /// <summary>
        /// Reloads the item group combo with a "--ALL--" entry of value 0 followed by every group,
        /// and selects the group stored in Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstItem = new List<ABM6_Item.ItemGroup>();
                lstItem = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstItem.Count > 0)
                {
                    for (int i = 0; i < lstItem.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItem[i].Name__IM_ItemName.ToString(), lstItem[i].Id__IM_ItemId));
                        if (lstItem[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Index i + 1 skips the "--ALL--" entry at index 0. Example: if the
                            // stored group is second in the list (i = 1), Items[2] is chosen.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // This and the match above run only when at least one group exists, so an
                    // empty list leaves even "--ALL--" unselected. A stored group id that matches
                    // no group gets no selection from this code.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set_DataGridView

        /// <summary>
        /// Rebuilds DataGridView2 from nothing with the layout from
        /// AmiGridView.SetGridViewRcptPymt, then fills the fixed rows: hidden row 0, "Total On
        /// A/c." at row 1, "On A/c." at row 2 and "Total" at row 3. All rows, bills included, are
        /// removed, so bills must be added after this call.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // With user-added rows off, the row count is set only by the layout and the
                // inserts, so Rows.Count - 1 in the bill loaders points at the layout's last row.
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                DataGridView2.Rows[0].Visible = true;
                // Fixed rows carry 0 in column 0 while bill rows carry "P", which tells the two
                // kinds apart.
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region Addcolumn

        /// <summary>
        /// Rebuilds the item grid with the layout from AmiGridView.SetGridViewInvoice_GST, dropping
        /// every existing row and column. blnGridChanged is false during the rebuild and true once
        /// it completes; if the layout call throws, it stays false.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice_GST("PurchaseGInvoiceNew", ref dataGridView1);
                // Row 0 stays hidden, and Fillgv inserts saved lines from index 1 onward, below
                // it.
                dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
                // The second-to-last row of the new layout gets a ticked check box in column 0;
                // rows that Fillgv inserts later push it down but do not replace it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = checkBoxCell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}

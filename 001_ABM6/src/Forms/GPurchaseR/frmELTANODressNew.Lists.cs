/*
 * Loads, lists and edits the two grids of a purchase entry form: the item grid (dataGridView1) and
 * the pending-bill grid (DataGridView2). Picking a party copies its account defaults into the
 * header fields. It rebuilds the item grid's columns when the GST state code changes, and lists
 * that party's pending bills. Loading a saved entry through Fillgv inserts its transactions and
 * then lists pending bills, restoring the amounts already adjusted in that entry. Adding an item
 * checks the entry boxes, writes them into a new row or the row being edited, recalculates through
 * the shared grid helper and copies the last row's totals back to the form. Each method catches
 * its own exceptions, shows the message and writes it to the exception log, so no error reaches
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmELTANODressNew : Form
    {

        /// <summary>
        /// Loads the saved transactions of purchase Id and writes one item row per transaction,
        /// starting at row 1 because AddColumns leaves row 0 hidden. When the read returns no
        /// transactions, no rows are added, but the pending bills are still listed.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Purchase objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.PurchaseTransaction> objTrnsL = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                objTrnsL = ObjPurchaseDL.Read_TransactionNew(Id);

                // The flag stays false while the rows are written. AddColumns, Set_DataGridView
                // and SetAddItemNew are the methods that set it back to true.
                blnGridChanged = false;

                for (int i = 0; i < objTrnsL.Count; i++)
                {
                    // Rows.Insert(i + 1, 1) puts transaction i at row i + 1. With three
                    // transactions, rows 1, 2 and 3 are filled in read order, ahead of the rows
                    // the layout already holds below them. Column 0 gets the 1-based serial and
                    // column 1 the purchase Id.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;

                    dataGridView1[2, i + 1].Value = objTrnsL[i].GroupNo;
                    dataGridView1[3, i + 1].Value = objTrnsL[i].GrpName;
                    dataGridView1[4, i + 1].Value = objTrnsL[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objTrnsL[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = objTrnsL[i].ChallanId__IT_ChallanId.ToString();
                    // Column 10 marks the row as an item line. SetAddItemNew relies on this "I"
                    // marker both to find duplicates and to count where a new row goes, so a row
                    // without it is invisible to both.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[7, i + 1].Value = objTrnsL[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = objTrnsL[i].StockFlag__IT_StockFlag;
                    dataGridView1[21, i + 1].Value = objTrnsL[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = objTrnsL[i].Desc4__IT_Desc4;

                    // Column 31 holds the rate unit, the same column that SetAddItemNew fills with
                    // "P" for pieces or "M" otherwise.
                    dataGridView1[31, i + 1].Value = objTrnsL[i].RateType__IT_RateType.ToString();

                    // Invoice quantity, pieces and metres go through their string form to double.
                    // Stock quantity and the money columns below are stored as strings.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objTrnsL[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objTrnsL[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objTrnsL[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = objTrnsL[i].StockQty__IT_StockQty.ToString();

                    dataGridView1[34, i + 1].Value = objTrnsL[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value =  objTrnsL[i].Total1__IT_Total1.ToString();

                    dataGridView1[11, i + 1].Value = objTrnsL[i].HSNCode;
                    dataGridView1[12, i + 1].Value = objTrnsL[i].HSNId__IT_HSNId;

                    dataGridView1[40, i + 1].Value = objTrnsL[i].Remark4__IT_Remark4.ToString();
                    dataGridView1[41, i + 1].Value = objTrnsL[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, i + 1].Value = objTrnsL[i].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, i + 1].Value = objTrnsL[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = objTrnsL[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = objTrnsL[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = objTrnsL[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = objTrnsL[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = objTrnsL[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = objTrnsL[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = objTrnsL[i].TotalGST__IT_TotalGST.ToString();

                    dataGridView1[55, i + 1].Value = objTrnsL[i].SubTotal__IT_SubTotal.ToString();

                }

                // The pending-bill grid is filled after the item rows, and only when a party is
                // already selected in alstcustomerNew.
                Fill_PendingBill_Edit(Id);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the pending-bill grid in edit mode for the selected party. It reads that
        /// party's pending references, including those tied to entry Id, and writes one pink,
        /// unticked row per reference. It then restores whatever this entry had already adjusted
        /// against each bill. When no party is selected (SelId of 0 or less) the grid is left
        /// untouched.
        /// </summary>
        public void Fill_PendingBill_Edit(Int64 Id)
        {
            try
            {
                int iPartyId = 0;
                iPartyId = alstcustomerNew.SelId;

                if (iPartyId > 0)
                {
                    List<ABM6_reference.referenceM> objrL = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM objR = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    objrL = objR.Read_Pending_references_RCPTPYMT_Edit_July_18(iPartyId, "P", Id, "", "JR");
                    int count = objrL.Count;

                    // Set_DataGridView clears DataGridView2 and recreates the layout with hidden
                    // row 0 and the three labelled total rows, so the bills below go into a fresh
                    // grid.
                    Set_DataGridView();

                    // Row 1 is the "Total On A/c." row, and its column 11 gets the entry total, or
                    // 0 when txtTotal is empty. Non-numeric text makes double.Parse throw, and the
                    // catch below then reports it.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    for (int i = 0; i < count; i++)
                    {
                        // Each bill is inserted just above the current last row, so the "Total"
                        // row stays at the bottom and bills keep their read order. With rows 0 to
                        // 3, the first bill goes to row 3 and pushes "Total" to row 4. The next
                        // bill then goes to row 4.
                        int count1 = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(count1, 1);
                        DataGridView2[0, count1].Value = "P";

                        // Column 1 gets a new check-box cell for each row, so the tick can be set
                        // per bill.
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[count1].Cells[1] = chk;
                        DataGridView2[1, count1].Value = false;

                        DataGridView2[2, count1].Value = objrL[i].Id__R_Id;
                        DataGridView2[3, count1].Value = objrL[i].Type__R_Type;
                        DataGridView2[4, count1].Value = objrL[i].No__R_No;
                        DataGridView2[5, count1].Value = "";
                        // The date is stored as short date text here, while Fill_PendingBill
                        // stores the date value itself.
                        DataGridView2[6, count1].Value = objrL[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, count1].Value = "";
                        DataGridView2[8, count1].Value = objrL[i].Amount__R_Amt;
                        DataGridView2[9, count1].Value = objrL[i].TotalAmountRcvd;
                        DataGridView2[10, count1].Value = objrL[i].AmountPending;
                        DataGridView2.Rows[count1].DefaultCellStyle.BackColor = Color.Pink;

                        // Any item detail means the bill was already adjusted in this entry: it is
                        // ticked, and each detail's amount goes back to the column its serial came
                        // from (serial 1 is column 11).
                        for (int j = 0; j < objrL[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[10 + Convert.ToInt32(objrL[i].ItemDetail[j].SrNo__R_SrNo), count1].Value = objrL[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, count1].Value = true;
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
        /// Restricts typing to an unsigned decimal number. Digits and backspace (character 8)
        /// always pass, and a dot passes only while the text has no dot yet. Setting e.Handled to
        /// true drops the key: "12.5" can be typed, but a second dot, a minus sign or a letter is
        /// ignored.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the start to the form log, applies the theme to the form, puts focus on the party
        /// list and logs the end.
        /// </summary>
        private void frmELTANODressNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                
                alstcustomerNew.Focus();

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
        /// Places the party list's popup at an offset from the gbWork group box. It limits the list
        /// to the worker and agent account groups, passed as one comma-separated string.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpWorker.ToString() + "," + Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists the accounts of the configured TDS group in cmbTDS and shows the one whose Id
        /// equals Program.oGlobal.TDSAcc. If no account matches, j stays 0 and the first account is
        /// shown; if several match, the last one wins. An empty list leaves the combo cleared with
        /// nothing shown.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();

                string sMainName = "0";
                sMainName = Program.oGlobal.GrpTdsGroup.ToString();
                
                List<ABM6_Account.Account> objAcctL = new List<ABM6_Account.Account>();

                objAcctL = Program.ObjAccountDL.ReadAllAccountByGroupNo(sMainName.ToString(), "", "", "");

                int j = 0;
                if (objAcctL.Count > 0)
                {
                    for (int i = 0; i < objAcctL.Count; i++)
                    {
                        cmbTDS.Items.Add(new AmisysItem(objAcctL[i].Name__AM_AccName.ToString(), objAcctL[i].Id__AM_AccId, objAcctL[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));


                        if (objAcctL[i].Id__AM_AccId == Program.oGlobal.TDSAcc)
                        {
                            j = i;

                        }
                    }

                    cmbTDS.Text = cmbTDS.Items[j].ToString();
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
        /// Runs when a party is picked. It clears the item entry boxes and copies the party's
        /// account defaults into the header fields. It stops Add and Save when the account has no
        /// GST state code, and rebuilds the item columns when the state code changes. It warns
        /// about the credit limit and lists the party's pending bills. It ends by writing the entry
        /// total into the on-account rows and running the HSN selection handler.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The chosen party is also stored globally in Program.oGlobal.SelectedSupplierId.
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        // Optional fields are applied only when they are non-empty. Discount,
                        // closing balance and credit limit otherwise fall back to 0.
                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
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
                        // These are form fields kept between selections. Resetting them for each
                        // party stops the previous party's discount, balance or limit from
                        // carrying over when this account leaves the column empty.
                        Discount = 0;
                        ClosingBal = 0;
                        CreaditLimit = 0;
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
                        // The old state code is kept so the item columns are rebuilt only on a
                        // change. A second party from the same state keeps the items already
                        // entered, while a party from another state clears them through
                        // AddColumns.
                        string oldState = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                        // An account without a GST state code returns here, after disabling Add
                        // and Save. The credit check, the pending bills and the totals below are
                        // then skipped for it.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        else
                        {
                            btnAdd.Enabled = true;
                            btnSave.Enabled = true;
                        }
                        if (txtGStateCode.Text != oldState)
                        {
                            AddColumns();
                        }
                        // A credit limit of 0 disables the check. For example, a limit of 50000
                        // with a closing balance of 62000 shows the error box, but the selection
                        // still goes ahead.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string msg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        int RateListId = 0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            RateListId = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }

                    }

                    // Pending bills are listed for any selected party, even when the account table
                    // returned no row.
                    Fill_PendingBill();
                }
                // With no party or an empty txtTotal, the total is 0. Rows 1 and 2 are the "Total
                // On A/c." and "On A/c." rows that Set_DataGridView labels, and both receive the
                // total as text.
                double total = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    total = Convert.ToDouble(txtTotal.Text.ToString());
                }
                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = total.ToString();
                    DataGridView2[11, 2].Value = total.ToString();
                }
                // This handler is called on every party change, including when no party is
                // selected.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists the selected party's pending references for a new entry. Like
        /// Fill_PendingBill_Edit, it rebuilds the grid and inserts each reference as a pink,
        /// unticked row above the last row. It does not pass an entry Id and restores no adjusted
        /// amounts. It runs even when SelId is 0, since nothing here tests the selection.
        /// </summary>
        public void Fill_PendingBill()
        {
            try
            {
                List<ABM6_reference.referenceM> objrL = new List<ABM6_reference.referenceM>();
                ABM6_reference.referenceM objR = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                objrL = objR.Read_Pending_references_RCPTPYMT_New_July_18(alstcustomerNew.SelId, "P", "", "");
                int count = objrL.Count;

                Set_DataGridView();

                for (int i = 0; i < count; i++)
                {
                    int count1 = DataGridView2.Rows.Count - 1;
                    DataGridView2.Rows.Insert(count1, 1);
                    DataGridView2[0, count1].Value = "P";

                    DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                    DataGridView2.Rows[count1].Cells[1] = chk;
                    DataGridView2[1, count1].Value = false;

                    DataGridView2[2, count1].Value = objrL[i].Id__R_Id;
                    DataGridView2[3, count1].Value = objrL[i].Type__R_Type;
                    DataGridView2[4, count1].Value = objrL[i].No__R_No;
                    DataGridView2[5, count1].Value = "";
                    DataGridView2[6, count1].Value = objrL[i].Date__R_Date;
                    DataGridView2[7, count1].Value = "";
                    DataGridView2[8, count1].Value = objrL[i].Amount__R_Amt;
                    DataGridView2[9, count1].Value = objrL[i].TotalAmountRcvd;
                    DataGridView2[10, count1].Value = objrL[i].AmountPending;
                    DataGridView2.Rows[count1].DefaultCellStyle.BackColor = Color.Pink;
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
        /// Loads every unit into cmbUnit, each carrying its Id, and shows the first one. An empty
        /// list leaves the combo cleared with nothing shown.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> objIL = new List<ABM6_Item.UnitMaster>();

                objIL = Program.ObjUnitMasterDL.ReadAll();

                cmbUnit.Items.Clear();
                if (objIL.Count > 0)
                {
                    for (int i = 0; i < objIL.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(objIL[i].Unit__UM_Unit.ToString(), objIL[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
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
        /// Places and sizes the agent list relative to gbWork and limits it to the agent and
        /// supplier-agent groups. It also sets the list's section name.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbGroup with a "--ALL--" entry of Id 0 followed by every item group. Group i of
        /// the list sits at combo index i + 1 because of the leading entry, which is why a match
        /// selects Items[i + 1]. With no groups, "--ALL--" is added but nothing is shown.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> objIGL = new List<ABM6_Item.ItemGroup>();

                objIGL = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();

                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (objIGL.Count > 0)
                {
                    // "--ALL--" is selected first, and a group matching the configured item group
                    // replaces it.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                    for (int i = 0; i < objIGL.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(objIGL[i].Name__IM_ItemName.ToString(), objIGL[i].Id__IM_ItemId));
                        if (objIGL[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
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
        /// Rebuilds the item grid from the "PurchaseJobworkGNew" layout after clearing every row
        /// and column, so any items already entered are lost. The layout brings its own rows: row 0
        /// is hidden, and the row second from the bottom gets a ticked check-box cell in column 0.
        /// blnGridChanged is false during the rebuild and true only once it succeeds.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With the new-row line turned off, Rows.Count - 1 and Rows.Count - 2 here, and in
                // SetAddItemNew, point at rows of the layout itself.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice_GST("PurchaseJobworkGNew", ref dataGridView1);


                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chk;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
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
        /// Rebuilds DataGridView2 from the "selesReturnBillNew" layout and labels the fixed rows:
        /// row 1 "Total On A/c.", row 2 "On A/c." and row 3 "Total", each with 0 in column 0. Row 0
        /// is visible while its cells are written and then hidden. Both pending-bill methods call
        /// this first and insert their bills above the last of these rows.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0; DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0; DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0; DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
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
        /// Checks the entry boxes and writes them into the item grid, either as a new row when Flag
        /// is "N" or over the row at IntRow. It then recalculates the grid and copies the totals
        /// back. An item must be chosen. An empty or zero quantity (metres or pieces, by
        /// cmbPCSMtrs) or rate needs a Yes to continue, and each No focuses that box and returns
        /// with the grid unchanged.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {

                        DialogResult p = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (p.Equals(DialogResult.No))
                        {
                            txtMtrs.Focus();
                            return;
                        }

                    }
                }
                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult p = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (p.Equals(DialogResult.No))
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {

                    DialogResult p = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (p.Equals(DialogResult.No))
                    {
                        txtRate.Focus();
                        return;
                    }
                }





                // The company INI setting decides whether a duplicate item must be confirmed, and
                // it defaults to "T". The search below runs either way.
                string DuplicateItemWarning = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "DuplicateItemWarning", "T");
                int n = 1;

                string flagduplicate = "";
                int M_ROWS = dataGridView1.Rows.Count;

                // Only rows marked "I" are compared, and the row at IntRow is skipped. The bound
                // stops 34 rows short of the grid's row count. Both sides of the item Id test are
                // compared as text, so the string Ids written by Fillgv match the integer SelId
                // written here.
                for (int i = 0; i < M_ROWS - 34; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            flagduplicate = "T";
                        }
                    }
                }

                if (DuplicateItemWarning.ToString() == "T")
                {
                    if (flagduplicate.ToString() == "T")
                    {
                        DialogResult p = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        if (p.Equals(DialogResult.No))
                        {
                            alstItem.Focus();
                            return;
                        }
                    }

                }

                blnGridChanged = false;


                // For a new row, n starts at 1 and counts the "I" rows. With items at rows 1 to 3
                // and no other row marked, n becomes 4 and the new row is inserted at index 4,
                // right after them. In edit mode, n is IntRow and that row is overwritten in
                // place.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            n++;
                        }
                    }

                    dataGridView1.Rows.Insert(n, 1);
                }
                else
                {
                    n = IntRow;
                }

                // Column 0 gets n as the serial, and column 1 gets 0 because a row added here has
                // no saved purchase Id, unlike rows from Fillgv.
                dataGridView1[0, n].Value = n;
                dataGridView1[1, n].Value = 0;
                dataGridView1[2, n].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, n].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, n].Value = alstItem.SelId;
                dataGridView1[5, n].Value = alstItem.SelText;
                dataGridView1[7, n].Value = txtDesign.Text;
                dataGridView1[8, n].Value = cmbStock.Text;
                dataGridView1[21, n].Value = txtItemRemarks.Text;
                dataGridView1[23, n].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, n].Value = "I";

                // Metres go to columns 26 and 29, and pieces to columns 28 and 33, whichever unit
                // is chosen. Column 31 records which unit the rate applies to.
                dataGridView1[26, n].Value = txtMtrs.Text.ToString();
                dataGridView1[28, n].Value = txtPcs.Text.ToString();
                dataGridView1[29, n].Value = txtMtrs.Text.ToString();

                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, n].Value = "P";
                }
                else
                {
                    dataGridView1[31, n].Value = "M";
                }
                dataGridView1[33, n].Value = txtPcs.Text.ToString();
                dataGridView1[34, n].Value = txtRate.Text;
                dataGridView1[35, n].Value = txtTotal1.Text.ToString();

                dataGridView1[11, n].Value = alstHSNCode.SelText;
                dataGridView1[12, n].Value = alstHSNCode.SelId;

                // Column 40 keeps the discount as typed, while column 41 gets it with "%" and "="
                // removed and trimmed, so "5 %" becomes "5".
                string Strx = txtDiscper.Text.ToString();
                dataGridView1[40, n].Value = Strx.ToString();
                Strx = Strx.Replace("%", string.Empty);
                Strx = Strx.Replace("=", string.Empty);
                dataGridView1[41, n].Value = Strx.Trim();

                dataGridView1[42, n].Value = txtDiscAmt.Text.ToString();

                dataGridView1[45, n].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, n].Value = txtcgstper.Text.ToString();
                dataGridView1[47, n].Value = txtcgstAmt.Text.ToString();

                dataGridView1[48, n].Value = txtsgstper.Text.ToString();
                dataGridView1[49, n].Value = txtsgstAmt.Text.ToString();

                dataGridView1[50, n].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, n].Value = txtigstAmt.Text.ToString();

                dataGridView1[52, n].Value = txtTotalGST.Text.ToString();

                dataGridView1[55, n].Value = txtNetAmt.Text.ToString();


                // The current cell moves to the written row before the shared calculation. The
                // calculation recomputes the grid from the registration type and the
                // reverse-charge check box.
                dataGridView1.CurrentCell = dataGridView1[0, n];

                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;

                // After the calculation, the last row holds the grid totals: column 28 gives the
                // pieces total for txtP and column 55 the sub-total for txtTotal.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Goes back to add mode and clears the entry boxes, so the next click inserts a
                // new row instead of editing IntRow.
                Flag = "N";
                btnAdd.Text = "&Add";

                Clear_GridTextBoxes();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the item, then moves focus according to the "AddItemFocus" INI setting. "Item"
        /// focuses the item list, "Barcode" leaves focus where it is, and anything else, including
        /// the default "Group", focuses the group combo. This also runs when SetAddItemNew returned
        /// early after a No, replacing the focus it set.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string INI_AddFocus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (INI_AddFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (INI_AddFocus == "Barcode")
                {
                }

                else
                {
                    cmbGroup.Focus();
                }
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

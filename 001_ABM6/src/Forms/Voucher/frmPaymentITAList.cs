/*
 * Lists payment vouchers in a read-only grid, filtered by period, cash or bank account, voucher
 * number range, supplier, customer, cheque number, user and delivery status. The grid carries a
 * tick column (column 0) and, as its last row, a total row. The user can edit one voucher, delete
 * one, or print the ticked ones in several report layouts. The field dt is the table bound to the
 * grid, and every reload, delete and edit refresh replaces it and then calls Calculate_GridTotal.
 * GvId and intRow record the voucher last picked for edit or delete; a positive GvId makes the
 * next Activated refresh only that voucher. FilterFlag stays "F" until the first load in Activated
 * completes, and the filter handlers only query once it is "T".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM_6.Forms;
using ABM_6.Reports;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;

namespace ABM_6.Forms.Voucher
{
    public partial class frmPaymentITAList : Form
    {
        /// <summary>
        /// Holds designer components; the Dispose override in the designer part disposes it when it
        /// is not null.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Gate for automatic reloads: the filter handlers call FillGV only when this is "T".
        /// Filling the combos during setup raises their SelectedIndexChanged events, and the "F"
        /// value keeps those events from querying before setup has finished.
        /// </summary>
        string FilterFlag = "F";
        public string SaveFlag = "Edit";
        /// <summary>
        /// Data-layer object built from Program.MyCmp2 and Program.oGlobal. It runs the list query,
        /// the delete, the voucher number lookup and the inserts into the report tables used by the
        /// slip printout.
        /// </summary>
        ABM6_Voucher.DataLayer.PYMTAgencyDL ObjPYMTAgencyDL = new ABM6_Voucher.DataLayer.PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Table currently bound to dataGridView1. Calculate_GridTotal reads its column sums, and
        /// DELETE_Function and Update_FillGV edit its rows directly, so it must always be the table
        /// the grid shows.
        /// </summary>
        DataTable dt = new DataTable();

        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Grid row of the voucher picked for edit or delete. Together with GvId it is checked in
        /// Activated, and it is reset to 0 after the edit refresh.
        /// </summary>
        public int intRow;
        /// <summary>
        /// V_Id of the voucher picked for edit or delete. While it is above 0, the next activation
        /// takes the single-row refresh path. DELETE_Function and Activated set it back to 0.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Built in each catch block from the form name, the method name, the exception message and
        /// its source, then shown to the user and written to the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Makes the first-activation setup (columns, default period, combo contents, first load)
        /// run only once per instance.
        /// </summary>
        bool blnInitDone = false;

        public frmPaymentITAList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid columns from the stored layout "DBPaymentAgencyITAList" through
        /// AmiGridView.SetGridViewList. Column names used elsewhere in this form, such as V_Id,
        /// V_VoucherNo, V_Year, V_onAccAmt, V_AgainInvNo and Acc1Amt to Acc11Amt, have to exist in
        /// that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();

                // Full-row selection makes CurrentRow follow any clicked cell, and Edit, Delete
                // and PrintPaymentSlip all read CurrentRow.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBPaymentAgencyITAList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding dt shows only the layout's columns, so extra
                // columns in the query result stay hidden.
                dataGridView1.AutoGenerateColumns = false;
                // The extra row this keeps at the end of the grid is the one Calculate_GridTotal
                // labels "Total". The row loops in this form stop at Rows.Count - 1 so that they
                // skip it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a Filter from every filter control and passes it to
        /// ReadAllAgency_WELNEFEN_Datatable, which fills a new dt and returns a string. With
        /// QueryFlag false the grid is rebound to dt and totals are recalculated; with true the
        /// grid is left alone. Returns that string, or "" after an error has been shown and logged.
        /// </summary>
        public string FillGV(bool QueryFlag)
        {
            try
            {
                ABM6_Voucher.Defination.Filter oFilter = new ABM6_Voucher.Defination.Filter();
                oFilter.FromDate = amPeriod.FromDate;
                oFilter.ToDate = amPeriod.ToDate;
                // The first CmbUser entry is "User" with value 0, which Fill_ComboUser selects by
                // default.
                oFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;

                string startstr = "0";
                string endstr = "0";
                string newInvno1 = "";
                string newInvno2 = "";
                string location; int i; int j; string ab;
                // The voucher number box takes a single number or a range "a-b". Example: "120-95"
                // gives j = 3, startstr "120" and endstr "95". Because 120 > 95 the two are
                // swapped, so GetVoucherNumber is called with 95 and then 120.
                if (txtInvNo.Text.ToString() != "")
                {
                    location = txtInvNo.Text.ToString();
                    if (location.Contains("-"))
                    {
                        i = location.Length;
                        j = location.IndexOf("-");
                        // When the text starts with "-", j is 0 and startstr stays "0". Example:
                        // "-50" gives the range 0 to 50.
                        if (j > 0)
                            startstr = location.Substring(0, j);
                        // When the text ends with "-", endstr stays "0". Example: "50-" has i = 3
                        // and j = 2, so endstr is "0", and the swap below turns it into 0 to 50.
                        if (i != j + 1)
                            endstr = location.Substring(j + 1); 

                        ab = "";
                        // Text that is not numeric, such as "12-ab", throws here. The catch then
                        // reports it, and the grid keeps its previous contents.
                        if (Int64.Parse(startstr) > Int32.Parse(endstr))
                        {
                            ab = startstr;
                            startstr = endstr;
                            endstr = ab;
                        }
                        newInvno1 = ObjPYMTAgencyDL.GetVoucherNumber(Int64.Parse(startstr));
                        newInvno2 = ObjPYMTAgencyDL.GetVoucherNumber(Int64.Parse(endstr));
                    }
                    else
                    {
                        // A single number is used as both ends of the range, so only that voucher
                        // number matches.
                        startstr = txtInvNo.Text;
                        endstr = txtInvNo.Text;
                        newInvno1 = ObjPYMTAgencyDL.GetVoucherNumber(Int64.Parse(startstr));
                        newInvno2 = ObjPYMTAgencyDL.GetVoucherNumber(Int64.Parse(endstr));
                    }
                }
                else
                {
                    // Empty strings leave the voucher number range out of the filter.
                    newInvno1 = "";
                    newInvno2 = "";
                }               
                
                oFilter.strStartNum = newInvno1;
                oFilter.strEndNum = newInvno2;
                // SelId starts at 0 for both pickers in the designer, and stays 0 until the user
                // picks an account.
                oFilter.CustId = alstSupp.SelId;
                oFilter.Cust2Id = alstCustomer.SelId;
                // "---All---" carries value 0, so the default passes BankCashId 0.
                oFilter.BankCashId = Int64.Parse(((AmisysItem)cmbCashBank.SelectedItem).Value.ToString());
                oFilter.ChequeNo = txtchqno.Text;
                string DeliveryFlag = "";
                // "---ALL---" leaves DeliveryFlag empty. "Delivered" maps to "T" and "Not
                // Delivered" maps to "F".
                if (CmbPymtRcvd.Text == "Delivered")
                {
                    DeliveryFlag = "T";
                }
                else if (CmbPymtRcvd.Text == "Not Delivered")
                {
                    DeliveryFlag = "F";
                }
                oFilter.DeliveryAt = DeliveryFlag;
             
               
                // A new table is created on every call, so dt is replaced even when QueryFlag is
                // true. button4_Click puts the bound table back afterwards for that reason.
                dt = new DataTable();
                string str = ObjPYMTAgencyDL.ReadAllAgency_WELNEFEN_Datatable(ref dt, oFilter, QueryFlag);
                // Only a display load rebinds and recolours. A query-only call returns the string
                // without touching the grid.
                if (!QueryFlag)
                {
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dt;
                    Calculate_GridTotal();
                }
                return str;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Colours the data rows and fills the last grid row with column totals. The index i is the
        /// last row, so the loop covers only data rows. Example: 3 data rows make Rows.Count 4, so
        /// j runs 0 to 2 and the totals go into row 3. Any exception ends the method without a
        /// message, leaving the rest of the colouring and totals undone.
        /// </summary>
        public void Calculate_GridTotal()
        {
            try
            {
                int i = dataGridView1.Rows.Count - 1;
                for (int j = 0; j < i; j++)
                {
                    double TotalOnA = 0;
                    // An empty or null V_onAccAmt counts as 0, so that row is not highlighted.
                    if (dataGridView1["V_onAccAmt", j].Value != null && dataGridView1["V_onAccAmt", j].Value.ToString() != "")
                    {
                        TotalOnA = Convert.ToDouble(dataGridView1["V_onAccAmt", j].Value.ToString());
                    }

                    if (TotalOnA > 0)
                    {
                        dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.LightPink;
                    }

                    // Rows whose V_Year differs from Program.CurrentYear get yellow on the first
                    // two columns, V_Id and column 3, while the rest of the row keeps its colour.
                    if (dataGridView1["V_Year", j].Value.ToString() != Program.CurrentYear)
                    {
                        dataGridView1[0, j].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, j].Style.BackColor = Color.LightYellow;
                        dataGridView1["V_Id", j].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, j].Style.BackColor = Color.LightYellow;
                    }
                }
                dataGridView1["V_VoucherNo", i].Value = "Total";
                // Sums come from dt, not from the grid cells. Compute returns DBNull when every
                // value in a column is null, and its text is "", so that total cell stays blank.
                // Example: Acc1Amt values 100, 250 and null give 350.
                if (dt.Compute("Sum(Acc1Amt)", "") != null && dt.Compute("Sum(Acc1Amt)", "").ToString() != "")
                {
                    dataGridView1["Acc1Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Acc1Amt)", ""); ;
                }
                if (dt.Compute("Sum(Acc2Amt)", "") != null && dt.Compute("Sum(Acc2Amt)", "").ToString() != "")
                {
                    dataGridView1["Acc2Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Acc2Amt)", ""); ;
                }
                if (dt.Compute("Sum(Acc3Amt)", "") != null && dt.Compute("Sum(Acc3Amt)", "").ToString() != "")
                {
                    dataGridView1["Acc3Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Acc3Amt)", ""); ;
                }
                if (dt.Compute("Sum(Acc4Amt)", "") != null && dt.Compute("Sum(Acc4Amt)", "").ToString() != "")
                {
                    dataGridView1["Acc4Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Acc4Amt)", ""); ;
                }
                if (dt.Compute("Sum(Acc5Amt)", "") != null && dt.Compute("Sum(Acc5Amt)", "").ToString() != "")
                {
                    dataGridView1["Acc5Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Acc5Amt)", ""); ;
                }
                if (dt.Compute("Sum(Acc6Amt)", "") != null && dt.Compute("Sum(Acc6Amt)", "").ToString() != "")
                {
                    dataGridView1["Acc6Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Acc6Amt)", ""); ;
                }
                if (dt.Compute("Sum(Acc7Amt)", "") != null && dt.Compute("Sum(Acc7Amt)", "").ToString() != "")
                {
                    dataGridView1["Acc7Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Acc7Amt)", ""); ;
                }
                if (dt.Compute("Sum(Acc8Amt)", "") != null && dt.Compute("Sum(Acc8Amt)", "").ToString() != "")
                {
                    dataGridView1["Acc8Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Acc8Amt)", ""); ;
                }
                if (dt.Compute("Sum(Acc10Amt)", "") != null && dt.Compute("Sum(Acc10Amt)", "").ToString() != "")
                {
                    dataGridView1["Acc10Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Acc10Amt)", ""); ;
                }
                if (dt.Compute("Sum(Acc11Amt)", "") != null && dt.Compute("Sum(Acc11Amt)", "").ToString() != "")
                {
                    dataGridView1["Acc11Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Acc11Amt)", ""); ;
                }
                if (dt.Compute("Sum(V_Amt)", "") != null && dt.Compute("Sum(V_Amt)", "").ToString() != "")
                {
                    dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                }

                dataGridView1.Focus();
                // The total row is coloured with the application-wide last-row colours from
                // Program, set after the per-row colours above.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch(Exception)
            {

            }
        }
               
        /// <summary>
        /// Fills the user filter with a "User" entry carrying 0, then one entry per Program.lstUser
        /// item showing User__UM_User with ID__UM_Id as its value.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Selecting by Text raises SelectedIndexChanged, which reloads only once
                // FilterFlag is "T".
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
 
        /// <summary>
        /// Only logs, themes and applies rights here. Columns, combo contents and the first data
        /// load happen in the first Activated.
        /// </summary>
        private void frmPaymentITAList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
             
                AmiTheme2016.ApplyTheme(this);
                // Program.oGlobal.UserStatus receives this form and the current user's rights
                // list. Activated calls it again each time the form is activated.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
        }

        /// <summary>
        /// Lists accounts from both the bank and the cash groups, passed as one comma-joined group
        /// list. "---All---" with value 0 is the first item and the default, and that 0 becomes
        /// BankCashId in FillGV. If no accounts come back, only "---All---" is added and it is
        /// selected.
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {
                List<AmisysItem> cashbankList = new List<AmisysItem>();
                cashbankList = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                cmbCashBank.Items.Clear();
                cmbCashBank.Items.Add(new AmisysItem("---All---", 0));
                if (cashbankList.Count > 0)
                {
                    for (int i = 0; i < cashbankList.Count; i++)
                    {
                        cmbCashBank.Items.Add(cashbankList[i]);
                    }
                }
                // This selection raises SelectedIndexChanged. During first setup FilterFlag is
                // "F", so it does not query.
                cmbCashBank.Text = cmbCashBank.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one voucher and opens it in frmPaymentBRIBERIONew1 for editing. GvId keeps the
        /// voucher id, so when this list is activated again its row is refreshed.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int SelectedRecords = 0;

                // Program.oGlobal.CurrentRowFlag chooses the selection rule. With "T" the voucher
                // comes from the ticks in column 0; otherwise it comes from the current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelectedRecords,ref GvId);
                    // Exactly one tick is required. Example: ticks on rows 2 and 5 make
                    // Get_Selected_Invoices stop at a count of 2, and no ticks leave the count at
                    // 0. Both cases show the message.
                    if (SelectedRecords > 1 || SelectedRecords == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // All ticks are cleared so the user starts the selection again.
                        for (int dsza = 0; dsza < dataGridView1.Rows.Count; dsza++)
                        {
                            dataGridView1[0, dsza].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last row is the total row. Edit on it does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // The edit form is opened as an MDI child of the same parent.
                // Fill_ControlsWithData is called after Show, once SaveFlag and ReceiptId are set.
                frmPaymentBRIBERIONew1 Obj = new frmPaymentBRIBERIONew1();
                Obj.SaveFlag = "Edit";
                Obj.ReceiptId = GvId;
                Obj.MdiParent = MdiParent;
                Obj.Show();
                Obj.Fill_ControlsWithData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same one-voucher selection rule as btnEdit_Click. After a Yes answer it calls
        /// DELETE_Function, which deletes GvId.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                int SelectedRecords = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelectedRecords,ref GvId);
                    if (SelectedRecords > 1 || SelectedRecords == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int dsza = 0; dsza < dataGridView1.Rows.Count; dsza++)
                        {
                            dataGridView1[0, dsza].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                DialogResult RetVal;
                // No is the only other button, and it leaves the grid and GvId as they are.
                RetVal = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (RetVal)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        break;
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
        /// Deletes voucher GvId and removes its row from dt without refetching. The row is then
        /// re-sorted by date and voucher number and rebound. GvId is reset to 0 so that the next
        /// Activated does not take the edit refresh.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                long LID = 0;
                if (LID <= 0)
                {
                    ObjPYMTAgencyDL.DeleteBRIBERIO(GvId);
                }
                else
                {
                    DialogResult RetVal;
                    RetVal = MessageBox.Show("This record is advance payment. Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (RetVal)
                    {
                        case DialogResult.Yes:
                            ObjPYMTAgencyDL.DeleteBRIBERIO(GvId);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }

                // This message shows whenever DeleteBRIBERIO returns without throwing.
                MessageBox.Show("Record Deleted Successfully");
                // Select matches V_Id against the quoted id text. dRow[0] needs that row to still
                // be in dt; otherwise it throws into the catch, after the delete has already been
                // made.
                DataRow[] dRow = dt.Select("V_Id='" + GvId + "'");
                int sno = dt.Rows.IndexOf(dRow[0]);
                dt.Rows.RemoveAt(sno);

                DataView dv = new DataView(dt);
                dv.Sort = " V_Date Asc, V_VchNo Asc";
                // ToTable returns a new, sorted table, so dt is reassigned and the grid is bound
                // to that new table.
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Calculate_GridTotal();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, including the return from the edit form. It follows one of two
        /// paths: a single-voucher refresh, or the one-time setup. The edit-refresh path returns
        /// early, so the context menu and rights are not rebuilt on that activation.
        /// </summary>
        private void frmPaymentITAList_Activated(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                // Esc closes the form through btnCancel.
                CancelButton = btnCancel;

                // A set GvId means the user is coming back from editing. Only that voucher is
                // refreshed, and the filters and grid layout are kept. Both values are cleared so
                // a later activation does not refresh it again.
                if (intRow >= 0 && GvId > 0)
                {
                    Update_FillGV();
                    intRow = 0;
                    GvId = 0;
                    return;
                }

                if (!blnInitDone)
                {
                blnInitDone = true;
                FilterFlag = "F";
                // Columns are created before the first FillGV so that the bound table only fills
                // the layout's columns.
                AddColumns();
                // The first activation starts at today only, with all other filters at their
                // defaults. Later activations keep what the user set.
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = DateTime.Now;
                amPeriod.ToDate = DateTime.Now;
                FilterFlag = "F";
                Fill_CashBankCombo();
                Fill_ComboUser();
                // These entries must match the texts tested in btnPrint_Click and
                // PrintPaymentSlip.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("PaymentSlip");
                cmbPrintList.Items.Add("PaymentSlip1");
                cmbPrintList.Items.Add("PaymentList");
                cmbPrintList.Items.Add("DD Details");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                CmbPymtRcvd.Items.Clear();
                CmbPymtRcvd.Items.Add("---ALL---");
                CmbPymtRcvd.Items.Add("Delivered");
                CmbPymtRcvd.Items.Add("Not Delivered");
                CmbPymtRcvd.Text = CmbPymtRcvd.Items[0].ToString();
                // This FillGV runs after CmbPymtRcvd is reset to "---ALL---", so delivery status
                // does not narrow this first load.
                FillGV(false);

                // From here on, the filter controls, the Filter button and Enter reload the grid.
                FilterFlag = "T";
                amPeriod.Focus();
                }
                // The context menu object is shared through Program.oGlobal, so it is cleared and
                // rebuilt with this form's handlers on each activation.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads only voucher GvId, with every other filter left at its default, and swaps that row
        /// into dt in place of the old one. If the read returns nothing, dt keeps its rows but is
        /// still re-sorted, rebound and re-totalled. This method has no catch of its own, so its
        /// exceptions reach the catch in Activated.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtTemp = new DataTable();
            ABM6_Voucher.Defination.Filter oFilter = new ABM6_Voucher.Defination.Filter();
            oFilter.EditId = GvId;
            string str = ObjPYMTAgencyDL.ReadAllAgency_WELNEFEN_Datatable(ref dtTemp, oFilter, false);
            if (dtTemp.Rows.Count > 0)
            {
                // dRow[0] requires the edited voucher to still be in dt.
                DataRow[] dRow = dt.Select("V_Id='" + GvId + "'");
                int sno = dt.Rows.IndexOf(dRow[0]);

                dt.Rows.RemoveAt(sno);
                // ImportRow appends the fresh row at the end, so the sort below puts it back in
                // date and voucher number order.
                dt.ImportRow(dtTemp.Rows[0]);
            }
            DataView dv = new DataView(dt);
            dv.Sort = " V_date Asc, V_VchNo Asc";
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;

            Calculate_GridTotal();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which clears the shared selection ids.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// KeyPreview is on, so this sees keys typed in any child control. Enter (13) reloads once
        /// FilterFlag is "T". Esc (27) only reassigns CancelButton.
        /// </summary>
        private void frmPaymentITAList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)13)
                {
                    if (FilterFlag == "T")
                    {
                        FillGV(false);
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
        /// Reloads when the cash/bank account changes, but only after first setup.
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(false);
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
        /// Despite its name, the designer wires this to the alstSupp picker's ShowList event. It
        /// places the popup relative to gbWork, sets the account group to
        /// Program.oGlobal.GrpSupplier, and sets a 420 by 350 size and a list section name.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstSupp.X_Axis = gbWork.Location.X + 90;
                alstSupp.Y_Axis = gbWork.Location.Y + 120;
                alstSupp.objCmp = Program.MyCmp2;
                alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                alstSupp.W_Width = 420;
                alstSupp.H_Height = 350;
                alstSupp.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Wired to alstSupp's SelIndexChanged. A new supplier pick reloads the grid once setup is
        /// done.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(false);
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
        /// Before the first load finishes, the Filter button does nothing.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(false);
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
        /// Dispatches on the chosen print entry. Both slip entries go to PrintPaymentSlip, which
        /// picks the report file by the same text. "PaymentList" and "DD Details" run the handlers
        /// of the hidden button4 and button5, so those stay reachable from here.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                string str = cmbPrintList.Text.ToString();
                if (str == "PaymentSlip")
                {
                    PrintPaymentSlip();
                }
                else if (str == "PaymentSlip1")
                {
                    PrintPaymentSlip();
                }
                else if (str == "PaymentList")
                {
                    button4_Click(sender, e);
                }
                else if (str == "DD Details")
                {
                    button5_Click(sender, e);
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
        /// Prints a slip for every ticked voucher. It clears the report tables, then inserts each
        /// ticked voucher into one of two report tables, and opens the report with
        /// Program.oGlobal.MacId as its first parameter. Afterwards all ticks are cleared.
        /// </summary>
        public void PrintPaymentSlip()
        {
            try
            {
                // The report tables are emptied before the inserts below, so the report shows only
                // this print's vouchers. The variable i is reused later as a loop counter.
                int i = ObjPYMTAgencyDL.Delete_Rpt_reference();
                ObjPYMTAgencyDL.Delete_Fromrpt_vouchers();
                int i2 = dataGridView1.Rows.Count;

                List<long> INVIdList = new List<long>();
                List<string> OnAccList = new List<string>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // On the total row V_Id is empty, so printing with that row current shows this
                // message and stops.
                if (dataGridView1["V_Id", dr.Index].Value == null)
                {
                    MessageBox.Show("Select Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                // The Y or N flag follows the With Address checkbox and is passed to each
                // report-table insert.
                char chWithAdd = 'Y';
                if (chkWithAddress.Checked)
                {
                    chWithAdd = 'Y';
                }
                else
                {
                    chWithAdd = 'N';
                }

                // The loop includes the total row. Its tick cell is never set by Select All or
                // CellClick, and Convert.ToBoolean of null is false, so it is not collected.
                for (i = 0; i < i2; i++)
                {
                    // Ticks are stored as the integers 1 and 0, and Convert.ToBoolean turns 1 into
                    // true.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        INVIdList.Add(long.Parse(dataGridView1["V_Id", i].Value.ToString()));
                        OnAccList.Add(dataGridView1["V_AgainInvNo", i].Value.ToString());
                    }
                }
                int n = INVIdList.Count;

                if (n == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

               
                if (n > 0)
                {
                    for (i = 0; i < n; i++)
                    {
                        long intInvId = Convert.ToInt64(INVIdList[i].ToString());
                        string chkIfOnAcc = OnAccList[i].ToString();
                        // A non-empty V_AgainInvNo sends the voucher to InsertData_rpt_vouchers
                        // with "PYMT". An empty one sends it to InsertData_rpt_vouchersOnAcc with
                        // "PAYMENT".
                        if (chkIfOnAcc.Length > 0)
                        {
                            ObjPYMTAgencyDL.InsertData_rpt_vouchers(intInvId, "PYMT", chWithAdd);
                        }
                        else
                        {
                            ObjPYMTAgencyDL.InsertData_rpt_vouchersOnAcc(intInvId, "PAYMENT", chWithAdd);
                        }
                    }

                    string reportname = "Payment.rpt";

                    // "PaymentSlip" uses Paymentagency.Rpt and "PaymentSlip1" uses
                    // Paymentagency1.Rpt.
                    reportname = "Paymentagency.Rpt";
                    if (cmbPrintList.Text == "PaymentSlip1")
                    {
                        reportname = "Paymentagency1.Rpt";
                    }

                    Reports.Master.rptViewerCustomer ObjView = new Reports.Master.rptViewerCustomer();

                    ObjView.ReportName = reportname.ToString();
                    ObjView.ReportPath = Program.oGlobal.RptPath;
                    ObjView.ParameterFieldCount = 3;
                    ObjView.item[0] = Program.oGlobal.MacId.ToString();                  
                    ObjView.Show();

                    // Unchecking Select All raises CheckedChanged, which clears every row but the
                    // last. The loop below then sets every row, the total row included, to 0.
                    chkSelectAll.Checked = false;
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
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

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the tick cell to 1 or 0 on every row except the last (total) row. Rows hidden by a
        /// search are set too.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSelectAll.Checked)
            {
                int RowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < RowCount - 1; i++)
                {
                    dataGridView1[0, i].Value = 1;
                }
            }
            else if (!chkSelectAll.Checked)
            {
                int RowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < RowCount - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// The grid is read-only, so this click toggles column 0 in place of the checkbox. Clicks
        /// on headers and on the total row are ignored. Example: an unset cell is first set to 0;
        /// since "0" is not "1", it then becomes 1, so a first click ticks the row.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }

                DataGridViewCell oCurrentCell = dataGridView1.CurrentCell;
                // TotCol holds the number of grid rows, not columns.
                int TotCol = dataGridView1.Rows.Count;
                int Col = oCurrentCell.ColumnIndex;
                int Row = oCurrentCell.RowIndex;

                if (Row == TotCol - 1)
                {
                    return;
                }

                if (dataGridView1[0, oCurrentCell.RowIndex].Value == null)
                {
                    dataGridView1[0, oCurrentCell.RowIndex].Value = 0;
                }

                if (dataGridView1[0, oCurrentCell.RowIndex].Value.ToString() == "1")
                {
                    dataGridView1[0, oCurrentCell.RowIndex].Value = 0;
                }
                else
                {
                    dataGridView1[0, oCurrentCell.RowIndex].Value = 1;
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
        /// Sends the ticked, visible vouchers to rptPaymentAgecyList.rpt as the comma-joined StrIds
        /// parameter. Example: ticked ids 12 and 40 build "12,40,", and the trailing comma is cut
        /// to give "12,40". With no ticks a message is shown and no report opens.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                string newString = "";
                int i2 = dataGridView1.Rows.Count - 1;
                StringBuilder sbIds = new StringBuilder(newString);
                for (int i = 0; i < dataGridView1.Rows.Count;i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;

                        // Rows hidden by the search box are skipped even when ticked.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            ID = Int64.Parse(dataGridView1["V_Id", i].Value.ToString());
                            sbIds.Append(ID.ToString() + ",");
                        }

                    }
                }

                if (sbIds.Length > 0)
                {
                    newString = sbIds.ToString();
                    newString = newString.Substring(0, newString.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // HeaderVisible is "Y" when With Address is checked and "N" otherwise.
                string strpans = "Y";
                if (chkWithAddress.Checked)
                {
                    strpans = "Y";
                }
                else
                {
                    strpans = "N";
                }
              
                // With true, FillGV runs the query for the current filters without rebinding the
                // grid; dt is then put back so it still matches the grid. The report itself gets
                // only the ids and the HeaderVisible flag.
                DataTable dtBound = dt;
                string abc = FillGV(true);
                dt = dtBound;
                ABM_6.Reports.Master.rptViewer ObjView = new ABM_6.Reports.Master.rptViewer();
                ObjView.ReportName = "rptPaymentAgecyList.rpt";
                ObjView.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> lst = new List<AmisysItem>();
                lst.Add(new AmisysItem("HeaderVisible", 0, strpans, 0));
                lst.Add(new AmisysItem("StrIds", 0, newString, 0));

                ObjView.ParameterList = lst;
                ObjView.Show();
            }

            catch(Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the V_Id of every ticked row as a comma-joined string and puts the count in
        /// intSelRecs. Example: ticks on ids 7 and 9 return "7,9" with a count of 2. It returns ""
        /// when nothing is ticked and null after a reported exception. Hidden rows are included.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int i = dataGridView1.Rows.Count;
                string newString = "";
                StringBuilder sbIds = new StringBuilder(newString);
                intSelRecs = 0;
                for (int j = 0; j < i; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        long ID = 0;
                        ID = Int64.Parse(dataGridView1["V_Id", j].Value.ToString());
                        sbIds.Append(ID.ToString() + ",");
                        intSelRecs = intSelRecs + 1;
                    }
                }

                if (intSelRecs > 0)
                {
                    newString = sbIds.ToString();
                    newString = newString.Substring(0, newString.Length - 1);
                }
                else
                {
                    newString = "";
                }

                return newString;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds the "DD Details" report: it clears the invoice report table, writes the ticked
        /// vouchers into it, and opens PaymentListSuppWise.rpt with Program.oGlobal.MacId.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                // Delete_rpt_invoice(0) runs before the selection check, so it runs even when
                // nothing gets printed.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                char Chk = 'Y';
                if (!chkWithAddress.Checked)
                {
                    Chk = 'N';
                }
                string BidIds = "";
                int SelectedRecords = 0;
                BidIds = Get_Selected_Invoices(ref SelectedRecords);
                // A null return from Get_Selected_Invoices is not "", so it goes on past this
                // check.
                if (BidIds == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dataGridView1.Focus();
                    return;
                }

                List<AmisysItem> LstBank = new List<AmisysItem>();
                // Only the first account of the bank group, LstBank[0], is passed on, so at least
                // one bank account must exist.
                LstBank = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());


                // The dates go as text in the current culture's short date format.
                string fromdt = amPeriod.FromDate.ToShortDateString();
                string todt = amPeriod.ToDate.ToShortDateString();

                Program.ObjInvoiceDL.Insert_Draft_In_RptInvoiceNew(BidIds, LstBank[0].Value, Chk, "IS", fromdt, todt);

                Reports.Master.rptViewerCustomer ObjView = new Reports.Master.rptViewerCustomer();

                ObjView.ReportName = "PaymentListSuppWise.rpt";
                ObjView.ReportPath = Program.oGlobal.RptPath;
                ObjView.ParameterFieldCount = 3;
                ObjView.item[0] = Program.oGlobal.MacId.ToString();                
                ObjView.Show();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }            
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Lets through digits and backspace (8). The minus key (45) is allowed only while the box
        /// has no "-" yet, so at most one hyphen can be typed. Example: after "12", "-" is
        /// accepted; a second "-" is rejected.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != 45))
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

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// "type what you looking" is the placeholder text. Any other text, including an empty box,
        /// is applied by AmiGridView.Serch and the totals are redone. An empty box then gets the
        /// placeholder back, so the next leave does not search.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_GridTotal();
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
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
        /// Reloads for the chosen user once setup is done.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(false);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

               

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Despite its name, this is wired to the alstCustomer picker's ShowList event. It opens
        /// the popup 490 pixels right of gbWork and lists the Program.oGlobal.GrpCustomer account
        /// group.
        /// </summary>
        private void alstCust_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 490;
                alstCustomer.Y_Axis = gbWork.Location.Y + 120;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Wired to alstCustomer's SelIndexChanged. A customer pick reloads the grid once setup is
        /// done.
        /// </summary>
        private void alstCust_SelIndexChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(false);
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
        /// Clears the shared customer, item, supplier and agent selection ids held in
        /// Program.oGlobal.
        /// </summary>
        private void frmPaymentITAList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The new instance starts with blnInitDone false and FilterFlag "F", so its first
            // activation runs the full setup again.
            Program.frmZPaymentList = new frmPaymentITAList();
        }

        /// <summary>
        /// Counts the ticked data rows (not the total row) and reports the id and row of the last
        /// one seen. It stops as soon as a second tick is found. Example: ticks on rows 1 and 4
        /// return a count of 2 with intRow 4. With no ticks, intID keeps its previous value and the
        /// count is 0.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int i = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int j = 0; j < i - 1; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {

                        intID = long.Parse(dataGridView1["V_Id", j].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = j;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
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

        private void chkOnAcc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(false);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkOnAccount_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads with the new delivery status once setup is done. FillGV reports its own errors,
        /// so this handler has no catch.
        /// </summary>
        private void CmbPymtRcvd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                FillGV(false);
            }
        }
    }
}

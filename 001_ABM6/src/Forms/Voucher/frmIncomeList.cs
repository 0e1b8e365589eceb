/*
 * Lists income vouchers in a grid and lets the user tick rows to edit, delete or print them. Each
 * Activated event does one of two things. Usually it runs the full setup: it builds the grid
 * columns, fills the account, user and print combos while FilterFlag is "F", sets the period from
 * the company INI file and then calls FillGV. When intRow and GvId still hold the row chosen by
 * Edit or Delete, it only calls FillGV. FillGV reads every filter control, passes them to
 * IncomeDL.ReadAll_DataTable, binds the returned table and writes the V_Amt total into the grid's
 * trailing row. The loops that collect ticked rows from column 0 stop before that trailing row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Voucher.DataLayer;
using ABM6_Account;
using System.Security.Principal;
using ABM_6.Reports.Master;
using ABM_6.Properties;
using ABM6_Utilites;


namespace ABM_6.Forms.Voucher
{
    using Account = ABM6_Account.Account;

    /// <summary>
    /// One instance is held in Program.frmZIncomesList, and FormClosed swaps in a new one. Each
    /// reopening therefore starts with intRow at -1, GvId at 0 and FilterFlag at "F".
    /// </summary>
    public class frmIncomeList : Form
    {
        /// <summary>
        /// Each catch block fills this with the form name, method name, error message and source.
        /// The text is then shown in a message box and written to the exception log.
        /// </summary>
        string LogMessage;

        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Every FillGV call sets these to the yyyy-MM-dd form of amPeriod's from and to dates, so
        /// after a reload they hold the bounds of the query last sent.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Id of the voucher that Edit or Delete acts on, read from the V_Id cell of the chosen
        /// row. Delete_Function passes it to IncomeDL.Delete, and Activated resets it to 0 after
        /// its reload-only pass.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Table returned by the last FillGV query. The search handlers build their views from it,
        /// and FillGV puts a new table here on every reload.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// "T" lets combo selection changes reload the grid. "F" is held while Activated refills
        /// the combos, because setting each combo's Text selects its first item and raises
        /// SelectedIndexChanged, which would otherwise start a query per combo.
        /// </summary>
        string FilterFlag = "F";

        /// <summary>
        /// btnDate, both date pickers, cmbPeriod, cmbmonth, label1, label3 and button2 are created
        /// with Visible set to false. The date range used by the query comes from amPeriod.
        /// </summary>
        private Button btnDate;
        private DateTimePicker dtpDateEnd;
        private DateTimePicker dtpDateStart;
        private ComboBox cmbReceipt;
        private GroupBox gbMain;
        private ComboBox cmbIncome;
        private ComboBox cmbmonth;
        private Label label3;
        private ComboBox cmbPeriod;
        private Label label1;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private Panel pnlHeader;
        private Label lblHeader;
        private Panel pnlFooter;
        private Button button2;
        private Button btnCancel;
        private Button btnDelete;
        private Button btnEdit;
        private Label label2;
        private Button btnfilter;
        private TextBox txtInvNo;
        private Label label4;
        private Label label5;
        private Button btnPrint;
        private CheckBox chkSelectAll;
        private Label label6;
        private TextBox txtChqNo;
        private Label label10;
        private Label label7;
        private TextBox txtVchFlag;
        private TextBox txtSerch;
        private PictureBox imgSerch;
        private Label label8;
        private ComboBox CmbUser;
        private GroupBox gbWork1;
        /// <summary>
        /// Built when the form is constructed, so Program.MyCmp2 and Program.oGlobal are read at
        /// that moment, including for the new instance that FormClosed creates.
        /// </summary>
        private ABM6_Voucher.DataLayer.IncomeDL ObjIncomeDL = new ABM6_Voucher.DataLayer.IncomeDL(Program.MyCmp2, Program.oGlobal);
        public string SaveFlag = "Edit";
        /// <summary>
        /// Index of the grid row chosen by Edit, Delete or Get_Selected_Invoices, where -1 means
        /// none. A value of 0 or more together with GvId above 0 makes Activated only reload the
        /// grid.
        /// </summary>
        public int intRow = -1;
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Period picker whose FromDate and ToDate are the only date bounds FillGV sends. Activated
        /// sets its mode, dates and month on each full setup.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        /// <summary>
        /// Its selected text, "Print" or "VouchersList", decides which report btnPrint_Click opens.
        /// </summary>
        private ComboBox cmbPrintList;
        /// <summary>
        /// Set to checked at the end of every full Activated pass and sent to the reports as Y or
        /// N.
        /// </summary>
        private CheckBox chkWithAddress;
        private GroupBox groupBox1;
        /// <summary>
        /// Designer container, released by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only creates the controls. Columns, combos, period and data are all set up later by
        /// Activated.
        /// </summary>
        public frmIncomeList()
        {
            InitializeComponent();
        }

        //******* Fill Combo User *****
        public void Fill_ComboUser()
        {
            try
            {
                // Clearing first keeps repeated setups from adding the users a second time.
                this.CmbUser.Items.Clear();
                // The placeholder "User" item has value 0. FillGV recognises it by its text, so
                // the two strings must stay the same.
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if(Program.lstUser.Count>0)
                {
                // Adds one item per entry in Program.lstUser, with the user name as text and the
                // user id as value.
                for (int i = 0; i < Program.lstUser.Count; i++)
                {
                    CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                }
                }
                // Setting Text to the first item selects the placeholder and raises
                // SelectedIndexChanged. During Activated FilterFlag is still "F" at this point, so
                // no query runs.
                CmbUser.Text = CmbUser.Items[0].ToString();

            }
            catch (Exception err)
            {
                // Every handler follows the same pattern: the error is shown, logged, and
                // swallowed, so the form stays open after a failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Themes the form, applies rights and logs, but loads no data. Loading is left to
        /// Activated.
        /// </summary>
        private void frmIncomeList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // User rights are applied on both Load and Activated, so they are re-evaluated
                // each time the form comes to the front.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {
                // Removing the old columns first stops each full Activated pass from stacking a
                // second copy of the layout.
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The columns, including the check column at index 0 and V_Id, V_VchNo and V_Amt,
                // come from the "IncomeList" layout. The handlers here index those names and
                // column 0 directly.
                AmiGridView.SetGridViewList("IncomeList", ref dataGridView1, "T");

                // Rows leave the grid only through Delete, which removes the voucher in the data
                // layer and then reloads.
                dataGridView1.AllowUserToDeleteRows = false;
                // With automatic generation off, binding dt in FillGV shows only the columns from
                // the layout, not one per table column.
                dataGridView1.AutoGenerateColumns = false;
                // AllowUserToAddRows must stay true, because the trailing row it creates holds the
                // total.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads every filter control afresh, queries the data layer, rebinds the grid and writes
        /// the total. Setup, each filter handler, the Enter key and Delete_Function all call it. An
        /// exception while parsing the filters is shown and logged, and the grid keeps its previous
        /// binding.
        /// </summary>
        public void FillGV()
        {
            try
            {
                // These start at 0, so a filter that is left untouched goes to the data layer as
                // 0.
                int ChqNo = 0;
                int IncomeAccId = 0;
                int ReceiptAccId = 0;
                // A new table is made on each call, but the grid switches to it only at the
                // DataSource line below. An error before that point leaves the grid on the
                // previous table.
                dt = new DataTable();
                DateTime SDate = amPeriod.FromDate;
                // Dates go to the data layer as yyyy-MM-dd strings. They are taken from amPeriod
                // each time, not from the public SDate/EDate fields, which these locals hide.
                strSDate = SDate.ToString("yyyy-MM-dd");
                DateTime EDate = amPeriod.ToDate;
                // This format drops the time part of ToDate, such as the DateTime.Now that
                // Activated sets, so the range ends on that day's date.
                strEDate = EDate.ToString("yyyy-MM-dd");
                // int.Parse throws on text that is not a whole number within int range, and the
                // catch below then ends this reload.
                if (this.txtChqNo.Text != "")
                {
                    // An empty cheque box sends 0, and FillGV treats 0 the same way as the "All"
                    // entries of the combos.
                    ChqNo = int.Parse(this.txtChqNo.Text.ToString());

                }
                long UserId = 0;
                // The placeholder "User" item carries 0, so with the placeholder selected UserId
                // stays 0 and no user is picked.
                if (CmbUser.Text != "User")
                {
                   // SelectedItem is the AmisysItem built from Program.lstUser, and its Value is
                   // that user's id.
                   UserId= ((AmisysItem)CmbUser.SelectedItem).Value;
                }

                // Both account combos start with an "All" item whose value is 0, so choosing it
                // sends 0 as the account id.
                if (cmbIncome.Text != "")
                {
                    // Value is turned into text and parsed back as an int, so account ids must fit
                    // in int.
                    IncomeAccId = int.Parse(((AmisysItem)cmbIncome.SelectedItem).Value.ToString());

                }
                if (cmbReceipt.Text != "")
                {
                    ReceiptAccId = int.Parse(((AmisysItem)cmbReceipt.SelectedItem).Value.ToString());
                }
                // x and y are the text bounds of the range. They start as "0" for the case where
                // one side of the dash is empty.
                string x = "0";
                string y = "0";
                string MyInvNoFrom = "";
                string MyInvNoTo = "";
                if (this.txtInvNo.Text.ToString() != "")
                {
                    string InvRange = this.txtInvNo.Text.ToString();
                    // A voucher number range is typed as "from-to". Both ends default to "0" when
                    // missing, so "-50" gives 0..50, "50-" gives 50..0 and is swapped to 0..50,
                    // and "120-95" is swapped to 95..120.
                    if (InvRange.Contains("-"))
                    {
                        // Example: for "10-25", len is 5 and position is 2, so x becomes "10", y
                        // becomes "25" and no swap is needed. A lone "-" leaves both ends at "0"
                        // and gives 0..0.
                        int len = InvRange.Length;
                        int position = InvRange.IndexOf("-");

                        // A position of 0 means the dash is the first character, so x keeps "0".
                        if (position > 0)
                            x = InvRange.Substring(0, position);

                        //this checks that - is not last character 
                        if (len != position + 1)
                            y = InvRange.Substring(position + 1);
                        string temp = "";
                        // The bounds are compared as numbers, not as text. "9-10" therefore stays
                        // 9..10, even though "9" sorts after "10" as text.
                        if (long.Parse(x) > int.Parse(y))
                        {
                            temp = x;
                            x = y;
                            y = temp;
                        }
                        // The bounds go to the data layer as strings, and after the swap
                        // MyInvNoFrom is never greater than MyInvNoTo.
                        MyInvNoFrom = x.ToString();
                        MyInvNoTo = y.ToString();
                    }
                    else
                    {
                        // A single number N filters the range N..N.
                        x = this.txtInvNo.Text;
                        y = this.txtInvNo.Text;
                        MyInvNoFrom = x.ToString();
                        MyInvNoTo = y.ToString();
                    }
                }
                else
                {
                    // Empty bounds are passed when no voucher number is typed.
                    MyInvNoFrom = "";
                    MyInvNoTo = "";
                }

                // All filters go in one call: both dates, both account ids, the voucher number
                // bounds, the cheque number, the flag text as typed and the user id. dt is filled
                // through ref.
                ObjIncomeDL.ReadAll_DataTable(ref dt, strSDate, strEDate, IncomeAccId, ReceiptAccId, MyInvNoFrom, MyInvNoTo, ChqNo, txtVchFlag.Text,UserId);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Rebinding replaces any DataView that txtSerch_Leave bound, so after a reload the
                // grid shows the whole new table.
                dataGridView1.DataSource = dt;
                // With no rows the total is skipped and the trailing row stays empty.
                if (dt.Rows.Count > 0)
                {
                    // Compute returns DBNull when every V_Amt is null, and DBNull prints as an
                    // empty string, so that case leaves the total cell blank.
                    if (dt.Compute("Sum(V_Amt)", "") != null && dt.Compute("Sum(V_Amt)", "").ToString() != "")
                    {
                        // The sum lands in the trailing row, which has no V_Id. That row is why
                        // every selection, edit and print loop skips Rows.Count - 1.
                        dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                    }
                }
                // The colours are applied even when there are no rows, because the trailing row
                // always exists while AllowUserToAddRows is true.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same guard as the combo handlers, so nothing reloads while Activated is still
        /// filling the filters.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
              // The period control reloads the grid only after setup has finished.
              if (FilterFlag == "T") { FillGV(); }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_IncomeAccName()
        {
            try
            {
                // Clearing first keeps repeated setups from listing the accounts twice.
                cmbIncome.Items.Clear();
                List<Account> lst = new List<Account>();

                // The two group numbers are joined with a comma into one argument. The three empty
                // strings fill the remaining parameters.
                lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.grpdirectInc + "," + Program.oGlobal.grpIndirectInc, "", "", "");
                int Id = 0;
                // Value 0 stands for "All" income accounts, which are drawn from the direct and
                // indirect income groups.
                cmbIncome.Items.Add(new AmisysItem("-------   All   -------", Convert.ToInt32(Id)));
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        {
                            // Text is the account name, and the value is the account id that
                            // FillGV sends.
                            cmbIncome.Items.Add(new AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId));
                        }
                    }
                    // The "All" item is selected only when accounts exist. With none, the combo
                    // shows nothing selected and FillGV sends 0 for its empty text.
                    cmbIncome.Text = cmbIncome.Items[0].ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ReceipType()
        {
            try
            {
                // Cleared first for the same reason as the income combo.
                cmbReceipt.Items.Clear();
                List<Account> lst = new List<Account>();

                // Receipt accounts are taken from the cash, bank and card groups. The "All" item
                // has value 0.
                lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpCash + "," + Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCard, "", "", "");

                cmbReceipt.Items.Add(new AmisysItem("---All----", 0));
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        // Uses the same text and value layout as the income combo.
                        cmbReceipt.Items.Add(new AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId));
                    }
                    // As with the income combo, the "All" item is selected only when accounts
                    // exist.
                    cmbReceipt.Text = cmbReceipt.Items[0].ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fires on every selection change, including the ones made during setup. FilterFlag lets
        /// only the changes made after setup reload the grid.
        /// </summary>
        private void cmbIncome_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { FillGV(); }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Guarded in the same way as the income combo.
        /// </summary>
        private void cmbReceipt_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { FillGV(); }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //*** Edit

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Also reached from the Edit entry of the shared context menu built in Activated.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Count of ticked rows, filled by Get_Selected_Invoices only when CurrentRowFlag
                // is "T".
                int intSelRecs = 0;
                // With CurrentRowFlag "T", Edit and Delete act on exactly one ticked row.
                // Otherwise they act on the current row, as long as it is not the total row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // On return intSelRecs is 0, 1 or 2. With exactly 1, GvId and intRow point at
                    // the single ticked row.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs != 1)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // All ticks are cleared after a wrong selection, so the user starts the
                        // selection again.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // This clearing loop covers every row, the trailing row included.
                            dataGridView1[0, i].Value = 0;

                        }
                        dataGridView1.Focus();
                        // Focus goes back to the tick cell of the current row.
                        dataGridView1.CurrentCell = dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row the action does nothing.
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The total row has no V_Id, so the action returns without doing anything.
                    if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // V_Id is read as text and parsed as a long.
                        GvId = long.Parse(this.dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // intRow comes either from Get_Selected_Invoices or from the current row. Both
                // paths set it before this point.
                string VchNo = this.dataGridView1["V_VchNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + VchNo);

                // A new edit form is created on each Edit and opened in "Edit" mode inside this
                // form's MDI parent.
                frmIncomeNew ObjNew = new frmIncomeNew();
                ObjNew.SaveFlag = "Edit";
                // intRow and GvId stay set after the edit form opens, which makes the next
                // Activated only reload the grid.
                ObjNew.IncomeId = GvId;
                ObjNew.MdiParent = MdiParent;
                ObjNew.Show();
                // The edit form is shown before its controls are filled from IncomeId.
                ObjNew.Fill_ControlsWithData();
                ObjNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //*** Delete

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The row is chosen by the same two paths as in btnEdit_Click. This handler is
                // also reached from the context menu's Delete entry.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs != 1)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;

                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                    {
                        // Delete leaves intRow and GvId set just as Edit does, so the next
                        // Activated after a delete takes the reload-only branch.
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(this.dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Nothing is deleted until the user answers Yes. With YesNo buttons, these two
                // cases are the only results.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        Delete_Function();

                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // GvId must already hold the id of the row that was confirmed in btnDelete_Click.
                ObjIncomeDL.Delete(GvId);
                // The success message is modal and shown before FillGV runs, so the deleted row
                // stays in the grid until the message is closed.
                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                
                Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
                // The grid is reloaded so the deleted voucher and the total are refreshed.
                FillGV();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboPrint()
        {
            try
            {
                // Cleared first so repeated setups do not duplicate the two entries.
                this.cmbPrintList.Items.Clear();
                this.cmbPrintList.Items.Add("Print");
                this.cmbPrintList.Items.Add("VouchersList");
                // "Print" is selected by default, so btnPrint_Click opens Voucher1.rpt unless
                // VouchersList is picked.
                this.cmbPrintList.Text = this.cmbPrintList.Items[0].ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmIncomeList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // A row index together with a voucher id means the form is being re-activated
                // after the edit form opened from here. Only the grid is reloaded and both values
                // are reset, so the next activation runs the full setup again.
                if (intRow >= 0 && GvId > 0)
                {
                    FillGV();
                    this.intRow = -1;
                    this.GvId = 0;
                    // This return also skips the context menu rebuild, the focus move and the With
                    // Address reset below, so those run only on full passes.
                    return;
                }
                else
                {
                    // The full setup runs on first show and on every activation that did not
                    // follow an edit.
                    FilterFlag = "F";
                    // Esc closes the form through btnCancel, which is set as the cancel button on
                    // each full pass.
                    this.CancelButton = btnCancel;
                    // Columns are rebuilt before the combos and the query, so the V_Amt column
                    // that FillGV writes to exists when dt is bound.
                    AddColumns();
                    amPeriod.Period = "DATEWISE";
                    // These dates are defaults for amPeriod. The INI settings below replace them.
                    amPeriod.FromDate = DateTime.Now.AddDays(-4);
                    amPeriod.ToDate = DateTime.Now.AddDays(1);

                    // Filled while FilterFlag is "F", so each combo gets its first item selected
                    // without a query.
                    fill_IncomeAccName();
                    Fill_ReceipType();
                    Fill_ComboUser();

                    // From here on, combo changes reload the grid.
                    FilterFlag = "T";
                    Fill_ComboPrint();
                    // The INI setting "M" selects the financial period from Program with all
                    // months. Any other value keeps a date range of the last PeriodDays days,
                    // which defaults to 7.
                    string Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "IncomeList", "Period", "D");
                    // Both values come from the "IncomeList" section of the company INI file. A
                    // PeriodDays value that is not a whole number throws, and the catch then skips
                    // the query and the menu rebuild below.
                    int PeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "IncomeList", "PeriodDays", "7"));
                    if (Period == "M")
                    {
                        // The financial period's dates come from Program.FromDate and
                        // Program.ToDate, and Month is set to the "All" entry.
                        amPeriod.FromDate = Program.FromDate; 
                        amPeriod.ToDate = Program.ToDate;
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                        amPeriod.Month = "-------All-------";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        // Today's month, year and day of the month are used to build the start
                        // date of the range.
                        string mm = System.DateTime.Now.Month.ToString();
                        string yy = System.DateTime.Now.Year.ToString();
                        int Days = System.DateTime.Now.Day;
                        string sDate;
                        // The range stays inside the current month. On day 20 with 7 days it
                        // starts on the 13th, and on day 5 it starts on the 1st.
                        if (Days > PeriodDays)
                        {
                            sDate = (Days - PeriodDays) + "/" + mm + "/" + yy;
                        }
                        else
                        {
                            sDate = "01" + "/" + mm + "/" + yy;
                        }

                        // The string is built with unpadded day and month, such as "13/6/2024", so
                        // the format must be d/M/yyyy with the invariant culture.
                        amPeriod.FromDate = DateTime.ParseExact(sDate, "d/M/yyyy", CultureInfo.InvariantCulture);
                        amPeriod.ToDate = System.DateTime.Now;
                    }

                    // The single query of the full setup runs here, once every filter holds its
                    // final value.
                    FillGV();
                }
                // The shared context menu is rebuilt on every activation so that its Edit, Delete
                // and Print entries run this form's handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                // Each entry gets its image from Resources and is wired to this form's Edit,
                // Delete or Print handler.
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, new System.EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, new System.EventHandler(this.btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, new System.EventHandler(this.btnPrint_Click));

                // The grid uses the shared menu, so a right-click offers the three actions.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // Focus moves to the period picker.
                amPeriod.Focus();
                // With Address is ticked again on every full pass, so a box cleared earlier does
                // not carry over into the next setup.
                this.chkWithAddress.Checked = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Button click event for cancel button;
        /// it close currant Form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which clears the shared selected ids and replaces the
                // Program instance.
                this.Close();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// key esc is shortkey for btnCancel_Click(),
        /// </summary>
        private void frmIncomeList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Pressing Esc assigns btnCancel as the cancel button. Enter reloads the grid, and
                // the form receives both keys first because KeyPreview is on.
                if (e.KeyChar == (char)27) // For Esc key 
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)13)
                {
                    FillGV();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmIncomeList_KeyUp(object sender, KeyEventArgs e)
        {
           
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The cheque and voucher number boxes have no change handlers. Editing them does not
        /// reload by itself, and the new values take effect when this button or Enter calls FillGV.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Also reached from the Print entry of the shared context menu.
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                // The print mode follows the text of cmbPrintList, so the strings must match the
                // items added in Fill_ComboPrint.
                string PrintType = cmbPrintList.Text.ToString();
                // Any other text runs neither report.
                if (PrintType == "Print")
                {
                    Print_Voucher();
                }
                else if (PrintType == "VouchersList")
                {
                    Print_VoucherList();
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a report from a per-machine table. It collects the ticked, visible ids, deletes
        /// the rows stored for Program.oGlobal.MacId and inserts one row per voucher with type
        /// "INCOME" and the address flag. It then opens Voucher.rpt with the machine id.
        /// </summary>
        private void Print_Report()
        {
            try
            {              
                
                long a = 0;
                List<long> CheckId = new List<long>();
                // n leaves out the trailing total row.
                int n = this.dataGridView1.Rows.Count - 1;
                for (int i = 0; i < n; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            CheckId.Add(long.Parse(dataGridView1["V_Id", i].Value.ToString()));
                        }
                    }
                    else
                    {
                        // a keeps the id of the last row left unticked.
                        a = Convert.ToInt64(dataGridView1["V_Id", i].Value.ToString());
                    }
                }
                if (CheckId.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record To Print", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.dataGridView1.Focus();
                    return;
                }
                // The report rows stored for this machine are cleared before the selected vouchers
                // are inserted, so the report shows only this selection.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                // 'Y' or 'N' follows the With Address box.
                char ch = 'Y';
                if (!this.chkWithAddress.Checked)
                    ch = 'N';
                for (int i = 0; i < CheckId.Count; i++)
                {
                    long VchId = long.Parse(CheckId[i].ToString());
                    Program.ObjVoucherDL.InsertData_In_RPTVoucher(VchId, "INCOME", ch);
                }
                string Report = "Voucher.rpt";
                
                Reports.Master.rptViewerCustomer objNew = new Reports.Master.rptViewerCustomer();
                objNew.ReportName = Report.ToString();
                objNew.ReportPath = Program.oGlobal.RptPath;
                // The parameter count is set to 3, but only item[0] is filled, with this machine's
                // id.
                objNew.ParameterFieldCount = 3;
                objNew.item[0] = Program.oGlobal.MacId.ToString();
                objNew.Show();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A click toggles the check column between 1 and 0. Clicks on the total row are
                // ignored.
                if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                {
                    // The ints 1 and 0 written here are what Convert.ToBoolean reads as ticked and
                    // unticked in the selection loops. A null cell counts as unticked and becomes
                    // 1.
                    if (dataGridView1[0, this.dataGridView1.CurrentRow.Index].Value != null && dataGridView1[0, this.dataGridView1.CurrentRow.Index].Value.ToString() == "1")
                    {
                        dataGridView1[0, this.dataGridView1.CurrentRow.Index].Value = 0;

                    }
                    else
                    {
                        dataGridView1[0, this.dataGridView1.CurrentRow.Index].Value = 1;
                    }

                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int Rcount;

                // Click runs after the box has toggled, so Checked already holds the new state.
                // Rows that are not visible get ticked too: the print loops skip them, but
                // Get_Selected_Invoices counts them.
                if (chkSelectAll.Checked == true)
                {
                    Rcount = dataGridView1.Rows.Count;
                    // Select All skips the total row for the same reason as the other loops.
                    for (int i = 0; i < Rcount - 1; i++)
                    {

                        dataGridView1[0, i].Value = 1;

                    }

                }
                else if (chkSelectAll.Checked == false)
                {

                    Rcount = dataGridView1.Rows.Count;
                    for (int i = 0; i < Rcount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;

                    }
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }


        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike the combos, this handler reloads without checking FilterFlag.
        /// </summary>
        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key pressed in the flag box opens the keyword picker as a modal dialog, whatever
        /// the key.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                
                AmisysItem SelItem;
                // A new picker is made each time and disposed once its choice has been read.
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "VchFlag";
                // intKeyNo 23 matches the keyword group passed to FillList below.
                frm.intKeyNo = 23;

                // Key codes 65 to 90 are the letters A to Z. A typed letter seeds the picker's
                // search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lst = new List<Keyword>();
                // Keyword group 23 supplies the voucher flags. The picker opens next to the filter
                // box.
                lst = Program.ObjKeywordDL.FillList(23);

                List<AmisysItem> itemsInWardList = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    // Each keyword's text is shown, and its group number becomes the item value.
                    itemsInWardList.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));

                }
                frm.Myitems = itemsInWardList;

                // The picker is placed relative to gbWork, 640 pixels right of its left edge and
                // 30 above its top, with a size of 300 by 350.
                frm.X_Axis = gbWork.Location.X + 640;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                SelItem = frm.SelItem;
                frm.Dispose();

                // Choosing a flag sets the text, which fires TextChanged and reloads the grid. Tab
                // then moves focus on.
                this.txtVchFlag.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Example: typing 1, 2, -, 3, - leaves "12-3", because the second dash is swallowed
        /// through Handled.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The voucher number box accepts only digits, backspace (8) and a single dash.
                // Once a dash is present, another one is refused.
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8 || e.KeyChar == '-')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        #region Serach

        /// <summary>
        /// Runs when focus leaves the search box.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // An empty search box gets its placeholder back, and the grid shows every row of
                // dt again.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every other change, including clearing the box, goes to AmiGridView.Serch_New with the
        /// grid, the box and dt.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The placeholder text is not treated as a search term.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        #endregion

        /// <summary>
        /// Same FilterFlag guard, so the placeholder that Fill_ComboUser selects during setup
        /// starts no query.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T") { FillGV(); }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens VouchersList1.rpt for the ticked, visible rows. The report receives the ids as one
        /// comma-separated string.
        /// </summary>
        private void Print_VoucherList()
        {
            try
            {
                int Rcount = dataGridView1.Rows.Count;

                int intRecs = 0;

                string strIds = "";
                // The id list is built the same way as in Print_Voucher. Only the report file
                // differs.
                for (int i = 0; i < Rcount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long Id = 0;
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Id = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                strIds = strIds + Id + ",";
                                intRecs = intRecs + 1;
                            }
                        }
                    }
                }
                // With nothing ticked and visible, the user is told and no viewer opens.
                if (intRecs <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

                    return;
                }
                // The trailing comma is removed before the ids are passed to the report as
                // strIds1.
                strIds = strIds.Substring(0, strIds.Length - 1);

                string HeaderVisible = "Y";
                if (!this.chkWithAddress.Checked)
                    HeaderVisible = "N";
                Reports.Master.rptViewer objNew = new Reports.Master.rptViewer();
                objNew.ReportName = "VouchersList1.rpt";
                objNew.ReportPath = Program.oGlobal.RptPath;
                // "F" is passed as DirectPrint, and the viewer is opened with Show.
                objNew.DirectPrint = "F";
                List<AmisysItem> item = new List<AmisysItem>();
                // Three named parameters go to the report: HeaderVisible, strIds1 and StrType, the
                // last fixed to "INCOME".
                item.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                item.Add(new AmisysItem("strIds1", 0, strIds, 0));
                item.Add(new AmisysItem("StrType", 0, "INCOME", 0));
                objNew.ParameterList = item;
                objNew.Show();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens Voucher1.rpt with the same three parameters that Print_VoucherList sends.
        /// </summary>
        private void Print_Voucher()
        {
            try
            {
                // Rcount includes the trailing total row, which the loop leaves out.
                int Rcount = dataGridView1.Rows.Count;

                int intRecs = 0;

                string strIds = "";
                // Only rows that are ticked and still visible count, so rows hidden by the search
                // box are never printed.
                for (int i = 0; i < Rcount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long Id = 0;
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Id = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                strIds = strIds + Id + ",";
                                intRecs = intRecs + 1;
                            }
                        }
                    }
                }
                // With nothing ticked and visible, the user is told and no viewer opens.
                if (intRecs <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);

                    return;
                }
                // The trailing comma is removed, so ids 12, 15 and 20 are sent as "12,15,20".
                strIds = strIds.Substring(0, strIds.Length - 1);

                // The With Address box is passed to the report as HeaderVisible with the value "Y"
                // or "N".
                string HeaderVisible = "Y";
                if (!this.chkWithAddress.Checked)
                    HeaderVisible = "N";
                Reports.Master.rptViewer objNew = new Reports.Master.rptViewer();
                objNew.ReportName = "Voucher1.rpt";
                objNew.ReportPath = Program.oGlobal.RptPath;
                objNew.DirectPrint = "F";
                List<AmisysItem> item = new List<AmisysItem>();
                item.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                item.Add(new AmisysItem("strIds1", 0, strIds, 0));
                item.Add(new AmisysItem("StrType", 0, "INCOME", 0));
                objNew.ParameterList = item;
                objNew.Show();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmIncomeList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A fresh instance replaces the closed one in Program, so the next opening gets a form
            // that has not been disposed. Clearing the shared selected ids also keeps stale picks
            // from reaching other screens.
            Program.frmZIncomesList = new frmIncomeList();
        }

        /// <summary>
        /// Runs whenever a cell becomes current, so ReadOnly for the whole grid flips as the user
        /// moves between cells.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int index = e.RowIndex; //current row
            // The grid stays read-only except on the check column of a voucher row. This lets
            // users tick rows but never edit data or tick the total row.
            if (e.ColumnIndex == 0 && index != dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = false; //so we can check/uncheck checkbox
                                               
            }
            else
            {
                dataGridView1.ReadOnly = true; //so we cannot check/uncheck checkbox
               
            }
        }

        /// <summary>
        /// The results go back through the ref parameters and the intRow field. The method returns
        /// no value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int Rcount;
                // Rcount includes the trailing total row.
                Rcount = dataGridView1.Rows.Count;
                // The count is reset on every call, but intID is left unchanged when nothing is
                // ticked, so callers must check intSelRecs before using it.
                intSelRecs = 0;
                // The loop stops one row short because the last grid row is never a voucher.
                // AllowUserToAddRows leaves a trailing row, and FillGV writes the V_Amt total into
                // it.
                for (int i = 0; i < Rcount - 1; i++)
                {
                    // Visibility is not checked here, unlike in the print loops, so a ticked row
                    // that is not visible still counts.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // The search stops at the second ticked row, so intSelRecs can only come
                        // back as 0, 1 or 2, and 2 means "more than one". intID and intRow then
                        // point at that second ticked row.
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;

                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Releases the designer container's components before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls, nests the filters in groupBox1 and the grid in gbWork1,
        /// and wires the handlers. KeyPreview is on, the grid starts read-only, and amPeriod starts
        /// in MONTHWISE with Month "12" until Activated sets it. txtChqNo gets no handler, and
        /// txtInvNo gets only KeyPress.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIncomeList));
            this.btnDate = new System.Windows.Forms.Button();
            this.dtpDateEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpDateStart = new System.Windows.Forms.DateTimePicker();
            this.cmbReceipt = new System.Windows.Forms.ComboBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkWithAddress = new System.Windows.Forms.CheckBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbPeriod = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbmonth = new System.Windows.Forms.ComboBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label8 = new System.Windows.Forms.Label();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtVchFlag = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtChqNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbIncome = new System.Windows.Forms.ComboBox();
            this.btnfilter = new System.Windows.Forms.Button();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDate
            // 
            this.btnDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDate.ForeColor = System.Drawing.Color.Purple;
            this.btnDate.Location = new System.Drawing.Point(560, 20);
            this.btnDate.Name = "btnDate";
            this.btnDate.Size = new System.Drawing.Size(50, 22);
            this.btnDate.TabIndex = 37;
            this.btnDate.Text = "Click";
            this.btnDate.UseVisualStyleBackColor = true;
            this.btnDate.Visible = false;
            // 
            // dtpDateEnd
            // 
            this.dtpDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateEnd.Location = new System.Drawing.Point(424, 21);
            this.dtpDateEnd.Name = "dtpDateEnd";
            this.dtpDateEnd.Size = new System.Drawing.Size(133, 20);
            this.dtpDateEnd.TabIndex = 36;
            this.dtpDateEnd.Visible = false;
            // 
            // dtpDateStart
            // 
            this.dtpDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateStart.Location = new System.Drawing.Point(285, 22);
            this.dtpDateStart.Name = "dtpDateStart";
            this.dtpDateStart.Size = new System.Drawing.Size(133, 20);
            this.dtpDateStart.TabIndex = 35;
            this.dtpDateStart.Visible = false;
            // 
            // cmbReceipt
            // 
            this.cmbReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReceipt.FormattingEnabled = true;
            this.cmbReceipt.Location = new System.Drawing.Point(115, 40);
            this.cmbReceipt.Name = "cmbReceipt";
            this.cmbReceipt.Size = new System.Drawing.Size(247, 24);
            this.cmbReceipt.TabIndex = 7;
            this.cmbReceipt.SelectedIndexChanged += new System.EventHandler(this.cmbReceipt_SelectedIndexChanged);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 3;
            this.gbMain.TabStop = false;
            this.gbMain.Text = " ";
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkWithAddress);
            this.pnlFooter.Controls.Add(this.button2);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // chkWithAddress
            // 
            this.chkWithAddress.AutoSize = true;
            this.chkWithAddress.Checked = true;
            this.chkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWithAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.chkWithAddress.Location = new System.Drawing.Point(16, 3);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Size = new System.Drawing.Size(109, 19);
            this.chkWithAddress.TabIndex = 51;
            this.chkWithAddress.Text = "With Address";
            this.chkWithAddress.UseVisualStyleBackColor = true;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(165, 3);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(138, 21);
            this.cmbPrintList.TabIndex = 45;
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(309, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 25);
            this.btnPrint.TabIndex = 43;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(877, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(777, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(95, 25);
            this.btnDelete.TabIndex = 36;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(677, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(95, 25);
            this.btnEdit.TabIndex = 35;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Controls.Add(this.cmbPeriod);
            this.pnlHeader.Controls.Add(this.btnDate);
            this.pnlHeader.Controls.Add(this.label3);
            this.pnlHeader.Controls.Add(this.dtpDateEnd);
            this.pnlHeader.Controls.Add(this.cmbmonth);
            this.pnlHeader.Controls.Add(this.dtpDateStart);
            this.pnlHeader.Location = new System.Drawing.Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 40;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(414, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 40);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "INCOME LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(44, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Period:";
            this.label1.Visible = false;
            // 
            // cmbPeriod
            // 
            this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriod.FormattingEnabled = true;
            this.cmbPeriod.Items.AddRange(new object[] {
            "MONTHWISE",
            "DATEWISE"});
            this.cmbPeriod.Location = new System.Drawing.Point(107, 21);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(172, 21);
            this.cmbPeriod.TabIndex = 0;
            this.cmbPeriod.Visible = false;           
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(318, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 19);
            this.label3.TabIndex = 24;
            this.label3.Text = "Month:";
            this.label3.Visible = false;
            // 
            // cmbmonth
            // 
            this.cmbmonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbmonth.FormattingEnabled = true;       
            this.cmbmonth.Location = new System.Drawing.Point(385, 21);
            this.cmbmonth.Name = "cmbmonth";
            this.cmbmonth.Size = new System.Drawing.Size(172, 21);
            this.cmbmonth.TabIndex = 1;
            this.cmbmonth.Visible = false;       
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);         
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 13;
            this.gbWork.TabStop = false;        
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.txtSerch);         
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Location = new System.Drawing.Point(5, 79);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(998, 478);
            this.gbWork1.TabIndex = 189;
            this.gbWork1.TabStop = false;  
            // 
            // txtSerch
            //  
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Size = new System.Drawing.Size(250, 24);
            this.txtSerch.TabIndex = 39;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);         
            // 
            //imgSerch  
            this.imgSerch.BackColor = System.Drawing.Color.Transparent;
            this.imgSerch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgSerch.Location = new System.Drawing.Point(870, 14);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new System.Drawing.Size(27, 18);
            this.imgSerch.TabIndex = 39;
            this.imgSerch.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(4, 37);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(979, 437);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(4, 15);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 45;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.Location = new System.Drawing.Point(34, 12);
            this.amPeriod.Month = "12";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(759, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 17);
            this.label8.TabIndex = 12;
            this.label8.Text = "&6";
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUser.FormattingEnabled = true;          
            this.CmbUser.Location = new System.Drawing.Point(776, 41);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new System.Drawing.Size(87, 24);
            this.CmbUser.TabIndex = 13;
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);          
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(761, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 17);
            this.label7.TabIndex = 4;
            this.label7.Text = "&2 Vch Flag:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(15, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "&0";
            // 
            // txtVchFlag
            // 
            this.txtVchFlag.Location = new System.Drawing.Point(835, 18);
            this.txtVchFlag.Multiline = true;
            this.txtVchFlag.Name = "txtVchFlag";
            this.txtVchFlag.Size = new System.Drawing.Size(111, 20);
            this.txtVchFlag.TabIndex = 5;
            this.txtVchFlag.TextChanged += new System.EventHandler(this.txtVchFlag_TextChanged);
            this.txtVchFlag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVchFlag_KeyDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(597, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 17);
            this.label6.TabIndex = 10;
            this.label6.Text = "&5 ChqNo:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(368, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(127, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "&1 Income A/C Name:";
            // 
            // txtChqNo
            // 
            this.txtChqNo.Location = new System.Drawing.Point(663, 41);
            this.txtChqNo.Name = "txtChqNo";
            this.txtChqNo.Size = new System.Drawing.Size(94, 23);
            this.txtChqNo.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(15, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 17);
            this.label5.TabIndex = 6;
            this.label5.Text = "&3 Receipt Type:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(368, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 17);
            this.label2.TabIndex = 8;
            this.label2.Text = "&4 Voucher No:";
            // 
            // cmbIncome
            // 
            this.cmbIncome.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIncome.FormattingEnabled = true;   
            this.cmbIncome.Location = new System.Drawing.Point(501, 17);
            this.cmbIncome.Name = "cmbIncome";
            this.cmbIncome.Size = new System.Drawing.Size(256, 24);
            this.cmbIncome.TabIndex = 3;
            this.cmbIncome.SelectedIndexChanged += new System.EventHandler(this.cmbIncome_SelectedIndexChanged);
            // 
            // btnfilter
            // 
            this.btnfilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnfilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnfilter.Location = new System.Drawing.Point(865, 41);
            this.btnfilter.Name = "btnfilter";
            this.btnfilter.Size = new System.Drawing.Size(81, 23);
            this.btnfilter.TabIndex = 14;
            this.btnfilter.Text = "&Filter";
            this.btnfilter.UseVisualStyleBackColor = true;
            this.btnfilter.Click += new System.EventHandler(this.btnfilter_Click);
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(501, 41);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(93, 23);
            this.txtInvNo.TabIndex = 9;
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.Purple;
            this.button2.Location = new System.Drawing.Point(461, -1);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(95, 35);
            this.button2.TabIndex = 38;
            this.button2.Text = "&Print2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtInvNo);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Controls.Add(this.cmbReceipt);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.btnfilter);
            this.groupBox1.Controls.Add(this.cmbIncome);
            this.groupBox1.Controls.Add(this.txtVchFlag);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtChqNo);
            this.groupBox1.Location = new System.Drawing.Point(4, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1002, 67);
            this.groupBox1.TabIndex = 49;
            this.groupBox1.TabStop = false;
            // 
            // frmIncomeList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmIncomeList";
            this.Text = "frmIncomeList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmIncomeList_Load);
            this.Activated += new System.EventHandler(this.frmIncomeList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmIncomeList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmIncomeList_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmIncomeList_KeyUp);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

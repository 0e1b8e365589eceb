/*
 * Lists payment vouchers for a filter built from the period control, user, cash or bank account,
 * supplier, customer, voucher-number range and cheque number, and lets the user edit, delete or
 * print the rows they pick. PYMTAgencyDL reads the rows into the table dt, which is bound to the
 * grid. Calculate_GridTotal then colours the rows and fills the blank last row with column sums.
 * Column 0 of the grid holds a tick value of 1 or 0, set by CellClick and the select-all box, and
 * the edit, delete and print paths read it. The first Activated event builds the columns, fills
 * the combos and loads the grid, then sets FilterFlag to "T" so that later filter events reload
 * through FillGV. GvId carries the voucher picked for editing to the next activation, where
 * Update_FillGV refreshes just that row.
 */
namespace ABM_6.Forms.Voucher
{
    using ABM_6.Reports.Master;
    using Weldano;
    using ObbeNix;
    using AmisysPeriodL;
    using ExpandableGridView;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    /// <summary>
    /// A list form whose state lives in dt, GvId, intRow and FilterFlag, and which is rebuilt in
    /// place by FillGV, DELETE_Function and Update_FillGV.
    /// </summary>
    public class frmPaymentWELNEFENList : Form
    {
        public string SaveFlag = "Edit";
        private Container components = null;
        private Button btnCancel;
        private Button btnDate;
        private Button btnDelete;
        private Button btnEdit;
        private Button btnfilter;
        private Button btnPrint;
        private ComboBox cmbCashBank;
        private ComboBox cmbIncome;
        private ComboBox cmbmonth;
        private ComboBox cmbPeriod;
        private ComboBox cmbPrintList;
        private ComboBox cmbReceipt;
        private ComboBox CmbUser;
        private CheckBox chkSelectAll;
        private CheckBox chkWithAddress;
        public DateTime EDate;
        /// <summary>
        /// "F" while the form fills its own controls and "T" once the first activation is done.
        /// Every filter handler checks for "T" before calling FillGV, so combo selections made
        /// during setup don't each start a reload.
        /// </summary>
        private string FilterFlag = "F";
        /// <summary>
        /// Makes the setup block in the Activated handler run once for each instance of the form.
        /// </summary>
        private bool blnInitDone = false;
        /// <summary>
        /// The data-layer object behind every read, delete and report-table insert on this form.
        /// </summary>
        private ABM6_Voucher.DataLayer.PYMTAgencyDL ObjPYMTAgencyDL = new ABM6_Voucher.DataLayer.PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        private DataGridView dataGridView1;
        /// <summary>
        /// The table bound to the grid. FillGV replaces it. DELETE_Function and Update_FillGV swap
        /// in a sorted copy and rebind. Calculate_GridTotal sums its columns for the totals row.
        /// </summary>
        private DataTable dt = new DataTable();
        public DateTime SDate;
        private DateTimePicker dtpDateEnd;
        private DateTimePicker dtpDateStart;
        private GroupBox gbWork;
        private GroupBox groupBox1;
        /// <summary>
        /// V_Id of the voucher chosen by edit or delete. While it is non-zero, the next Activated
        /// event refreshes that voucher through Update_FillGV and then resets it to 0.
        /// </summary>
        public long GvId;
        private GroupBox gbWork1;
        private GroupBox gbMain;
        private ObbeNixGrid alstSupp;
        private ObbeNixGrid alstCustomer;
        private Button button2;
        private Button button4;
        private Button button5;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label lblHeader;
        private AmisysPeriodL amPeriod;
        private PictureBox imgSerch;
        private Panel pnlFooter;
        private Panel pnlHeader;
        private TextBox txtchqno;
        private TextBox txtInvNo;
        private TextBox txtSerch;
        public string strEDate;
        public string strSDate;
        /// <summary>
        /// Grid index of the chosen row. The edit and delete handlers test its cell 3 colour to
        /// refuse vouchers from other years.
        /// </summary>
        public int intRow;
        /// <summary>
        /// Built by each catch block from the form name, the method name, the exception message and
        /// its source, then shown to the user and written to the exception log.
        /// </summary>
        private string LogMessage;

        public frmPaymentWELNEFENList()
        {
            // Only builds the controls. Columns, combos and data are set up later, by the first
            // Activated event.
            this.InitializeComponent();
        }

        /// <summary>
        /// Columns come from the stored layout named "DBPaymentAgencyWELNEFENList". AllowUserToAddRows
        /// stays true because the extra blank row at the bottom becomes the totals row, and every
        /// loop below stops one row short of it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Clearing first keeps repeated calls from stacking a second set of layout columns
                // on the grid.
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBPaymentAgencyWELNEFENList", ref this.dataGridView1, "T");

                this.dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding dt fills only the columns the stored layout
                // created and adds none for the other table fields.
                this.dataGridView1.AutoGenerateColumns = false;
                this.dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception exc)
            {
                // The method then returns normally, so callers carry on with whatever state was
                // reached before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a Filter from the controls, lets the data layer fill a fresh dt, and returns the
        /// string the data layer gives back. With QueryFlag true the grid is left alone. With
        /// false, dt is bound, totals are drawn and every row is ticked. On any exception it shows
        /// the message and returns "".
        /// </summary>
        public string FillGV(bool QueryFlag)
        {
            try
            {
                // Casting CmbUser.SelectedItem needs the user combo to hold a selection, which
                // Fill_ComboUser provides by selecting its first item.
                var Objfilter = new ABM6_Voucher.Defination.Filter
                {
                    FromDate = this.amPeriod.FromDate,
                    ToDate = this.amPeriod.ToDate,
                    UserId = ((AmisysItem)this.CmbUser.SelectedItem).Value
                };

                var StartNo = "0";
                var EndNo = "0";
                var st = "";
                var end = "";
                // An empty box leaves both number bounds as "", so no voucher-number range goes
                // into the filter.
                if (this.txtInvNo.Text.ToString() != "")
                {
                    var strnum = this.txtInvNo.Text.ToString();
                    // A range is split at the first hyphen. For "120-95", substrpos is 3, so
                    // StartNo becomes "120" and EndNo "95", and the swap below turns it into 95 to
                    // 120. For "-50", StartNo stays "0" and EndNo becomes "50". For "50-", the
                    // length equals substrpos + 1, so EndNo stays "0" and the swap gives 0 to 50.
                    if (strnum.Contains("-"))
                    {
                        var strlen = strnum.Length;
                        var substrpos = strnum.IndexOf("-");
                        if (substrpos > 0)
                            StartNo = strnum.Substring(0, substrpos);
                        if (strlen != substrpos + 1)
                            EndNo = strnum.Substring(substrpos + 1);
                        var temp = "";
                        // Swaps the bounds so the lower number is always the start, whichever
                        // order the user typed them in.
                        if (long.Parse(StartNo) > int.Parse(EndNo))
                        {
                            temp = StartNo;
                            StartNo = EndNo;
                            EndNo = temp;
                        }

                        // Each bound number is passed to GetVoucherNumber, and the strings it
                        // returns become strStartNum and strEndNum in the filter.
                        st = this.ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(StartNo));
                        end = this.ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(EndNo));
                    }
                    else
                    {
                        // A single number is both ends of the range, so only that voucher number
                        // is asked for.
                        StartNo = this.txtInvNo.Text;
                        EndNo = this.txtInvNo.Text;

                        st = this.ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(StartNo));
                        end = this.ObjPYMTAgencyDL.GetVoucherNumber(long.Parse(EndNo));
                    }
                }
                else
                {
                    st = "";
                    end = "";
                }

                Objfilter.strStartNum = st;
                Objfilter.strEndNum = end;

                // SelId of each account list is 0 until the user picks an entry, because the
                // designer sets it to 0.
                Objfilter.CustId = this.alstSupp.SelId;
                Objfilter.Cust2Id = this.alstCustomer.SelId;
                // The "---All---" entry added by Fill_CashBankCombo carries value 0; any other
                // entry carries its account value, parsed as a long.
                Objfilter.BankCashId = long.Parse(((AmisysItem)this.cmbCashBank.SelectedItem).Value.ToString());
                Objfilter.ChequeNo = txtchqno.Text;

                // A new table is passed by ref on each call, so rows from an earlier filter never
                // mix with the new result.
                this.dt = new DataTable();

                var xmlstr = this.ObjPYMTAgencyDL.ReadAllAgency_WELNEFEN_Datatable(ref this.dt, Objfilter,
                    QueryFlag);
                if (!QueryFlag)
                {
                    this.dataGridView1.RowHeadersWidthSizeMode =
                        DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    // Binding must come before Calculate_GridTotal, because that method writes the
                    // sums into the blank row the grid adds below the bound rows.
                    this.dataGridView1.DataSource = this.dt;
                    this.Calculate_GridTotal();
                    // Setting Checked to the value it already has raises no event. Clearing it
                    // first makes the set to true always fire CheckedChanged, which ticks every
                    // data row of the new result.
                    chkSelectAll.Checked = false;
                    chkSelectAll.Checked = true;
                }

                // The returned string is what button4_Click obtains when it calls FillGV(true).
                return xmlstr;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Colours each data row and writes "Total" and the sums into the last grid row. Columns
        /// Acc1Amt to Acc8Amt, Acc10Amt, Acc11Amt and V_Amt get sums from dt.Compute. For example,
        /// V_Amt values 100, 250 and 50 put 400 in the totals cell.
        /// </summary>
        public void Calculate_GridTotal()
        {
            try
            {
                // The last grid row is the blank totals row, so with five data rows Rows.Count is
                // 6, the loop visits rows 0 to 4, and the totals go into row 5.
                int introws = this.dataGridView1.Rows.Count - 1;
                for (int i = 0; i < introws; i++)
                {
                    double amt = 0;
                    if (this.dataGridView1["V_onAccAmt", i].Value != null && this.dataGridView1["V_onAccAmt", i].Value.ToString() != "")
                    {
                        amt = System.Convert.ToDouble(this.dataGridView1["V_onAccAmt", i].Value.ToString());
                    }
                    // Rows with a positive V_onAccAmt are shaded pink. An empty or null cell
                    // counts as 0 and leaves the row unshaded.
                    if (amt > 0)
                    {
                        this.dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    // Vouchers whose V_Year differs from Program.CurrentYear get four yellow
                    // cells. The edit and delete handlers read cell 3's colour to block changes to
                    // them.
                    if (this.dataGridView1["V_Year", i].Value.ToString() != Program.CurrentYear)
                    {
                        this.dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        this.dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        this.dataGridView1["V_Id", i].Style.BackColor = Color.LightYellow;
                        this.dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                    }
                }

                this.dataGridView1["V_VoucherNo", introws].Value = "Total";
                // Compute returns DBNull when dt has no rows or the column holds only nulls. Its
                // ToString is "", so the totals cell for that column is left as it was.
                if (this.dt.Compute("Sum(Acc1Amt)", "") != null && this.dt.Compute("Sum(Acc1Amt)", "").ToString() != "")
                {
                    this.dataGridView1["Acc1Amt", this.dataGridView1.Rows.Count - 1].Value =
                        this.dt.Compute("Sum(Acc1Amt)", "");
                }

                if (this.dt.Compute("Sum(Acc2Amt)", "") != null && this.dt.Compute("Sum(Acc2Amt)", "").ToString() != "")
                {
                    this.dataGridView1["Acc2Amt", this.dataGridView1.Rows.Count - 1].Value =
                        this.dt.Compute("Sum(Acc2Amt)", "");
                }

                if (this.dt.Compute("Sum(Acc3Amt)", "") != null && this.dt.Compute("Sum(Acc3Amt)", "").ToString() != "")
                {
                    this.dataGridView1["Acc3Amt", this.dataGridView1.Rows.Count - 1].Value =
                        this.dt.Compute("Sum(Acc3Amt)", "");
                }

                if (this.dt.Compute("Sum(Acc4Amt)", "") != null && this.dt.Compute("Sum(Acc4Amt)", "").ToString() != "")
                {
                    this.dataGridView1["Acc4Amt", this.dataGridView1.Rows.Count - 1].Value =
                        this.dt.Compute("Sum(Acc4Amt)", "");
                }

                if (this.dt.Compute("Sum(Acc5Amt)", "") != null && this.dt.Compute("Sum(Acc5Amt)", "").ToString() != "")
                {
                    this.dataGridView1["Acc5Amt", this.dataGridView1.Rows.Count - 1].Value =
                        this.dt.Compute("Sum(Acc5Amt)", "");
                }

                if (this.dt.Compute("Sum(Acc6Amt)", "") != null && this.dt.Compute("Sum(Acc6Amt)", "").ToString() != "")
                {
                    this.dataGridView1["Acc6Amt", this.dataGridView1.Rows.Count - 1].Value =
                        this.dt.Compute("Sum(Acc6Amt)", "");
                }

                if (this.dt.Compute("Sum(Acc7Amt)", "") != null && this.dt.Compute("Sum(Acc7Amt)", "").ToString() != "")
                {
                    this.dataGridView1["Acc7Amt", this.dataGridView1.Rows.Count - 1].Value =
                        this.dt.Compute("Sum(Acc7Amt)", "");
                }

                if (this.dt.Compute("Sum(Acc8Amt)", "") != null && this.dt.Compute("Sum(Acc8Amt)", "").ToString() != "")
                {
                    this.dataGridView1["Acc8Amt", this.dataGridView1.Rows.Count - 1].Value =
                        this.dt.Compute("Sum(Acc8Amt)", "");
                }

                if (this.dt.Compute("Sum(Acc10Amt)", "") != null &&
                    this.dt.Compute("Sum(Acc10Amt)", "").ToString() != "")
                {
                    this.dataGridView1["Acc10Amt", this.dataGridView1.Rows.Count - 1].Value =
                        this.dt.Compute("Sum(Acc10Amt)", "");
                }

                if (this.dt.Compute("Sum(Acc11Amt)", "") != null && this.dt.Compute("Sum(Acc11Amt)", "").ToString() != "")
                {
                    this.dataGridView1["Acc11Amt", this.dataGridView1.Rows.Count - 1].Value =
                        this.dt.Compute("Sum(Acc11Amt)", "");
                }

                if (this.dt.Compute("Sum(V_Amt)", "") != null && this.dt.Compute("Sum(V_Amt)", "").ToString() != "")
                {
                    this.dataGridView1["V_Amt", this.dataGridView1.Rows.Count - 1].Value =
                        this.dt.Compute("Sum(V_Amt)", "");
                }

                this.dataGridView1.Focus();
                // The totals row gets the program-wide last-row colours so it stands apart from
                // the data rows above it.
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program
                    .GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program
                    .GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The first entry, "User" with value 0, is always present, followed by one entry per
        /// Program.lstUser item holding its name and id. Setting Text to that first entry selects
        /// it, which FillGV needs when it casts SelectedItem.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                this.CmbUser.Items.Clear();
                this.CmbUser.Items.Add(new AmisysItem("User", 0));
                // Its SelectedIndexChanged handler only reloads once FilterFlag is "T", so filling
                // this combo during setup starts no query.
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        this.CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(),
                            Program.lstUser[i].ID__UM_Id));
                    }
                }

                this.CmbUser.Text = ((AmisysItem)this.CmbUser.Items[0]).ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes a start entry to the form log, then applies the theme and the current user's
        /// rights. The Activated handler applies both again each time the form comes to the front.
        /// </summary>
        private void frmPaymentWELNEFENList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
        }

        /// <summary>
        /// Accounts come from the bank and cash groups, whose group numbers are passed as one
        /// comma-joined string. "---All---" with value 0 is put first.
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {
                var lstAgents = new List<AmisysItem>();
                lstAgents = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank + "," +
                                                                         Program.oGlobal.GrpCash);
                this.cmbCashBank.Items.Clear();
                this.cmbCashBank.Items.Add(new AmisysItem("---All---", 0));
                if (lstAgents.Count > 0)
                {
                    for (int i = 0; i < lstAgents.Count; i++)
                    {
                        this.cmbCashBank.Items.Add(lstAgents[i]);
                    }
                }

                // "All" is always picked, so an item is selected even when no accounts exist.
                this.cmbCashBank.Text = this.cmbCashBank.Items[0].ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Finds the single voucher to edit and opens it in frmPaymentWELNEFENNew1. Leaving GvId set
        /// means the Activated handler, which runs when the user comes back, refreshes just that
        /// row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Counts the ticked rows, stopping at the second one, and leaves GvId and
                    // intRow on the last ticked row it saw.
                    this.Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    // With no tick or several ticks, the user is warned, every tick is cleared
                    // (the totals row included), and focus goes back to the grid's current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            this.dataGridView1[0, i].Value = 0;
                        }

                        this.dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Without the tick mode, the current row is used, as long as it exists and
                    // isn't the totals row at the bottom.
                    if (this.dataGridView1.CurrentRow != null &&
                        this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = this.dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(this.dataGridView1["V_Id", this.intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Cell 3 is yellow only when Calculate_GridTotal found the voucher's year differs
                // from the current year. The colours are compared as strings.
                if (this.dataGridView1[3, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit or delete this Record.");
                    return;
                }

                // The edit form opens as a sibling MDI child. It is filled after Show, using the
                // ReceiptId set here.
                var frmNew = new frmPaymentWELNEFENNew1
                {
                    SaveFlag = "Edit",
                    ReceiptId = this.GvId,
                    MdiParent = this.MdiParent
                };
                frmNew.Show();
                frmNew.Fill_ControlsWithData();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the voucher exactly as the edit handler does, with the same one-row rule and year
        /// check, and then asks for confirmation before DELETE_Function runs.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    this.Get_Selected_Invoices(ref intSelRecs, ref this.GvId);

                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            this.dataGridView1[0, i].Value = 0;
                        }

                        this.dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow != null &&
                        this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                    {
                        this.intRow = this.dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(this.dataGridView1["V_Id", this.intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                if (this.dataGridView1[3, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit or delete this Record.");
                    return;
                }

                switch (
                    MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question))
                {
                    // Only Yes deletes. No leaves GvId set, so the next activation refreshes that
                    // row from the data layer.
                    case DialogResult.Yes:
                        this.DELETE_Function();
                        break;

                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the voucher GvId through the data layer. It then removes the row from dt itself,
        /// instead of running the filter again, so the user keeps the same list minus that voucher.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                long AdvPymtId = 0;
                if (AdvPymtId > 0)
                {
                    switch (
                        MessageBox.Show("This record is advance payment. Are You sure want to delete This Record",
                            "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            this.ObjPYMTAgencyDL.DeleteBRIBERIO(this.GvId);
                            break;

                        case DialogResult.No:
                            break;
                    }
                }
                else
                {
                    this.ObjPYMTAgencyDL.DeleteBRIBERIO(this.GvId);
                }

                MessageBox.Show("Record Deleted Successfully");
                // V_Id is matched as text through DataTable.Select, and the first match is removed
                // from dt.
                var foundRow = this.dt.Select("V_Id='" + this.GvId + "'");
                int index = this.dt.Rows.IndexOf(foundRow[0]);
                this.dt.Rows.RemoveAt(index);

                // Sorting through a DataView and ToTable yields a new table, ordered by date and
                // then voucher number. Rebinding that table gives the grid a fresh blank row for
                // Calculate_GridTotal to fill.
                var dv = new DataView(this.dt) { Sort = " V_Date Asc, V_VchNo Asc" };
                this.dt = dv.ToTable();
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = this.dt;
                this.Calculate_GridTotal();

                // Clearing GvId keeps the next Activated event from trying to refresh a voucher
                // that no longer exists.
                this.GvId = 0;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form becomes active, including when the user comes back from the
        /// edit form.
        /// </summary>
        private void frmPaymentWELNEFENList_Activated(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                // Makes Esc trigger btnCancel, which closes the form.
                this.CancelButton = this.btnCancel;
                // Any non-zero GvId left by the edit or delete selection is refreshed first. The
                // early return skips the one-time setup and the menu rebuild.
                if (this.intRow >= 0 && this.GvId > 0)
                {
                    this.Update_FillGV();
                    this.intRow = 0;
                    this.GvId = 0;
                    return;
                }

                // The order matters. Columns must exist before FillGV binds and totals, and both
                // combos must have a selection before FillGV casts their SelectedItem. FilterFlag
                // turns "T" only at the end, so nothing in setup starts a reload.
                if (!this.blnInitDone)
                {
                this.blnInitDone = true;
                this.FilterFlag = "F";
                this.AddColumns();

                // The first activation sets the period to today only. Later activations keep
                // what the user set.
                this.amPeriod.Period = "DATEWISE";
                this.amPeriod.FromDate = DateTime.Now;
                this.amPeriod.ToDate = DateTime.Now;
                this.FilterFlag = "F";
                this.Fill_CashBankCombo();
                this.Fill_ComboUser();
                this.FillGV(false);

                // btnPrint_Click dispatches on these exact strings, so renaming an entry here
                // needs the same change there. The first entry, PaymentSlip-Detail, is selected by
                // default.
                this.cmbPrintList.Items.Clear();
                this.cmbPrintList.Items.Add("PaymentSlip-Detail");
                this.cmbPrintList.Items.Add("PaymentSlip");
                this.cmbPrintList.Items.Add("PaymentList");
                this.cmbPrintList.Items.Add("PaymentList_Supp");
                this.cmbPrintList.Items.Add("DD Details");
                this.cmbPrintList.Text = this.cmbPrintList.Items[0].ToString();

                this.FilterFlag = "T";
                this.amPeriod.Focus();
                }

                // The context menu strip is shared through Program.oGlobal. It is cleared and
                // refilled on every activation, so its Edit, Delete and Print items call this
                // form's handlers, and it is then attached to this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit,
                    this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete,
                    this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print,
                    this.btnPrint_Click);

                this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads just the voucher GvId through the EditId filter. If a row comes back, it replaces
        /// the old copy in dt. The table is then re-sorted, rebound and totalled. If nothing comes
        /// back, dt keeps its rows and is only re-sorted and rebound.
        /// </summary>
        public void Update_FillGV()
        {
            var tmpdt = new DataTable();
            var Objfilter = new ABM6_Voucher.Defination.Filter { EditId = this.GvId };
            string xmlstr = this.ObjPYMTAgencyDL.ReadAllAgency_WELNEFEN_Datatable(ref tmpdt, Objfilter,false);
            if (tmpdt.Rows.Count > 0)
            {
                var foundRow = this.dt.Select("V_Id='" + this.GvId + "'");
                int index = this.dt.Rows.IndexOf(foundRow[0]);
                this.dt.Rows.RemoveAt(index);
                // ImportRow appends the fresh row at the end. The sort below moves it back into
                // date and voucher-number order.
                this.dt.ImportRow(tmpdt.Rows[0]);
            }

            var dv = new DataView(this.dt) { Sort = " V_date Asc, V_VchNo Asc" };
            this.dt = dv.ToTable();
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            this.dataGridView1.DataSource = this.dt;

            this.Calculate_GridTotal();
        }

        /// <summary>
        /// Closing raises FormClosed, which resets the shared selection ids and swaps in a new
        /// instance of this form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on in the designer, so the form sees keys typed in any of its controls.
        /// Enter reloads the grid once setup has finished.
        /// </summary>
        private void frmPaymentWELNEFENList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    this.CancelButton = this.btnCancel;
                }

                if (e.KeyChar == 13)
                {
                    if (this.FilterFlag == "T")
                    {
                        this.FillGV(false);
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking another cash or bank account reloads the grid, but only after the first
        /// activation has set FilterFlag to "T".
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.FillGV(false);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// InitializeComponent wires this to the supplier list, alstSupp, and not to alstCustomer.
        /// It places the popup 90 px right of and 120 px below gbWork's origin, at 420 by 350, and
        /// gives it the supplier group number and the "UserAccountList12" section name.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                this.alstSupp.X_Axis = this.gbWork.Location.X + 90;
                this.alstSupp.Y_Axis = this.gbWork.Location.Y + 120;
                this.alstSupp.objCmp = Program.MyCmp2;
                this.alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                this.alstSupp.W_Width = 420;
                this.alstSupp.H_Height = 350;
                this.alstSupp.strSectionName = "UserAccountList12";
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Wired to alstSupp, so choosing a supplier reloads the grid once setup is done.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.FillGV(false);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads with the current filter values. Before the first activation finishes, the click
        /// does nothing.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.FillGV(false);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Dispatches on the text of cmbPrintList. Both slip entries call PrintPaymentSlip. The two
        /// list entries go to button4_Click and "DD Details" to button5_Click; those buttons are
        /// hidden in the designer, so this is their only route. Any other text prints nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                string prtrpt = this.cmbPrintList.Text.ToString();

                if (prtrpt == "PaymentSlip")
                {
                    this.PrintPaymentSlip();
                }
                else if (prtrpt == "PaymentSlip-Detail")
                {
                    this.PrintPaymentSlip();
                }
                else if (prtrpt == "PaymentList" || prtrpt == "PaymentList_Supp")
                {
                    this.button4_Click(sender, e);
                }
                else if (prtrpt == "DD Details")
                {
                    this.button5_Click(sender, e);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the report tables, then writes one report entry per ticked row and opens
        /// Paymentagency.Rpt in a viewer. The viewer's first parameter is the machine id.
        /// </summary>
        public void PrintPaymentSlip()
        {
            try
            {
                int S = this.ObjPYMTAgencyDL.Delete_Rpt_reference();
                this.ObjPYMTAgencyDL.Delete_Fromrpt_vouchers();

                int Rowcnt = this.dataGridView1.Rows.Count;
                List<long> Lstvid = new List<long>();
                List<string> lstinvchno = new List<string>();
                var selectRow = new DataGridViewRow();
                selectRow = this.dataGridView1.CurrentRow;
                this.intRow = selectRow.Index;
                // The header flag is 'Y' when "With Address" is ticked, which the designer sets by
                // default, and 'N' otherwise.
                char hdrflag = 'Y';
                if (this.chkWithAddress.Checked)
                {
                    hdrflag = 'Y';
                }
                else
                {
                    hdrflag = 'N';
                }

                // The loop includes the totals row. Its tick cell is empty, and Convert.ToBoolean
                // of null is false, so that row is never collected.
                for (int i = 0; i < Rowcnt; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        Lstvid.Add(long.Parse(this.dataGridView1["V_Id", i].Value.ToString()));
                        lstinvchno.Add(this.dataGridView1["V_AgainInvNo", i].Value.ToString());
                    }
                }

                long CntAll = Lstvid.Count;
                if (CntAll == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
                if (CntAll > 0)
                {
                    for (int i = 0; i < CntAll; i++)
                    {
                        long Vid = Convert.ToInt64(Lstvid[i].ToString());
                        string Invno = lstinvchno[i].ToString();
                        // A row with a non-empty V_AgainInvNo is written with type "PYMT". A row
                        // without one goes through the on-account insert with type "PAYMENT".
                        if (Invno.Length > 0)
                        {
                            this.ObjPYMTAgencyDL.InsertData_rpt_vouchers_WELNEFEN(Vid, "PYMT", hdrflag);
                        }
                        else
                        {
                            this.ObjPYMTAgencyDL.InsertData_rpt_vouchersOnAcc_WELNEFEN(Vid, "PAYMENT", hdrflag);
                        }
                    }

                    var Rpt = "Payment.rpt";
                    Rpt = "Paymentagency.Rpt";
                    var myViewer = new rptViewerCustomer
                    {
                        ReportName = Rpt.ToString(),
                        ReportPath = Program.oGlobal.RptPath,
                        ParameterFieldCount = 3
                    };
                    myViewer.item[0] = Program.oGlobal.MacId.ToString();
                    myViewer.Show();
                    // Ticks all rows again if the select-all box had been cleared. If it was
                    // already ticked, no event fires and the ticks stay as they are.
                    chkSelectAll.Checked = true;
                }
                else
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    this.dataGridView1.Focus();
                    return;
                }
            }

            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes 1 or 0 into column 0 of every row except the last, which is the totals row. It
        /// also fires when code sets Checked, as FillGV and PrintPaymentSlip do.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkSelectAll.Checked)
            {
                int days = this.dataGridView1.Rows.Count;
                for (int i = 0; i < days - 1; i++)
                {
                    this.dataGridView1[0, i].Value = 1;
                }
            }
            else if (!this.chkSelectAll.Checked)
            {
                int days = this.dataGridView1.Rows.Count;
                for (int i = 0; i < days - 1; i++)
                {
                    this.dataGridView1[0, i].Value = 0;
                }
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Toggles the tick of the clicked row. The grid is read-only in the designer, so this
        /// handler and the select-all box are how column 0 changes. Header clicks (RowIndex -1) and
        /// the totals row are ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }

                DataGridViewCell CurrentCell = this.dataGridView1.CurrentCell;
                int rCount = this.dataGridView1.Rows.Count;
                int cIndex = CurrentCell.ColumnIndex;
                int rIndex = CurrentCell.RowIndex;
                if (rIndex == rCount - 1)
                {
                    return;
                }

                // A null tick is first set to 0, so the test below turns it into 1. A click on an
                // unticked row always ticks it.
                if (this.dataGridView1[0, CurrentCell.RowIndex].Value == null)
                {
                    this.dataGridView1[0, CurrentCell.RowIndex].Value = 0;
                }

                if (this.dataGridView1[0, CurrentCell.RowIndex].Value.ToString() == "1")
                {
                    this.dataGridView1[0, CurrentCell.RowIndex].Value = 0;
                }
                else
                {
                    this.dataGridView1[0, CurrentCell.RowIndex].Value = 1;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma list of V_Id for rows that are both ticked and visible, since a search
        /// can hide rows. For example, ticked ids 12 and 15 give "12,15" once the trailing comma is
        /// cut. It then opens one of two list reports, passing that list and the header flag as
        /// parameters.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            try
            {
                string Invids = "";
                int intCnt = this.dataGridView1.Rows.Count - 1;
                var Invoice_Ids = new StringBuilder(Invids);

                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        long Invoice_Id = 0;
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            Invoice_Id = long.Parse(this.dataGridView1["V_Id", i].Value.ToString());
                            Invoice_Ids.Append(Invoice_Id + ",");
                        }
                    }
                }

                if (Invoice_Ids.Length > 0)
                {
                    Invids = Invoice_Ids.ToString();
                    Invids = Invids.Substring(0, Invids.Length - 1);
                }
                else
                {

                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                var hdrflag = "Y";
                if (this.chkWithAddress.Checked)
                {
                    hdrflag = "Y";
                }
                else
                {
                    hdrflag = "N";
                }
                // Called only for its query string. Passing true leaves the grid and the ticks
                // unchanged; dt is put back so it still matches the grid.
                DataTable dtBound = this.dt;
                string xmlstr = this.FillGV(true);
                this.dt = dtBound;
                var myViewer = new rptViewer();

                // "PaymentList_Supp" selects the supplier-wise report. Any other text, in practice
                // "PaymentList", selects the plain list.
                if (this.cmbPrintList.Text.ToString() == "PaymentList_Supp")
                {
                    myViewer.ReportName = "rptPaymentAgecyList_Supp.rpt";
                }
                else
                {
                    myViewer.ReportName = "rptPaymentAgecyList.rpt";
                }

                myViewer.ReportPath = Program.oGlobal.RptPath;
                var prm = new List<AmisysItem>();
                prm.Add(new AmisysItem("HeaderVisible", 0, hdrflag, 0));
                prm.Add(new AmisysItem("StrIds", 0, Invids.ToString(), 0));
                myViewer.ParameterList = prm;
                myViewer.Show();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ticked V_Ids as a comma list and their count in intSelRecs. For example,
        /// ticks on ids 7 and 9 give "7,9" and 2. With no ticks it returns "" and 0; on an
        /// exception it returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intCnt = this.dataGridView1.Rows.Count;
                var strInvNums = "";
                var InvNums = new StringBuilder(strInvNums);
                intSelRecs = 0;
                for (int i = 0; i < intCnt; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        long Invoice_Id = 0;
                        Invoice_Id = long.Parse(this.dataGridView1["V_Id", i].Value.ToString());
                        InvNums.Append(Invoice_Id + ",");
                        intSelRecs = intSelRecs + 1;
                    }
                }

                if (intSelRecs > 0)
                {
                    strInvNums = InvNums.ToString();
                    strInvNums = strInvNums.Substring(0, strInvNums.Length - 1);
                }
                else
                {
                    strInvNums = "";
                }

                return strInvNums;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Clears the invoice report table and writes the ticked vouchers into it with the first
        /// bank account, the header flag, the "IS" code and the period dates as short date strings.
        /// It then opens PaymentListSuppWise.rpt with the machine id as its first parameter.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            try
            {
                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                char hdrflg = 'Y';

                if (!chkWithAddress.Checked)
                    hdrflg = 'N';
                string Invids = "";
                int Scnt = 0;
                Invids = Get_Selected_Invoices(ref Scnt);
                // An empty list means no row is ticked, so nothing is written and no report opens.
                if (Invids == "")
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    this.dataGridView1.Focus();
                    return;
                }

                var lstAccountListByGroupNo = new List<AmisysItem>();
                // Only the first account of the bank group is passed on. With no bank accounts,
                // indexing [0] throws, and the catch below reports it.
                lstAccountListByGroupNo = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString());
                string fromdt = this.amPeriod.FromDate.ToShortDateString();
                string toDate = this.amPeriod.ToDate.ToShortDateString();
                Program.ObjInvoiceDL.Insert_Draft_In_RptInvoiceNew(Invids, lstAccountListByGroupNo[0].Value, hdrflg, "IS", fromdt, toDate);

                var myViewer1 = new rptViewerCustomer
                {
                    ReportName = "PaymentListSuppWise.rpt",
                    ReportPath = Program.oGlobal.RptPath,
                    ParameterFieldCount = 3
                };
                myViewer1.item[0] = Program.oGlobal.MacId.ToString();
                myViewer1.Show();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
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
        /// Lets digits and backspace (8) through. A hyphen (45) is allowed only while the text has
        /// none, so "12" accepts "-" but "12-" refuses a second one. The single hyphen matches the
        /// range split in FillGV.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtInvNo.Text.Contains("-"))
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// "type what you looking" is the placeholder. Any other text, including an empty box, is
        /// passed to AmiGridView.Serch, and the totals are redrawn. An empty box then gets the
        /// placeholder back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (!this.txtSerch.Text.Equals("type what you looking"))
                {
                    AmiGridView.Serch(ref this.dataGridView1, ref this.txtSerch);
                    this.Calculate_GridTotal();
                }

                if (this.txtSerch.Text.Length.Equals(0))
                {
                    this.txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A new user choice reloads the grid, once setup has finished.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.FillGV(false);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Configures the customer list popup: 490 px right of and 120 px below gbWork's origin,
        /// 420 by 350, with the customer group number and the same section name as the supplier
        /// list.
        /// </summary>
        private void alstCust_ShowList()
        {
            try
            {
                this.alstCustomer.X_Axis = this.gbWork.Location.X + 490;
                this.alstCustomer.Y_Axis = this.gbWork.Location.Y + 120;
                this.alstCustomer.objCmp = Program.MyCmp2;
                this.alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                this.alstCustomer.W_Width = 420;
                this.alstCustomer.H_Height = 350;
                this.alstCustomer.strSectionName = "UserAccountList12";
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Wired to alstCustomer, so choosing a customer reloads the grid after setup.
        /// </summary>
        private void alstCust_SelIndexChanged()
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.FillGV(false);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Zeroes the shared selected customer, item, supplier and agent ids, and stores a new,
        /// unshown instance of this form in Program.frmZPaymentList. The next opening therefore
        /// runs the one-time setup again from scratch.
        /// </summary>
        private void frmPaymentWELNEFENList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPaymentList = new frmPaymentWELNEFENList();
        }

        /// <summary>
        /// Scans the data rows, skipping the totals row, and counts ticks, stopping once it reaches
        /// two. intID and intRow take the last ticked row seen. With ticks on rows 2 and 5, the
        /// count is 2 and intRow is 5, so the callers refuse. With only row 2 ticked, the count is
        /// 1 and intID is row 2's V_Id. With no ticks, intID is left unchanged.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intCnt = this.dataGridView1.Rows.Count;

                intSelRecs = 0;
                for (int i = 0; i < intCnt - 1; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(this.dataGridView1["V_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        this.intRow = i;
                        if (intSelRecs > 1)
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkOnAcc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    this.FillGV(false);
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkOnAccount_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The controls are released through
            // base.Dispose.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. KeyPreview is on and the grid is read-only. button2, button4, button5
        /// and several header controls are hidden. The amPeriod dates set here are replaced on the
        /// first activation. alstSupp raises the alstCustomer_* handlers, and alstCustomer raises
        /// the alstCust_* ones.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (frmPaymentWELNEFENList));
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkWithAddress = new System.Windows.Forms.CheckBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmbIncome = new System.Windows.Forms.ComboBox();
            this.btnDate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpDateEnd = new System.Windows.Forms.DateTimePicker();
            this.cmbPeriod = new System.Windows.Forms.ComboBox();
            this.dtpDateStart = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbReceipt = new System.Windows.Forms.ComboBox();
            this.cmbmonth = new System.Windows.Forms.ComboBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.alstCustomer = new ObbeNixGrid();
            this.label6 = new System.Windows.Forms.Label();
            this.alstSupp = new ObbeNixGrid();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnfilter = new System.Windows.Forms.Button();
            this.txtchqno = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.amPeriod = new AmisysPeriodL();
            this.cmbCashBank = new System.Windows.Forms.ComboBox();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.imgSerch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 6;
            this.gbMain.TabStop = false;
            this.gbMain.Text = " ";
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkWithAddress);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.button5);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.button4);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.button2);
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
            this.chkWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkWithAddress.Location = new System.Drawing.Point(10, 3);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Size = new System.Drawing.Size(107, 21);
            this.chkWithAddress.TabIndex = 54;
            this.chkWithAddress.Text = "With Address";
            this.chkWithAddress.UseVisualStyleBackColor = true;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(403, 3);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(159, 23);
            this.cmbPrintList.TabIndex = 43;
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(669, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(95, 26);
            this.btnEdit.TabIndex = 35;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // button5
            // 
            this.button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.button5.ForeColor = System.Drawing.Color.Purple;
            this.button5.Location = new System.Drawing.Point(236, 33);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(95, 26);
            this.button5.TabIndex = 41;
            this.button5.Text = "&List";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Visible = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(769, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(95, 26);
            this.btnDelete.TabIndex = 36;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.button4.ForeColor = System.Drawing.Color.Purple;
            this.button4.Location = new System.Drawing.Point(226, 2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(95, 26);
            this.button4.TabIndex = 40;
            this.button4.Text = "&Voucher List";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(869, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 26);
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(568, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 26);
            this.btnPrint.TabIndex = 39;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.button2.ForeColor = System.Drawing.Color.Purple;
            this.button2.Location = new System.Drawing.Point(135, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(95, 26);
            this.button2.TabIndex = 38;
            this.button2.Text = "&Print2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.cmbIncome);
            this.pnlHeader.Controls.Add(this.btnDate);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Controls.Add(this.dtpDateEnd);
            this.pnlHeader.Controls.Add(this.cmbPeriod);
            this.pnlHeader.Controls.Add(this.dtpDateStart);
            this.pnlHeader.Controls.Add(this.label3);
            this.pnlHeader.Controls.Add(this.cmbReceipt);
            this.pnlHeader.Controls.Add(this.cmbmonth);
            this.pnlHeader.Location = new System.Drawing.Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(382, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "PAYMENT AGENCY LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbIncome
            // 
            this.cmbIncome.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIncome.FormattingEnabled = true;
            this.cmbIncome.Location = new System.Drawing.Point(640, 11);
            this.cmbIncome.Name = "cmbIncome";
            this.cmbIncome.Size = new System.Drawing.Size(172, 23);
            this.cmbIncome.TabIndex = 25;
            this.cmbIncome.Visible = false;
            // 
            // btnDate
            // 
            this.btnDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.btnDate.ForeColor = System.Drawing.Color.Purple;
            this.btnDate.Location = new System.Drawing.Point(527, 9);
            this.btnDate.Name = "btnDate";
            this.btnDate.Size = new System.Drawing.Size(50, 22);
            this.btnDate.TabIndex = 37;
            this.btnDate.Text = "Click";
            this.btnDate.UseVisualStyleBackColor = true;
            this.btnDate.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(11, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 19);
            this.label1.TabIndex = 22;
            this.label1.Text = "Period:";
            this.label1.Visible = false;
            // 
            // dtpDateEnd
            // 
            this.dtpDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateEnd.Location = new System.Drawing.Point(391, 10);
            this.dtpDateEnd.Name = "dtpDateEnd";
            this.dtpDateEnd.Size = new System.Drawing.Size(133, 24);
            this.dtpDateEnd.TabIndex = 36;
            this.dtpDateEnd.Visible = false;
            // 
            // cmbPeriod
            // 
            this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriod.FormattingEnabled = true;
            this.cmbPeriod.Items.AddRange(new object[]
            {
                "MONTHWISE",
                "DATEWISE"
            });
            this.cmbPeriod.Location = new System.Drawing.Point(74, 10);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(172, 23);
            this.cmbPeriod.TabIndex = 0;
            this.cmbPeriod.Visible = false;
            // 
            // dtpDateStart
            // 
            this.dtpDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateStart.Location = new System.Drawing.Point(252, 11);
            this.dtpDateStart.Name = "dtpDateStart";
            this.dtpDateStart.Size = new System.Drawing.Size(133, 24);
            this.dtpDateStart.TabIndex = 35;
            this.dtpDateStart.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(285, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 19);
            this.label3.TabIndex = 24;
            this.label3.Text = "Month:";
            this.label3.Visible = false;
            // 
            // cmbReceipt
            // 
            this.cmbReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReceipt.FormattingEnabled = true;
            this.cmbReceipt.Location = new System.Drawing.Point(816, 11);
            this.cmbReceipt.Name = "cmbReceipt";
            this.cmbReceipt.Size = new System.Drawing.Size(172, 23);
            this.cmbReceipt.TabIndex = 34;
            this.cmbReceipt.Visible = false;
            // 
            // cmbmonth
            // 
            this.cmbmonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbmonth.FormattingEnabled = true;
            this.cmbmonth.Location = new System.Drawing.Point(352, 10);
            this.cmbmonth.Name = "cmbmonth";
            this.cmbmonth.Size = new System.Drawing.Size(172, 23);
            this.cmbmonth.TabIndex = 1;
            this.cmbmonth.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 564);
            this.gbWork.TabIndex = 13;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alstCustomer);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.alstSupp);
            this.groupBox1.Controls.Add(this.txtInvNo);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.btnfilter);
            this.groupBox1.Controls.Add(this.txtchqno);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.cmbCashBank);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Location = new System.Drawing.Point(4, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1002, 66);
            this.groupBox1.TabIndex = 191;
            this.groupBox1.TabStop = false;
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(484, 40);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = ((int) (0));
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new System.Drawing.Size(208, 22);
            this.alstCustomer.TabIndex = 9;
            this.alstCustomer.SelIndexChanged += new ObbeNixGrid.SelItemListHandler(this.alstCust_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNixGrid.ShowListHandler(this.alstCust_ShowList);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(6, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(15, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "&0";
            // 
            // alstSupp
            // 
            this.alstSupp.Location = new System.Drawing.Point(86, 40);
            this.alstSupp.Name = "alstSupp";
            this.alstSupp.SelId = ((int) (0));
            this.alstSupp.SelText = "";
            this.alstSupp.Size = new System.Drawing.Size(276, 22);
            this.alstSupp.TabIndex = 7;
            this.alstSupp.SelIndexChanged += new ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstSupp.ShowList += new ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(770, 15);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(117, 23);
            this.txtInvNo.TabIndex = 5;
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(698, 46);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 17);
            this.label9.TabIndex = 10;
            this.label9.Text = "&5 Chq No :";
            // 
            // btnfilter
            // 
            this.btnfilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnfilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnfilter.Location = new System.Drawing.Point(909, 14);
            this.btnfilter.Name = "btnfilter";
            this.btnfilter.Size = new System.Drawing.Size(85, 24);
            this.btnfilter.TabIndex = 14;
            this.btnfilter.Text = "&Filter";
            this.btnfilter.UseVisualStyleBackColor = true;
            this.btnfilter.Click += new System.EventHandler(this.btnfilter_Click);
            // 
            // txtchqno
            // 
            this.txtchqno.Location = new System.Drawing.Point(770, 40);
            this.txtchqno.Name = "txtchqno";
            this.txtchqno.Size = new System.Drawing.Size(117, 23);
            this.txtchqno.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(698, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "&2 Vch No :";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.Purple;
            this.label8.Location = new System.Drawing.Point(372, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(82, 17);
            this.label8.TabIndex = 8;
            this.label8.Text = "&4 Customer :";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(6, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "&3 Supplier:";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(892, 44);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 17);
            this.label7.TabIndex = 12;
            this.label7.Text = "&6";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(373, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(109, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "&1 Payment Type :";
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(34, 11);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // cmbCashBank
            // 
            this.cmbCashBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashBank.FormattingEnabled = true;
            this.cmbCashBank.Location = new System.Drawing.Point(484, 15);
            this.cmbCashBank.Name = "cmbCashBank";
            this.cmbCashBank.Size = new System.Drawing.Size(208, 24);
            this.cmbCashBank.TabIndex = 3;
            this.cmbCashBank.SelectedIndexChanged += new System.EventHandler(this.cmbCashBank_SelectedIndexChanged);
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new System.Drawing.Point(909, 40);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new System.Drawing.Size(84, 24);
            this.CmbUser.TabIndex = 13;
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Location = new System.Drawing.Point(4, 80);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(998, 475);
            this.gbWork1.TabIndex = 189;
            this.gbWork1.TabStop = false;
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 23);
            this.txtSerch.TabIndex = 15;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = System.Drawing.Color.Transparent;
            this.imgSerch.BackgroundImage = (System.Drawing.Image) (resources.GetObject("imgSerch.BackgroundImage"));
            this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgSerch.Location = new System.Drawing.Point(844, 14);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new System.Drawing.Size(27, 18);
            this.imgSerch.TabIndex = 19;
            this.imgSerch.TabStop = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(8, 15);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 13;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(8, 38);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(985, 433);
            this.dataGridView1.TabIndex = 14;
            this.dataGridView1.ColumnHeaderMouseClick +=
                new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // frmPaymentWELNEFENList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmPaymentWELNEFENList";
            this.Text = "frmPaymentAgencyList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPaymentWELNEFENList_Load);
            this.Activated += new System.EventHandler(this.frmPaymentWELNEFENList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPaymentWELNEFENList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPaymentWELNEFENList_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.imgSerch)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

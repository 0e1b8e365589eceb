/*
 * Shows a maximized, filterable grid of the accounts under the groups that Fill_GroupCombo lists,
 * with the total of their AB_Opening values written into the grid's trailing row. The filters in
 * groupBox1 feed FillGV, which asks Program.ObjAccountDL for a fresh DataTable and keeps it in the
 * dt field; Set_Color_CalculateTotal then writes the total and restores the current row. The
 * Activated event drives the refresh: while intRow is -1 it resets every filter and reloads
 * everything, and once an edit, view or print has set intRow it refreshes only the one account in
 * GvId through Update_FillGV. FilterFlag holds back change-driven reloads while the filter combos
 * are being refilled. Row actions read either the rows checked in column 0 or the current row, and
 * the print paths pass the checked account ids to report viewer forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using Weldano;
using TeldeRia;
using ClassLibrary1;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierWELNEFENList : Form
    {
        // Common Variable Area Start

        #region Common Variable Area Start

        private string LogMessage;

        /// <summary>
        /// Row index kept across forms, where -1 means no pending return. Several handlers set it,
        /// among them btnEdit_Click, btnView_Click, btnPrint_Click and Get_Selected_Invoices, and
        /// the next Activated event then takes the single-account refresh path instead of resetting
        /// the filters. Activated and, in its no-id branch, Set_Color_CalculateTotal set it back to
        /// -1.
        /// </summary>
        public int intRow = -1;                       //'--- For Filling Data  When  Used As List In Details
        /// <summary>
        /// Report file name chosen by Read_CustomerData_ToPrint. Because it is a field, a flag that
        /// matches none of that method's branches reuses the name left by the previous call, or an
        /// empty string on the first call.
        /// </summary>
        public string ReportName = "";
        public string ReportPath = "";
        public string AccType;
        public int CityId;
        public String UpdateFlag;
        public long UpdateId;
        /// <summary>
        /// Account id (AM_AccId) of the record that an edit, view, delete or pending-bills action
        /// works on. While it is above zero, Set_Color_CalculateTotal finds the current row by this
        /// id rather than by intRow. Activated and btnDelete_Click set it back to 0 after use.
        /// </summary>
        public long GvId;
        public string[] item = new string[10];
        public String DataField;
        public String DataValue;
        public int ParameterFieldCount;
        /// <summary>
        /// Holds "F" while frmSupplierWELNEFENList_Activated refills the filter combos and "T"
        /// afterwards. The blacklist, Yes/No, comm-type, opening, agent-name, category and state
        /// handlers reload only when it is "T", so filling those combos does not run FillGV once
        /// per combo. cmbUnderGrp_SelectedIndexChanged does not check it.
        /// </summary>
        private string FilterFlag = "F";
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        #endregion Common Variable Area Start

        //Variable Area End Here-----------------

        public frmSupplierWELNEFENList()

        {
            InitializeComponent();
        }

        //Global Function Area Start----
        public void AddColumns()
        {
            try
            {
                // Columns are rebuilt from nothing on each full activation, so the column set
                // comes only from the SetGridViewList call below.
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;

                // Builds the grid columns from the layout stored under the "SupplierList" key. The
                // rest of the form reads cells by the names AM_AccId, AM_AccName, AB_Opening,
                // AB_OpeningSign and AD_AgentId1 and treats column 0 as a per-row check flag, so
                // the layout has to supply those columns.
                AmiGridView.SetGridViewList("SupplierList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, binding dt shows only the configured columns, not
                // every column the query returns.
                dataGridView1.AutoGenerateColumns = false;
                // The add row gives the grid a trailing row after the data. Every selection loop
                // stops before index Rows.Count - 1, and Set_Color_CalculateTotal writes the
                // opening total into that row.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                // Every catch in this form follows this pattern: a message built from the form
                // name, the method name, the exception text and its source, shown to the user and
                // then written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Set G.V Color Start   
        public void SetGv()
        {
            // Gives white and pink alternating rows with blue selection. It also switches the grid
            // to full-row selection, which replaces the CellSelect mode that AddColumns sets if it
            // runs after AddColumns.
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;

                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;

                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Set G.V Color End   

        //FillGV Start------
        private DataTable dt;

        public void FillGV()
        {
            try
            {
                // A new table on every call, so rows from an earlier filter never carry over.
                // Update_FillGV, btnDelete_Click and the search box all work on whatever table
                // this field holds at the time.
                dt = new DataTable();

                long lngAccType = 0;
                string strName = "";
                string TxtFilterBy = "";
                string StrCityName = "";

                // Assumes cmbUnderGrp has a selected AmisysItem whose Value is the group id. If
                // no item is selected, this throws, and the error is only written to the log.
                lngAccType = Convert.ToInt64(((AmisysItem)cmbUnderGrp.SelectedItem).Value.ToString());
                // City and filter-by text are sent as typed, and an empty box is sent as an empty
                // string.
                StrCityName = txtCity.Text.ToString();
                TxtFilterBy = txtFilterBy.Text.ToString();
                string YesNoFlag1 = "";
                // "--All--" is sent as an empty flag, and "Y" or "N" is sent as chosen. Before
                // Activated fills the combo, its text is empty, which gives the same empty flag.
                if (cmbYesNo.Text != "--All--")
                {
                    YesNoFlag1 = cmbYesNo.Text;
                }

                // Both bounds start at 0 and are resolved below. Traces: From 100 and To 500 send
                // 100 and 500; From 100 alone sends 100 and -1; To 500 alone sends -1 and 500;
                // both boxes empty send -1 and -1. A lone "." in either box, while both are
                // filled, sends -1 for both bounds.
                double AmountFrom = 0, AmountTo = 0;
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        AmountFrom = -1;
                    }
                    else
                    {
                        // A reversed range such as From 500, To 100 shows a message, moves focus
                        // to the From box and returns before the query, so the grid keeps its old
                        // rows. Text that is not a number throws FormatException here, and the
                        // catch below shows it.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        AmountFrom = -1;
                    }
                }

                // Same case split as above, now for the upper bound. A reversed pair has already
                // returned at the From check, since both checks compare the same two numbers.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                            return;
                        }
                        else
                        {
                            AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        AmountTo = -1;
                    }
                }

                // "--All--" sends an empty flag, "BlackList A/C" sends "T", and any other text,
                // such as "Without BlackList A/C", sends "F".
                string BlockedFlag = "";
                if (cmbBlackList.Text != "--All--")
                {
                    if (cmbBlackList.Text == "BlackList A/C")
                    {
                        BlockedFlag = "T";
                    }
                    else
                    {
                        BlockedFlag = "F";
                    }
                }
                // An empty box sends -1; otherwise the parsed number is sent, so "2.5" sends 2.5.
                // txtcommPer_KeyPress limits typing to digits and one dot, but a lone "." still
                // throws FormatException here.
                double Comm___AB_AgentCommPer = 0;
                if (txtcommPer.Text.Length > 0)
                {
                    Comm___AB_AgentCommPer = Convert.ToDouble(txtcommPer.Text.ToString());
                }
                else
                {
                    Comm___AB_AgentCommPer = -1;
                }

                // Fills dt by reference. The first argument is 0 here, while Update_FillGV passes
                // a single account id in that slot. The comm-type combo text is sent as is,
                // "--All--" included, unlike the Yes/No and blacklist combos, which are mapped
                // above.
                Program.ObjAccountDL.ReadAllAccountNew_DataTable(ref dt,
                                  0, strName, lngAccType, TxtFilterBy,
                                  StrCityName,
                                  "",
                                  0,
                                  YesNoFlag1,
                                AmountFrom,
                                  AmountTo,
                                BlockedFlag,
                                chkOpening.Checked, chkAgentName.Checked,
                                txtCategory.Text,
                                alstState.SelText, "", cmbCommtype.Text.ToString(), Comm___AB_AgentCommPer, txtBrandName.Text
                                );

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // After binding, the grid shows the rows of dt followed by its trailing add row.
                dataGridView1.DataSource = dt;

                // Has to run after binding, because it writes the total into the grid's last row
                // and moves the current cell by row index.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // Only a FormatException, such as one from an amount or commission box, is shown
                // to the user; every failure is written to the exception log.
                if (ex is FormatException) MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Set_Color_CalculateTotal()
        {
            try
            {
                // With no data rows the totals step is skipped, but the last grid row, which is
                // then the add row alone, is still coloured below.
                if (dt.Rows.Count > 0)
                {
                    double TotalDebit = 0, TotalCredit = 0;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // A blank sign counts as "D".
                        string OpSignFlag = "D";

                        if (dt.Rows[i]["AB_OpeningSign"] != null && dt.Rows[i]["AB_OpeningSign"].ToString() != "")
                        {
                            OpSignFlag = dt.Rows[i]["AB_OpeningSign"].ToString();
                        }

                        double DebitValue = 0, CreditValue = 0;

                        // Rows signed "D" are added into TotalCredit, and rows with any other sign
                        // into TotalDebit; blank opening amounts add nothing. A non-numeric
                        // AB_Opening makes double.Parse throw, and the empty catch at the end
                        // leaves the grid without a total.
                        if (OpSignFlag == "D")
                        {
                            if (dt.Rows[i]["AB_Opening"] != null && dt.Rows[i]["AB_Opening"].ToString() != "")
                            {
                                CreditValue = double.Parse(dt.Rows[i]["AB_Opening"].ToString());
                                TotalCredit = TotalCredit + CreditValue;
                            }
                        }
                        else
                        {
                            if (dt.Rows[i]["AB_Opening"] != null && dt.Rows[i]["AB_Opening"].ToString() != "")
                            {
                                DebitValue = double.Parse(dt.Rows[i]["AB_Opening"].ToString());

                                TotalDebit = TotalDebit + DebitValue;
                            }
                        }
                    }

                    // The net is TotalCredit minus TotalDebit. Example: rows of 100 "D" and 30 "C"
                    // give 100 - 30 = 70, shown as 70 with sign "D"; rows of 20 "D" and 50 "C"
                    // give -30, which the else branch turns into 30 with sign "C".
                    double CalTotal = TotalCredit - TotalDebit;

                    string OpSignFlag1 = "D";
                    if (CalTotal >= 0)
                    {
                    }
                    else
                    {
                        OpSignFlag1 = "C";
                        CalTotal = CalTotal * -1;
                    }

                    // Index Rows.Count - 1 is the trailing add row, so the total appears below the
                    // data. The value is rounded to 2 places, so 70.456 is written as 70.46.
                    dataGridView1["AB_Opening", dataGridView1.Rows.Count - 1].Value = Math.Round(CalTotal, 2).ToString();
                    dataGridView1["AB_OpeningSign", dataGridView1.Rows.Count - 1].Value = OpSignFlag1.ToString();
                }
                // Colours from Program set the total row apart from the data rows. This runs even
                // when the table is empty.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // The check is intRow >= 0, so a return to any row, including index 0, moves the
                // current cell. When GvId is set, the row is found by account id, because the
                // re-sort in Update_FillGV can change its position.
                if (intRow >= 0)      //'---After Coming From Details Form
                {
                    if (GvId > 0)
                    {
                        // dt.Select builds a filter such as "AM_AccId = 42". If no row has that
                        // id, dr[0] throws, and the empty catch below ends the method without a
                        // message, leaving the current cell where it was.
                        DataRow[] dr = dt.Select("AM_AccId = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(dr[0]);
                        dataGridView1.CurrentCell = dataGridView1["AM_AccName", intRow];
                    }
                    else
                    {
                        // With no id, intRow is taken as a plain row index and then cleared, so
                        // the move happens only once. The GvId branch above leaves intRow set, and
                        // Activated clears it after Update_FillGV.
                        dataGridView1.CurrentCell = dataGridView1["AM_AccName", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        //FillGV Start------

        public void Update_FillGV()
        {
            // A fresh table for the single-account read. dt itself is patched below rather than
            // reloaded, so the user's filters are kept.
            DataTable dt_Update = new DataTable();

            // GvId goes in the first slot, where FillGV passes 0. The later filter arguments are
            // blank, zero or false, and fewer arguments are passed than FillGV sends.
            Program.ObjAccountDL.ReadAllAccountNew_DataTable(ref dt_Update,
            GvId,
            "",
            0,
            "",
            "",
            "",
            0,
            "",
            0,
            0,
            "",
            false, chkAgentName.Checked, txtCategory.Text, ""
                );

            // If the read returned at least one row, its first row replaces the old copy of this
            // account in dt. If the read returned no rows, dt is left as it was.
            if (dt_Update.Rows.Count > 0)
            {
                DataRow[] drrr1;
                // The id is quoted here, as in "AM_AccId ='42'", where Set_Color_CalculateTotal
                // uses an unquoted number. If the account is not in dt, drrr1[0] throws; this
                // method has no catch, so Activated's catch shows and logs the error.
                drrr1 = dt.Select("AM_AccId ='" + GvId + "'");
                int intrrow = dt.Rows.IndexOf(drrr1[0]);

                dt.Rows.RemoveAt(intrrow);
                // ImportRow appends the copy at the end of dt, which is why the table is sorted
                // again next.
                dt.ImportRow(dt_Update.Rows[0]);
            }

            DataView dview = new DataView(dt);
            // Sorts ascending by AM_AccName. For example, an account renamed from "Zeta" to
            // "Alpha" moves from the bottom of the list to the top.
            dview.Sort = " AM_AccName Asc";

            // ToTable returns a new table in sorted order, and the field now points at it, so
            // later deletes and searches work on the sorted copy.
            dt = dview.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;

            // GvId is still set here, so the current cell is placed on the refreshed account by
            // id.
            Set_Color_CalculateTotal();
        }

        //Print Stiker----- 
        public void Print_Stiker()
        {
            // Rows.Count - 1 leaves out the trailing total row.
            int i = dataGridView1.Rows.Count - 1;
            string TStr = "";
            int Cnt = 0;
            for (int j = 0; j < i; j++)
            {
                long lngId = 0;
                // Column 0, read as a boolean, marks the rows to print. For example, checked ids
                // 12 and 40 give TStr "12,40,".
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    lngId = long.Parse(dataGridView1["AM_AccID", j].Value.ToString());
                    TStr = TStr + lngId.ToString() + ",";
                    Cnt++;
                }
            }

            if (Cnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Drops the trailing comma, so "12,40," becomes "12,40". The Cnt check above
            // guarantees that TStr is not empty here.
            TStr = TStr.Substring(0, TStr.Length - 1);

            rptViewer frmReportViewer = new rptViewer();

            // "StickerPrint 1" picks the first sticker layout, and any other text picks the
            // second.
            if (cmbPrintList.Text == "StickerPrint 1")
            {
                frmReportViewer.ReportName = "rptAccountDetailStiker.rpt";
            }
            else
            {
                frmReportViewer.ReportName = "rptAccountDetailStiker2.rpt";
            }

            frmReportViewer.ReportPath = Program.oGlobal.RptPath;

            List<AmisysItem> ListItem1 = new List<AmisysItem>();
            // The comma list goes to the report as the StrIds parameter.
            ListItem1.Add(new AmisysItem("StrIds", 0, TStr, 0));

            frmReportViewer.ParameterList = ListItem1;
            // The viewer opens without blocking, so the clearing below runs at once rather than
            // after the viewer closes.
            frmReportViewer.Show();

            // The Select All box and each data row's check are cleared, so the next print starts
            // with nothing selected.
            chkSelectAll.Checked = false;
            for (int j = 0; j < i; j++)
            {
                dataGridView1[0, j].Value = 0;
            }
        }

        public void Fill_ComboPrint()
        {
            try
            {
                // The list is rebuilt on each full activation, so its entries are never doubled.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("AccountList");
                cmbPrintList.Items.Add("AccountList(OPening)");
                cmbPrintList.Items.Add("Envelope");
                cmbPrintList.Items.Add("Envelope New");
                cmbPrintList.Items.Add("PhoneBook");
                cmbPrintList.Items.Add("Details");
                cmbPrintList.Items.Add("AgentWise Details");
                cmbPrintList.Items.Add("GSTList");
                cmbPrintList.Items.Add("ProprietorList");
                cmbPrintList.Items.Add("CategoryList");
                cmbPrintList.Items.Add("YearWise-SaleReport");


                // Choosing "AccountList" fires cmbPrint_SelectedIndexChanged, which hides both
                // cmbEnvelopeType and txtNo.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSupplierWELNEFENList_Load(object sender, EventArgs e)
        {
            try
            {
                // Load only logs, applies the theme and applies user rights. The columns, combos
                // and data are set up in frmSupplierWELNEFENList_Activated, which runs after Load.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_GroupCombo()
        {
            try
            {
                string BankId = "";
                List<AccountGroup> ListAccountGroup = new List<AccountGroup>();
                // A comma-joined list of three group ids from Program.oGlobal, passed to
                // ReadAllUnderGroup as the set of groups to read.
                string BankGrp = Program.oGlobal.GrpSupplier + ","
                                 + Program.oGlobal.GrpWorker + ","
                                 + Program.oGlobal.GrpSupplierExpense;

                ListAccountGroup = Program.ObjAccountDL.ReadAllUnderGroup(BankId, BankGrp, "G", "");

                cmbUnderGrp.Items.Clear();
                // Falls back to the first entry when GrpSupplier is not among the returned groups.
                int intIndex = 0;
                if (ListAccountGroup.Count > 0)
                {
                    for (int i = 0; i < ListAccountGroup.Count; i++)
                    {
                        // Remembers the position of the GrpSupplier group so that it becomes the
                        // default choice. If that id appears more than once, the last match wins.
                        if (ListAccountGroup[i].Id__AM_AccId == Program.oGlobal.GrpSupplier)
                        {
                            intIndex = i;
                        }
                        cmbUnderGrp.Items.Add(new AmisysItem(ListAccountGroup[i].Name__AM_AccName.ToString(), ListAccountGroup[i].Id__AM_AccId, ListAccountGroup[i].AccType__AM_AccType, 0));
                    }
                }

                // Selecting the default fires cmbUnderGrp_SelectedIndexChanged, which calls FillGV
                // without checking FilterFlag, so the grid can load here before the other filter
                // combos are filled. An empty group list makes Items[0] throw, and the catch shows
                // and logs the error.
                cmbUnderGrp.Text = cmbUnderGrp.Items[intIndex].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                intSelRecs = 0;

                // Counts checked data rows, leaving out the trailing row, and stops at the second
                // match. Example: with rows 3 and 7 checked, intSelRecs is 2 and intID and intRow
                // come from row 7. With only row 3 checked, the count is 1 with row 3's id and
                // index. With none checked, the count is 0 and intID and intRow are unchanged.
                for (int i = 0; i < intRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["AM_AccId", i].Value.ToString());

                        intSelRecs = intSelRecs + 1;
                        // Records the index so that the next activation refreshes this row, as the
                        // current-row path does.
                        intRow = i;

                        // Two matches are enough, because each caller here rejects any count other
                        // than exactly one.
                        if (intSelRecs > 1) return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)     // Code for Updation
        {
            try
            {
                // Cleared first so that an earlier pending return does not carry into this edit;
                // the branches below set it again.
                intRow = -1;

                int intSelBills = 0;
                // CurrentRowFlag "T" selects rows by the checked boxes in column 0; any other
                // value uses the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelBills, ref GvId);

                    if (intSelBills > 1 || intSelBills == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        // When the selection is refused, every row's check is cleared, the
                        // trailing row included, and focus goes to column 0 of the current row. If
                        // the grid has no current row, CurrentRow.Index throws and the catch shows
                        // the error.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    // The current row has to be a data row; on the trailing total row the method
                    // returns without a message.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["AM_AccId", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId);

                // Opens the editor without blocking. When this form is activated again, intRow >=
                // 0 makes Activated call Update_FillGV for GvId instead of reloading everything.
                frmSupplierWELNEFENNew frmsu = new frmSupplierWELNEFENNew();

                frmsu.SaveFlag = "Edit";
                UpdateFlag = "E";
                UpdateId = GvId;
                // SupplierId gets the same GvId that Fill_ControlsWithData receives below.
                frmsu.SupplierId = Convert.ToInt64(GvId.ToString());
                // Uses this form's MDI parent, so the editor opens as a sibling child window.
                frmsu.MdiParent = MdiParent;
                frmsu.Show();
                // The record is filled in after Show, so the editor's Load event has already fired
                // when the values are loaded.
                frmsu.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSupplierWELNEFENList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Assigned again on each activation so that Esc maps to btnCancel.
                CancelButton = btnCancel;

                // Rights are applied again on every activation, not only in Load.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.FormTypeFlag = "S";

                // Returning from an editor, viewer or print (intRow set) patches the single
                // account and keeps every filter; otherwise the whole form resets.
                if (intRow >= 0)
                {
                    Update_FillGV();

                    // Cleared only after Update_FillGV, which needs both values to place the
                    // current cell.
                    intRow = -1;
                    GvId = 0;
                    UpdateFlag = "";
                }
                else
                {
                    // Turns on the guard while the combos are refilled; see the FilterFlag field.
                    FilterFlag = "F";
                    AddColumns();

                    Fill_ComboPrint();
                    Fill_ComboEnvType();
                    // The default selection in Fill_GroupCombo can already run FillGV through
                    // cmbUnderGrp_SelectedIndexChanged.
                    Fill_GroupCombo();

                    // Each filter combo is cleared and set back to its first entry, "--All--" for
                    // this combo and the two below, which drops any filter the user chose before.
                    cmbBlackList.Items.Clear();
                    cmbBlackList.Items.Add("--All--");
                    cmbBlackList.Items.Add("BlackList A/C");
                    cmbBlackList.Items.Add("Without BlackList A/C");
                    cmbBlackList.Text = cmbBlackList.Items[0].ToString();


                    cmbYesNo.Items.Clear();
                    cmbYesNo.Items.Add("--All--");
                    cmbYesNo.Items.Add("Y");
                    cmbYesNo.Items.Add("N");
                    cmbYesNo.Text = cmbYesNo.Items[0].ToString();

                    cmbCommtype.Items.Clear();
                    cmbCommtype.Items.Add("--All--");
                    cmbCommtype.Items.Add("Hand To Hand");
                    cmbCommtype.Items.Add("Monthly");
                    cmbCommtype.Items.Add("Quarterly");
                    cmbCommtype.Items.Add("Half Yearly");
                    cmbCommtype.Items.Add("Yearly");
                    cmbCommtype.Text = cmbCommtype.Items[0].ToString();

                    // One reload with every filter at its default, now that all the combos have
                    // values.
                    FillGV();

                    // From here on, changing a guarded combo, checkbox, the category or the state
                    // reloads the grid at once.
                    FilterFlag = "T";
                }

                WindowState = FormWindowState.Maximized;

                // The context menu is a single object held in Program.oGlobal. It is emptied and
                // refilled here so that its items call this form's handlers, and then it is
                // attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();

                Program.oGlobal.CMenuStrip.Items.Add("Copy", Properties.Resources.Copy, CopyDataGridData_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrint_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // Focus goes to the group combo after every activation, including the return from
                // an editor.
                cmbUnderGrp.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //copy
        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            // Copies the grid's data through the shared AmiGridView helper.
            AmiGridView.CopyDataGridData(ref dataGridView1);
        }

        //Private Events Area Start-----
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // A confirmation is asked only when MasterListCancelFlag in the company INI is
                // "T"; the default "F" closes the form at once.
                string strMsgFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterListCancelFlag", "F");

                if (strMsgFlag == "T")
                {
                    DialogResult MyDialogResult = MessageBox.Show("Do You want to Close the Supplier List ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (MyDialogResult)
                    {
                        case DialogResult.No:
                            return;
                    }
                }
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelBills = 0;
                // The selection rules match btnEdit_Click, but intRow is not cleared first here.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelBills, ref GvId);

                    if (intSelBills > 1 || intSelBills == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["AM_AccId", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                Boolean boolDeleteFlag;
                // The data layer decides whether the account may be removed; a false answer stops
                // before the confirmation prompt.
                boolDeleteFlag = Program.ObjAccountDL.ValidateUnusedAccoumt(GvId);
                if (!boolDeleteFlag)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // SaveMessgeFlag "T" is treated as "Y". "N" or "New" routes to Delete, and "Y"
                // routes to Delete_Torvavo. The default when the key is missing is "N".
                string TorvavoValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                if (TorvavoValue == "T") TorvavoValue = "Y";

                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                        if (TorvavoValue == "N" || TorvavoValue == "New")
                        {
                            Program.ObjAccountDL.Delete(GvId, "A");
                        }
                        else if (TorvavoValue == "Y")
                        {
                            Program.ObjAccountDL.Delete_Torvavo(GvId, "A");
                        }
                        else
                        {
                            // Any other INI value, such as "X", deletes nothing and leaves the
                            // grid as it was.
                            MessageBox.Show("Record Not Deleted.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        }

                        MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");

                        // After the delete, the row is removed from dt locally instead of querying
                        // again, so the current filters stay in place.
                        DataRow[] drrr1;
                        drrr1 = dt.Select("AM_AccId ='" + GvId + "'");
                        int introw = dt.Rows.IndexOf(drrr1[0]);

                        dt.Rows.RemoveAt(introw);

                        // Sorted again by name and copied to a new table, as in Update_FillGV.
                        DataView dview = new DataView(dt);
                        dview.Sort = " AM_AccName";

                        dt = dview.ToTable();
                        dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                        dataGridView1.DataSource = dt;

                        // Set to 0 first so that Set_Color_CalculateTotal positions the current
                        // cell by intRow. For example, deleting the row at index 4 leaves the
                        // current cell on the row that moved up into index 4.
                        GvId = 0;
                        Set_Color_CalculateTotal();

                        break;

                    case DialogResult.No:
                        break;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Delete Sub -----
        public void DELETE_Function()
        {
            try
            {
                // Works on the current row only. With no current row, drr is null, and drr.Index
                // throws into the catch.
                DataGridViewRow drr = new DataGridViewRow();
                drr = dataGridView1.CurrentRow;

                long lngId = 0;

                lngId = Convert.ToInt64(dataGridView1["AM_AccId", drr.Index].Value.ToString());

                Boolean boolDeleteFlag;
                boolDeleteFlag = Program.ObjAccountDL.ValidateUnusedAccoumt(lngId);
                if (!boolDeleteFlag)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The id is logged here and again after the user confirms.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + lngId);

                string TorvavoValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                if (TorvavoValue == "T") TorvavoValue = "Y";

                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Program.oGlobal.objLog.WriteLog("DeleteId : " + lngId);

                        if (TorvavoValue == "N" || TorvavoValue == "New")
                        {
                            Program.ObjAccountDL.Delete(lngId, "A");
                        }
                        else if (TorvavoValue == "Y")
                        {
                            Program.ObjAccountDL.Delete_Torvavo(lngId, "A");
                        }
                        else
                        {
                            MessageBox.Show("Record Not Deleted.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        }

                        MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");

                        // Unlike btnDelete_Click, the grid is refreshed by a full FillGV with the
                        // current filters instead of removing the row from dt.
                        FillGV();

                        break;

                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSupplierWELNEFENList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // With KeyPreview on, the form sees key presses before the focused control does.
                if (e.KeyChar == (char)27)
                {
                    CancelButton = btnCancel;
                }

                // Pressing Enter anywhere on the form runs FillGV again. The city, filter-by,
                // amount and commission boxes have no reload on change, so Enter or the Filter
                // button is what applies them.
                if (e.KeyChar == 13)
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads with whatever the filter boxes hold now.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first; the branches below set it so that the return from the viewer
                // refreshes only this account.
                intRow = -1;

                int intSelBills = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelBills, ref GvId);

                    if (intSelBills > 1 || intSelBills == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["AM_AccId", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // CmpSubType "V" opens frmSupplierWELNEFENNew, and any other value opens
                // frmSupplierNew. Both take the same SaveFlag, SupplierId and
                // Fill_ControlsWithData sequence.
                if (Program.CmpSubType == "V")
                {
                    frmSupplierWELNEFENNew frmsu = new frmSupplierWELNEFENNew();
                    frmsu.SaveFlag = "View";
                    UpdateId = GvId;
                    frmsu.SupplierId = GvId;
                    frmsu.MdiParent = MdiParent;
                    frmsu.Show();
                    frmsu.Fill_ControlsWithData(GvId);
                }
                else
                {
                    frmSupplierNew frmsu = new frmSupplierNew();
                    frmsu.SaveFlag = "View";
                    UpdateId = GvId;
                    frmsu.SupplierId = GvId;
                    frmsu.MdiParent = MdiParent;
                    frmsu.Show();
                    frmsu.Fill_ControlsWithData(GvId);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click_1(object sender, EventArgs e)
        {
        }

        private void btnEnvelope_Click(object sender, EventArgs e)
        {
            try
            {
                // The "Envelope" flag makes the shared print routine allow at most one checked
                // row.
                Read_CustomerData_ToPrint("Envelope");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboEnvType()
        {
            try
            {
                cmbEnvelopeType.Items.Clear();

                string lngFrtUOM;
                string strCombo = "";

                int lngCountEnvelope = 0;

                // EnvTypeOption "T" in the company INI switches to a configurable list; the
                // default "F" gives a single fixed entry.
                string strFlagRead = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList", "EnvTypeOption", "F");

                if (strFlagRead == "T")
                {
                    // The number of entries, 5 when the key is missing. A non-numeric value makes
                    // int.Parse throw into the catch.
                    lngCountEnvelope = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList", "EnvTypeCount", "5").ToString());
                    for (int i = 0; i < lngCountEnvelope; i++)
                    {
                        // Keys are numbered from 0. For example, a count of 3 reads EnvType0,
                        // EnvType1 and EnvType2, and their items get ids 1, 2 and 3.
                        lngFrtUOM = "EnvType" + i.ToString();
                        strCombo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList", lngFrtUOM, "");

                        string Text1 = "";
                        string Text2 = "";

                        // Splits at the first comma. For example, "Large,EnvLarge" shows "Large"
                        // and stores "EnvLarge", which Read_CustomerData_ToPrint turns into
                        // "EnvLarge.rpt". A value with no comma, including a missing key, makes
                        // IndexOf return -1 and Substring throw, which ends the loop and skips the
                        // default selection below.
                        Text1 = strCombo.Substring(0, strCombo.IndexOf(','));
                        Text2 = strCombo.Substring(strCombo.IndexOf(',') + 1);

                        cmbEnvelopeType.Items.Add(new AmisysItem(Text1, (i + 1), Text2, 0));
                    }
                }
                else
                {
                    // With the option off there is one entry, whose Text2 "Envelope" gives the
                    // report name "Envelope.rpt".
                    cmbEnvelopeType.Items.Add(new AmisysItem("Envelope", 1, "Envelope", 0));
                }

                // The first entry becomes the default, and the envelope report name is read from
                // it unless the user changes the selection.
                cmbEnvelopeType.Text = cmbEnvelopeType.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Read_CustomerData_ToPrint(string Flag)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;

                string TStr = "";

                int Cnt = 0;
                // The same collection as the other print paths: the ids of checked data rows, with
                // the trailing row left out.
                for (int i = 0; i < intRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;

                        lngId = long.Parse(dataGridView1["AM_AccId", i].Value.ToString());
                        TStr = TStr + lngId.ToString() + ",";


                        Cnt++;
                    }
                }

                // Envelope printing takes at most one row; two or more rows stop with a message
                // before anything is written.
                if (Flag == "Envelope")
                {
                    if (Cnt > 1)
                    {
                        MessageBox.Show("Please select a single record for Envelope Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                // With nothing checked, a message is shown and the method returns.
                if (Cnt == 0)
                {
                    MessageBox.Show("Please select record for  Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                TStr = TStr.Substring(0, TStr.Length - 1);

                RptAccount objRptAccount = new RptAccount(Program.MyCmp2);
                // Delete, then insert: the rows stored for this MacId are cleared before the
                // selected ids are written.
                objRptAccount.Delete_RptAccount(0, Program.oGlobal.MacId, Program.MyCmp2);

                Program.ObjAccountDL.Insert_Data_In_rpt_accountList(TStr, 'Y');

                // Maps the flag to a report file. A flag with no branch keeps the ReportName left
                // from before.
                if (Flag == "AccountList")
                {
                    ReportName = "CustomerList.rpt";
                }
                else if (Flag == "AccountList(OPening)")
                {
                    ReportName = "AccountListwithOp.rpt";
                }
                else if (Flag == "Envelope")
                {
                    // The envelope report name is the selected type's Text2 plus ".rpt". With no
                    // selected item, the cast value is null and the call throws into the catch.
                    ReportName = ((AmisysItem)cmbEnvelopeType.SelectedItem).Text2.ToString() + ".rpt";
                }
                else if (Flag == "PhoneBook")
                {
                    ReportName = "PhoneBook.rpt";
                }
                else if (Flag == "Details")
                {
                    ReportName = "AccDetails.rpt";
                }
                else  if (Flag == "YearWise-SaleReport")
                {
                    ReportName = "rptSalesReportSupplierWiseYear.rpt";
                }

                rptViewerCustomer frmReportViewer1 = new rptViewerCustomer();
                frmReportViewer1.ReportName = ReportName.ToString();
                frmReportViewer1.ReportPath = Program.oGlobal.RptPath;
                // The parameter count is 3, but only item[0] is set here, to the machine id.
                frmReportViewer1.ParameterFieldCount = 3;
                frmReportViewer1.item[0] = Program.oGlobal.MacId.ToString();
                // The viewer opens without blocking; the checks are cleared right after.
                frmReportViewer1.Show();

                int intRows1 = dataGridView1.Rows.Count;

                // Clears every row's check, the trailing row included.
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes the print combo text as the flag, so only the names that
                // Read_CustomerData_ToPrint knows pick a new report.
                Read_CustomerData_ToPrint(cmbPrintList.Text.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int introws = 0;
                // Checking the box sets column 0 to 1 on each data row, and unchecking it sets 0;
                // the trailing row is left alone.
                if (chkSelectAll.Checked == true)
                {
                    introws = dataGridView1.Rows.Count;
                    for (int i = 0; i < introws - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    introws = dataGridView1.Rows.Count;
                    for (int i = 0; i < introws - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPhoneBook_Click(object sender, EventArgs e)
        {
            try
            {
                Read_CustomerData_ToPrint("PhoneBook");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            try
            {
                Read_CustomerData_ToPrint("Details");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // intRow is set from the current row before the print type is known, so the next
                // activation of this form takes the single-account refresh path. With no current
                // row, drr.Index throws and the catch shows the error.
                DataGridViewRow drr = new DataGridViewRow();
                drr = dataGridView1.CurrentRow;
                intRow = drr.Index;

                string PrintType = cmbPrintList.Text.ToString();
                // Routes by the print combo: "Envelope" uses the INI-driven envelope path,
                // "Envelope New" the fixed envelope report, the two sticker names the sticker
                // reports, and every other entry Print_AccountListNew.
                if (PrintType == "Envelope")
                {
                    btnEnvelope_Click(sender, e);
                }
                else if (PrintType == "Envelope New")
                {
                    Print_MultipleEnvelope();
                }
                else if (PrintType == "StickerPrint 1" || PrintType == "StickerPrint 2")
                {
                    // A copy count in txtNo uses the repeated-sticker path, and an empty box
                    // prints each sticker once.
                    if (txtNo.Text != "")
                    {
                        Print_Stiker_MultipleTime();
                    }
                    else
                    {
                        Print_Stiker();
                    }
                }
                else
                {
                    Print_AccountListNew();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // Reloads without checking FilterFlag.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Print_AccountListNew()
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                string TStr = "";
                int Cnt = 0;

                // Collects the ids of checked data rows, as the other print paths do.
                for (int i = 0; i < intRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        lngId = long.Parse(dataGridView1["AM_AccId", i].Value.ToString());
                        TStr = TStr + lngId.ToString() + ",";
                        Cnt++;
                    }
                }

                if (Cnt == 0)
                {
                    MessageBox.Show("Please select record for  Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                TStr = TStr.Substring(0, TStr.Length - 1);

                rptViewer objReportViewer = new rptViewer();

                // Maps the print entry to a report. "AccountList(OPening)", "YearWise-SaleReport"
                // and any other text fall through to the last branch.
                if (cmbPrintList.Text == "GSTList")
                {
                    objReportViewer.ReportName = "rptAccountListwithGST.rpt";
                }
                else if (cmbPrintList.Text == "ProprietorList")
                {
                    objReportViewer.ReportName = "rptAccountListwithProprietor.rpt";
                }
                else if (cmbPrintList.Text == "CategoryList")
                {
                    objReportViewer.ReportName = "rptAccountListwithCategory.rpt";
                }
                else
                    if (cmbPrintList.Text == "AccountList")
                {
                    objReportViewer.ReportName = "rptAccountList.rpt";
                }
                else if (cmbPrintList.Text == "PhoneBook")
                {
                    objReportViewer.ReportName = "rptPhoneBook.rpt";
                }
                else if (cmbPrintList.Text == "Details")
                {
                    objReportViewer.ReportName = "rptAccDetails.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise Details")
                {
                    objReportViewer.ReportName = "rptAgentAccDetails.rpt";
                }
                else
                {
                    objReportViewer.ReportName = "rptAccountListwithOp.rpt";
                }

                objReportViewer.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> ListItem1 = new List<AmisysItem>();
                // The same id list is passed as both StrIds and CustId, together with the current
                // year and the city filter text. HeaderVisible is always "Y" from this method.
                ListItem1.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                ListItem1.Add(new AmisysItem("StrIds", 0, TStr, 0));
                ListItem1.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ListItem1.Add(new AmisysItem("CustId", 0, TStr.ToString(), 0));
                ListItem1.Add(new AmisysItem("City", 0, txtCity.Text.ToString(), 0));

                objReportViewer.ParameterList = ListItem1;

                // The viewer opens without blocking, so the checks are cleared at once.
                objReportViewer.Show();

                //'-------- Setiing CheckBox False
                chkSelectAll.Checked = false;
                // Clears each row's check, the trailing row included.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only "Envelope" shows the envelope type combo. It sits at the same footer
                // position as txtNo, so at most one of the two is visible.
                if (cmbPrintList.Text == "Envelope")
                {
                    cmbEnvelopeType.Visible = true;
                }
                else
                {
                    cmbEnvelopeType.Visible = false;
                }


                // Sticker entries show txtNo and reset it to one copy.
                if (cmbPrintList.Text == "StickerPrint 1" || cmbPrintList.Text == "StickerPrint 2")
                {
                    txtNo.Visible = true;
                    txtNo.Text = "1";
                }
                else
                {
                    txtNo.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // An emptied search box gets its hint text back, and the grid is bound again to
                // the whole dt through a new DataView, which drops any search filter.
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting this text raises TextChanged, which skips the search because the
                    // text equals the hint.
                    txtSerch.Text = "type what you looking";

                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The hint text is not searched. Any other text, an empty box included, goes to
            // AmiGridView.Serch_New against dt.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void cmbUnderGrp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the group reloads at once and does not check FilterFlag.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPendingBills_Click(object sender, EventArgs e)
        {
            try
            {
                long CustId = 0;
                string CustName = "";
                double AmountVal = 0;
                string Amount_CRDR = "";

                int intSelBills = 0;
                // The same selection rules as btnEdit_Click.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelBills, ref GvId);

                    if (intSelBills > 1 || intSelBills == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["AM_AccId", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }


                // Each value is read only when its cell is not empty. A blank AM_AccId leaves
                // CustId at 0, and the form below is not opened.
                if (dataGridView1["AM_AccId", intRow].Value != null && dataGridView1["AM_AccId", intRow].Value.ToString() != "")
                {
                    CustId = Convert.ToInt64(dataGridView1["AM_AccId", intRow].Value.ToString());
                }
                if (dataGridView1["AM_AccName", intRow].Value != null && dataGridView1["AM_AccName", intRow].Value.ToString() != "")
                {
                    CustName = dataGridView1["AM_AccName", intRow].Value.ToString();
                }
                if (dataGridView1["AB_Opening", intRow].Value != null && dataGridView1["AB_Opening", intRow].Value.ToString() != "")
                {
                    AmountVal = Convert.ToDouble(dataGridView1["AB_Opening", intRow].Value.ToString());
                }
                if (dataGridView1["AB_OpeningSign", intRow].Value != null && dataGridView1["AB_OpeningSign", intRow].Value.ToString() != "")
                {
                    Amount_CRDR = dataGridView1["AB_OpeningSign", intRow].Value.ToString();
                }
                if (CustId > 0)
                {
                    frmCustomerPendingBills frmcp = new frmCustomerPendingBills();
                    frmcp.CustomerId = CustId;
                    frmcp.Flag = "P";
                    frmcp.Type = "PYMT";
                    frmcp.CustName = CustName;
                    // The opening text joins the amount and the sign with two spaces, so 1500 and
                    // "C" give "1500  C".
                    frmcp.Opening = AmountVal.ToString() + "  " + Amount_CRDR;
                    // Modal, so this form waits until the pending-bills window closes.
                    frmcp.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkShowMainParty_Click(object sender, EventArgs e)
        {
            // Reloads without checking FilterFlag.
            FillGV();
        }

        private void frmSupplierWELNEFENList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Replaces the shared Program.frmZSupplierList reference with a new, unopened instance
            // once this one has closed.
            Program.frmZSupplierList = new frmSupplierWELNEFENList();
        }

        public void OutStandingPayment()
        {
            // '---Send Param1 As StrAccId And Param2 As YesFlag

            try
            {
                int intRows = dataGridView1.Rows.Count;
                string TStr = "";
                int Cnt = 0;

                // Collects the ids of checked data rows, leaving out the trailing row.
                for (int i = 0; i < intRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;
                        lngId = long.Parse(dataGridView1["AM_AccId", i].Value.ToString());
                        TStr = TStr + lngId.ToString() + ",";
                        Cnt++;
                    }
                }

                string strSp_Param1 = "0";
                if (Cnt == 0)
                {
                    MessageBox.Show("Please select record for  Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // For example, "5,9," becomes "5,9", which is sent as SuppId.
                strSp_Param1 = TStr.Substring(0, TStr.Length - 1);

                string strSp_Param2 = "Y";

                string ReportToOpenFlag = "";

                // A fixed report file; no print combo choice changes it.
                ReportToOpenFlag = "OutStandingPaymentSupp1.rpt";

                rptViewer objReportViewer = new rptViewer();
                List<AmisysItem> ListItem1 = new List<AmisysItem>();

                objReportViewer.ReportName = ReportToOpenFlag;
                objReportViewer.ReportPath = Program.oGlobal.RptPath;
                ListItem1.Add(new AmisysItem("HeaderVisible", 0, strSp_Param2, 0));
                ListItem1.Add(new AmisysItem("SuppId", 0, strSp_Param1.ToString(), 0));
                // AgentId is fixed at "0", and City carries the current city filter text.
                ListItem1.Add(new AmisysItem("AgentId", 0, "0", 0));
                ListItem1.Add(new AmisysItem("City", 0, txtCity.Text.ToString(), 0));

                objReportViewer.ParameterList = ListItem1;
                objReportViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // Errors here are shown but not written to the exception log.
                MessageBox.Show(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // This local intRow hides the field of the same name, so entering a cell never changes
            // the field that Activated reads.
            int intRow = e.RowIndex;
            // The grid is editable only while a column 0 cell of a data row is current. The check
            // box can then be toggled, while other cells and the trailing total row stay
            // read-only.
            if (e.ColumnIndex == 0 && intRow != dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void label4_Click(object sender, EventArgs e)
        {
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
        }

        private void label2_Click(object sender, EventArgs e)
        {
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {
        }

        private void label3_Click(object sender, EventArgs e)
        {
        }

        private void txtCity_TextChanged(object sender, EventArgs e)
        {
        }

        private void label8_Click(object sender, EventArgs e)
        {
        }

        private void txtAmountFrom_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtAmountTo_TextChanged(object sender, EventArgs e)
        {
        }

        private void label9_Click(object sender, EventArgs e)
        {
        }

        private void chkShowMainParty_CheckedChanged(object sender, EventArgs e)
        {
        }

        //Print Multiple Envelope
        public void Print_MultipleEnvelope()
        {
            // Rows.Count - 1 leaves out the trailing row in both loops.
            int intRows = dataGridView1.Rows.Count - 1;
            string TStr = "";
            int Cnt = 0;

            for (int i = 0; i < intRows; i++)
            {
                long lngId = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    lngId = long.Parse(dataGridView1["AM_AccID", i].Value.ToString());
                    TStr = TStr + lngId.ToString() + ",";
                    Cnt++;
                }
            }

            if (Cnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Cnt above is at least 1, so TStr has a trailing comma to drop.
            TStr = TStr.Substring(0, TStr.Length - 1);

            rptViewer rptViewerForm;
            rptViewerForm = new rptViewer();
            // A fixed envelope report that receives the comma list as StrIds. Unlike the
            // "Envelope" path, several rows may be printed here.
            rptViewerForm.ReportName = "rptEnvelope.rpt";
            rptViewerForm.ReportPath = Program.oGlobal.RptPath;

            List<AmisysItem> ListItem1 = new List<AmisysItem>();
            ListItem1.Add(new AmisysItem("StrIds", 0, TStr, 0));

            rptViewerForm.ParameterList = ListItem1;

            rptViewerForm.Show();

            chkSelectAll.Checked = false;
            for (int i = 0; i < intRows; i++)
            {
                dataGridView1[0, i].Value = 0;
            }
        }

        //Print Stiker
        public void Print_Stiker_MultipleTime()
        {
            // txtNo_KeyPress lets only digits and backspace be typed, and btnPrint_Click sends an
            // empty box elsewhere, so this parses a count such as 3. This method has no catch, so
            // its errors reach btnPrint_Click's catch.
            long lngNo = long.Parse(txtNo.Text.ToString());

            int intRows = dataGridView1.Rows.Count - 1;
            string TStr = "";
            string TStr1 = "";
            for (int i = 0; i < intRows; i++)
            {
                long lngId = 0;

                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    lngId = long.Parse(dataGridView1["AM_AccID", i].Value.ToString());
                    TStr = TStr + lngId.ToString() + ",";
                }
            }

            // The length check stands in for a count here: an empty string means nothing was
            // checked.
            if (TStr.Length == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            TStr = TStr.Substring(0, TStr.Length - 1);

            // Adds one query fragment for each copy after the first. Example: txtNo "3" with ids
            // "5,9" appends two fragments, each ending in "in (5,9)"; "1" or "0" appends none.
            for (int i = 0; i < lngNo - 1; i++)
            {
                TStr1 = TStr1 + " union All select * from  account_detail AD ,account_master AM where AM.AM_AccId=AD.AD_AccId and AM.AM_AccId in (" + TStr + ") ";
            }

            rptViewer rptViewerForm;
            rptViewerForm = new rptViewer();
            if (cmbPrintList.Text == "StickerPrint 1")
            {
                rptViewerForm.ReportName = "rptAccountDetailStiker.rpt";
            }
            else
            {
                rptViewerForm.ReportName = "rptAccountDetailStiker2.rpt";
            }
            rptViewerForm.ReportPath = Program.oGlobal.RptPath;
            List<AmisysItem> ListItem1 = new List<AmisysItem>();
            ListItem1.Add(new AmisysItem("StrIds", 0, TStr, 0));
            // The fragments go to the report as the Query parameter, next to StrIds.
            ListItem1.Add(new AmisysItem("Query", 0, TStr1, 0));

            rptViewerForm.ParameterList = ListItem1;
            rptViewerForm.Show();

            chkSelectAll.Checked = false;
            for (int i = 0; i < intRows; i++)
            {
                dataGridView1[0, i].Value = 0;
            }

            // The copy count goes back to 1 after each print.
            txtNo.Text = "1";
        }

        private void txtNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and backspace (8) pass; every other typed key is swallowed.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                e.Handled = true;
            else
                e.Handled = false;
        }

        public void Print_TillYearOustanding()
        {
            try
            {
                // Year2 from Program with a fixed month-day suffix is sent as Todate.
                string TodateStr = Program.Year2 + "-03-31";

                int intRows = dataGridView1.Rows.Count;
                string TStrAccid = "";

                int Cnt = 0;
                for (int i = 0; i < intRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngId = 0;

                        lngId = long.Parse(dataGridView1["AM_AccId", i].Value.ToString());
                        TStrAccid = TStrAccid + lngId.ToString() + ",";
                        Cnt++;
                    }
                }

                // "0" is only a starting value; it is replaced by the id list, or the method
                // returns first when nothing is checked.
                string strSp_Param1 = "0";
                if (Cnt == 0)
                {
                    MessageBox.Show("Please select record for  Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                strSp_Param1 = TStrAccid.Substring(0, TStrAccid.Length - 1);


                string strSp_Param2 = "Y";
                // The header reads "Year : " followed by Program.CurrentYear.
                string strHeader = "Year : " + Program.CurrentYear;


                string RepName = "";

                RepName = "rptTillYearSupplierOutstandingListAcc.rpt";


                rptViewer objReportViewer = new rptViewer();
                List<AmisysItem> ListItem1 = new List<AmisysItem>();

                objReportViewer.ReportName = RepName;
                objReportViewer.ReportPath = Program.oGlobal.RptPath;
                ListItem1.Add(new AmisysItem("HeaderVisible", 0, strSp_Param2, 0));
                // The ids are sent as CustId, and HeaderVisible is "Y".
                ListItem1.Add(new AmisysItem("CustId", 0, strSp_Param1.ToString(), 0));
                ListItem1.Add(new AmisysItem("Todate", 0, TodateStr.ToString(), 0));
                ListItem1.Add(new AmisysItem("Header", 0, strHeader, 0));
                ListItem1.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                objReportViewer.ParameterList = ListItem1;
                objReportViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // Shown but not logged.
                MessageBox.Show(LogMessage);
            }
        }

        private void cmbBlackList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads only after Activated has finished refilling the combos.
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void chkOpening_CheckedChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            MultiSelectExcelReport();
        }

        public void MultiSelectExcelReport()
        {
            // An empty grid does nothing, not even show a message.
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {
                    // The selected cells choose which columns are exported; with none selected
                    // there is nothing to export.
                    if (dataGridView1.SelectedCells.Count == 0)
                    {
                        MessageBox.Show("Please Select Column", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    string selectedpath = "";

                    SaveFileDialog f = new SaveFileDialog();
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        selectedpath = f.FileName;
                    }
                    else
                    {
                        return; //cancel
                    }

                    // ".xls" is always appended, so "list" becomes "list.xls" and "list.xls"
                    // becomes "list.xls.xls". The output is tab-separated text.
                    System.IO.StreamWriter excel = new System.IO.StreamWriter(selectedpath + ".xls");

                    List<int> myint = new List<int>();
                    for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
                    {
                        // Column 0, the check column, is never exported, and each column is listed
                        // once, however many of its cells are selected.
                        if (Int32.Parse(dataGridView1.SelectedCells[i].ColumnIndex.ToString()) != 0)
                        {
                            if (!myint.Contains(dataGridView1.SelectedCells[i].ColumnIndex))
                            {
                                //---- Exported Only Visible Columns
                                if (dataGridView1.Columns[dataGridView1.SelectedCells[i].ColumnIndex].Visible)
                                {
                                    // Only visible columns enter the list, and the list then
                                    // decides which values each row writes.
                                    myint.Add(Int32.Parse(dataGridView1.SelectedCells[i].ColumnIndex.ToString()));
                                    // Header names are upper-cased and each is followed by a tab,
                                    // in the order the selected cells are enumerated.
                                    excel.Write(dataGridView1.Columns[dataGridView1.SelectedCells[i].ColumnIndex].HeaderText.ToString().ToUpper() + "\t");
                                }
                            }
                        }
                    }

                    excel.WriteLine();  //Writing current row data to excel file and moving to nextline

                    // Data rows are written in grid order and, within a row, in column-index
                    // order; only rows checked in column 0 are written.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        for (int j = 0; j < dataGridView1.Columns.Count; j++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                // A null cell writes nothing, not even a tab.
                                if (dataGridView1[j, i].Value != null)
                                {
                                    for (int s = 0; s < myint.Count; s++)
                                    {
                                        if (j == Int32.Parse(myint[s].ToString()))
                                        {
                                            // A value shown as "01/01/0001" is written as a blank
                                            // cell.
                                            if (dataGridView1[j, i].Value.ToString() == "01/01/0001")
                                            {
                                                excel.Write("  \t");
                                            }
                                            else
                                            {
                                                // Line breaks inside a value become spaces, so each
                                                // grid row stays on one line.
                                                excel.Write(dataGridView1[j, i].Value.ToString().Replace("\r\n", " ") + " \t");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // A line ending follows every grid row, so unchecked rows leave empty
                        // lines.
                        excel.WriteLine();  //Writing current row data to excel file and moving to nextline
                    }
                    excel.Close();

                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception ex)
                {
                    // Any failure here is shown with the bare exception message and is not logged.
                    MessageBox.Show(ex.Message);
                }
            }
        }
        private void chkAgentName_CheckedChanged(object sender, EventArgs e)
        {
            // Reloads only when FilterFlag is "T".
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem itm;
                // Any key pressed in the category box opens the keyword picker instead of typing,
                // and the chosen text replaces the box's contents.
                ABM_6.MDI.frmList objItem = new ABM_6.MDI.frmList();
                objItem.strKeyCode = "Category";
                objItem.intKeyNo = 997;
                // Letter keys A to Z (key values 65 to 90) pass the key's name, such as "M", to
                // seed the picker's input.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objItem.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ListItem = new List<ABM6_Item.Keyword>();
                // Keywords under group 997 fill the picker, each as an AmisysItem built from its
                // value and group number.
                ListItem = Program.ObjKeywordDL.FillList(objItem.intKeyNo);

                List<AmisysItem> ListItem1 = new List<AmisysItem>();

                for (int i = 0; i < ListItem.Count; i++)
                {
                    ListItem1.Add(new AmisysItem(ListItem[i].KeyValue__Z_KeyValue, ListItem[i].GrpNo__Z_GrpNo));
                }

                objItem.Myitems = ListItem1;
                // Placed relative to gbWork: with gbWork at (6, 44), the picker opens at X 641 and
                // Y -11, with a size of 300 by 350.
                objItem.X_Axis = gbWork.Location.X + 635;
                objItem.Y_Axis = gbWork.Location.Y - 55;
                objItem.W_Width = 300;
                objItem.H_Height = 350;
                objItem.ShowDialog();

                itm = objItem.SelItem;
                // If the picker's SelItem is null, reading itm.Text throws and the catch shows the
                // error.
                txtCategory.Text = itm.Text;
                // Setting the text fires txtCategory_TextChanged, which reloads the grid when
                // FilterFlag is "T"; the Tab then moves focus to the next control.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCategory_TextChanged(object sender, EventArgs e)
        {
            // A category change reloads the grid at once, after setup.
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void alstState_ShowList()
        {
            // The popup geometry is set each time the list opens. X is gbWork.Left plus the
            // control's own X, 6 + 543 = 549, and Y is the control's own Y of 14.
            alstState.X_Axis = gbWork.Left + alstState.Location.X;
            alstState.Y_Axis = alstState.Location.Y;
            alstState.W_Width = 140;
            alstState.H_Height = 200;

            // This local dt hides the form's dt field, so loading the states leaves the grid's
            // table alone.
            DataTable dt = new DataTable();

            Program.ObjAccountDL.ReadAll_State(ref dt);

            // StateWithCode "T" shows the StateNameCode column, and the default "F" shows S_Name.
            // In both cases the value member is S_Id.
            string displayparam = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "StateWithCode", "F");
            if (displayparam == "T")
            {
                alstState.DisplayMember = "StateNameCode";
            }
            else
            {
                alstState.DisplayMember = "S_Name";
            }
            alstState.ValueMember = "S_Id";
            alstState.dt = dt;
        }

        private void alstState_SelIndexChanged()
        {
            // A state choice reloads the grid only after setup; FillGV passes alstState.SelText,
            // the displayed text.
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

            // Asks for confirmation in a box titled "Delete", then sends the current row's account
            // and its AD_AgentId1 value to Update_MaintInBill_Supplier.
            switch (MessageBox.Show("Are You sure want to Update Main party In All Bill", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:

                    DataGridViewRow drr = new DataGridViewRow();
                    drr = dataGridView1.CurrentRow;
                    // This handler has no catch of its own, so a missing current row or a blank or
                    // non-numeric AM_AccId or AD_AgentId1 makes it throw.
                    intRow = drr.Index;

                    long SupId = 0;
                    long ParentId = 0;

                    SupId = long.Parse(dataGridView1["AM_AccId", intRow].Value.ToString());
                    ParentId = long.Parse(dataGridView1["AD_AgentId1", intRow].Value.ToString());

                    // intRow is reused to hold the returned count, and a result above 0 shows
                    // "Done".
                    intRow = Program.ObjAccountDL.Update_MaintInBill_Supplier(SupId, ParentId);

                    if (intRow > 0)
                    {
                        MessageBox.Show("Done");
                    }
                    // Reset to -1 so that the next activation does the full reload instead of the
                    // single-account path.
                    intRow = -1;

                    break;
                case DialogResult.No:
                    break;

            }
        }

        private void cmbYesNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads only when FilterFlag is "T".
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }
        private void txtBrandName_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem itm;
                ABM_6.MDI.frmList objItem = new ABM_6.MDI.frmList();
                objItem.strKeyCode = "Brand";
                // The same picker flow as txtCategory_KeyDown, with keyword group 950 and a list
                // 330 wide.
                objItem.intKeyNo = 950;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objItem.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ListItem = new List<ABM6_Item.Keyword>();
                ListItem = Program.ObjKeywordDL.FillList(objItem.intKeyNo);

                List<AmisysItem> ListItem1 = new List<AmisysItem>();

                for (int i = 0; i < ListItem.Count; i++)
                {
                    ListItem1.Add(new AmisysItem(ListItem[i].KeyValue__Z_KeyValue, ListItem[i].GrpNo__Z_GrpNo));
                }

                objItem.Myitems = ListItem1;
                // Placed from groupBox1 and the box: (4 + 543 + 100, 9 + 39) gives X 647 and Y 48.
                objItem.X_Axis = groupBox1.Location.X + txtBrandName.Location.X + 100;
                objItem.Y_Axis = groupBox1.Location.Y + txtBrandName.Location.Y;
                objItem.W_Width = 330;
                objItem.H_Height = 350;
                objItem.ShowDialog();

                itm = objItem.SelItem;
                // The brand box has no TextChanged handler, so a new brand filters the grid only
                // on the next Enter or Filter click.
                txtBrandName.Text = itm.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtcommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once the text holds a dot, only digits and backspace pass; before that a single "."
            // is also allowed, so "12.5" can be typed but a second dot cannot.
            if (txtcommPer.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
        }

        private void cmbCommtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads only when FilterFlag is "T"; FillGV sends the combo text as the comm type.
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }
    }
}

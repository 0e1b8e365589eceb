/*
 * Lists invoices in a filterable grid, colours each row by its payment state and puts column
 * totals in the grid's last row. On activation the form either refreshes after an edit, using the
 * intRow, GvId and SaveFlag markers, or resets every filter control and the default period from
 * the company INI section "DBSalesGInvoiceList" and then fills the grid. Fill_InviceGridView
 * copies the filter controls into the shared ObjInvoiceFilter and calls FillGV. FillGV loads a
 * fresh DataTable into the field dt through Program.ObjInvoiceDL, binds it, and then calls
 * Set_Color_CalculateTotal, which reads both the bound grid cells and dt. AddColumns has to run
 * before the first fill, because the grid does not generate its own columns and the colouring code
 * looks cells up by column name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using Weldano;
using ObbeNix;

using ClassLibrary1;

using ABM6_Account;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioList : Form
    {


        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        public string MailId = "";
        public String Editchalanno = "";
        public String SaveFlag = "New";
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();// select checkbox column
        /// <summary>
        /// Activated sets this to "F" before the first-time setup of the filters and grid, and to
        /// "T" once that setup has finished.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// One filter object is kept for the form's whole life, and Fill_InviceGridView writes its
        /// fields before each call to FillGV.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();

        public frmGInvoiceLornelioList()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                // The error text joins the form name, the running method's name (read by
                // reflection), the exception message and its source. The text is shown to the user
                // and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form gains focus, not only the first time. If both intRow and GvId
        /// are set and SaveFlag is "Edit", only the edited data is refreshed. If intRow or GvId is
        /// not set, every filter is reset to its default and the grid is reloaded. If both are set
        /// but SaveFlag is not "Edit", neither branch runs and only the context menu is rebuilt.
        /// </summary>
        private void frmGInvoiceLornelioList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                if (intRow >= 0 && GvId > 0)
                {
                    if (SaveFlag == "Edit")
                    {
                        // Clearing GvId and intRow makes the next activation take the full setup
                        // path again. The return also skips the context menu rebuild at the end of
                        // this method.
                        Update_FillGV();
                        GvId = 0;
                        intRow = -1;
                        return;
                    }
                }
                else
                {
                    FilterFlag = "F";

                    // Columns come from the stored layout through AmiGridView.SetGridViewList. The
                    // later cell lookups by name depend on this having been done first.
                    AddColumns();

                    fill_comboSales();
                    Fill_ComboPrint();
                    Fill_ComboUser();
                    FillCashCredit();

                    txtdays.Text = "";
                    cmbQty.Items.Clear();
                    cmbQty.Items.Add("----All Bills----");
                    cmbQty.Items.Add("Paid Bills");
                    cmbQty.Items.Add("PartPaid Bills");
                    cmbQty.Items.Add("UnPaid Bills");
                    cmbQty.Items.Add("Due Bills");

                    // Fill_InviceGridView compares cmbQty.Text with these exact strings, so the
                    // texts added here and the ones tested there must stay the same.
                    cmbQty.Text = cmbQty.Items[0].ToString();

                    // The default is "D" (date-wise) with 7 days. If PeriodDays is not a number,
                    // int.Parse throws, and the catch reports it and skips the rest of the setup.
                    string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                    int intDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));

                    // "M" selects month-wise mode, with both ends of the period set to today.
                    if (strPeriod == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string m = DateTime.Now.Month.ToString();
                        string y = DateTime.Now.Year.ToString();
                        int d = DateTime.Now.Day;
                        string strFrmDate;
                        // For example, on day 20 with 7 days, the start is day 13. On day 5, or on
                        // any day up to and including intDays, the start is day 1 of the current
                        // month, so the range never reaches back into the previous month.
                        if (d > intDays)
                        {
                            // The date is built as day/month/year text and read back with that
                            // exact layout.
                            strFrmDate = (d - intDays) + "/" + m + "/" + y;
                        }
                        else
                        {
                            strFrmDate = "01/" + m + "/" + y;
                        }
                        // The "d/M/yyyy" pattern accepts both the unpadded day and month and the
                        // "01" text. The invariant culture keeps the parse independent of the
                        // machine's date settings.
                        amPeriod.FromDate = DateTime.ParseExact(strFrmDate, "d/M/yyyy", CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }

                    // The grid is filled before the address and preview options below are read
                    // from the INI.
                    Fill_InviceGridView();

                    if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "T") == "T")
                    {
                        OptWithAddress.Checked = true;
                    }
                    else
                    {
                        optWithoutAdd.Checked = true;
                    }


                    if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "T") == "T")
                    {
                        chkPrintPreview.Checked = true;
                    }
                    else
                    {
                        chkPrintPreview.Checked = false;
                    }


                    // Fill_InviceGridView maps these texts to FormRcvd codes, so they must match
                    // the strings tested there.
                    cmbRcvdForm.Items.Clear();
                    cmbRcvdForm.Items.Add("FORM TYPE");
                    cmbRcvdForm.Items.Add("FORM RECEIVED");
                    cmbRcvdForm.Items.Add("FORM PENDING");
                    cmbRcvdForm.Text = cmbRcvdForm.Items[0].ToString();

                    cmbLocalOutStation.Items.Clear();
                    cmbLocalOutStation.Items.Add("Local & OutStation");
                    cmbLocalOutStation.Items.Add("Local");
                    cmbLocalOutStation.Items.Add("OutStation");
                    cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                    // The texts other than "--ALL--" are passed unchanged as the GST invoice type
                    // filter.
                    cmbRegisterd.Items.Clear();
                    cmbRegisterd.Items.Add("--ALL--");
                    cmbRegisterd.Items.Add("Registered");
                    cmbRegisterd.Items.Add("UnRegistered");
                    cmbRegisterd.Items.Add("Composition");
                    cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                    amPeriod.Focus();
                    // Setup is complete at this point, so the flag is set back to "T".
                    FilterFlag = "T";
                }



                // The context menu lives on Program.oGlobal, so it is cleared and refilled on each
                // activation to point its items at this form's handlers before it is attached to
                // the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, btnview_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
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
        /// Any key pressed in the city box opens a pick list of the keywords from group 2. The
        /// chosen item's text is copied into the box, and a TAB is sent to move focus on. If
        /// SelItem is null, reading objitem.Text throws and the catch shows the error.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem objitem;
                MDI.frmList objlist = new MDI.frmList();
                objlist.strKeyCode = "City";
                objlist.Text = "City";
                objlist.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z. For these, KeyCode.ToString()
                // gives the letter, which starts the list's search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkey = new List<ABM6_Item.Keyword>();
                lstkey = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> ObjList = new List<Weldano.AmisysItem>();
                // Each keyword is turned into an AmisysItem pair built from its
                // KeyValue__Z_KeyValue and GrpNo__Z_GrpNo fields.
                for (int i = 0; i < lstkey.Count; i++)
                {
                    ObjList.Add(new Weldano.AmisysItem(lstkey[i].KeyValue__Z_KeyValue, lstkey[i].GrpNo__Z_GrpNo));
                }
                objlist.Myitems = ObjList;
                // The dialog is placed relative to the gbWork group box's position.
                objlist.X_Axis = (gbWork.Location.X + 800);
                objlist.Y_Axis = gbWork.Location.Y - 30;
                objlist.W_Width = 200;
                objlist.H_Height = 250;
                objlist.ShowDialog();
                objitem = objlist.SelItem;

                txtCity.Text = objitem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Escape and Enter are compared by character code, because KeyChar 27 and 13 equal the
        /// Keys.Escape and Keys.Enter values. Enter reruns the search with the current filters.
        /// </summary>
        private void frmGInvoiceLornelioList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (Convert.ToInt32(e.KeyChar) == (int)Keys.Escape)
                {
                    this.Close();
                }
                if (Convert.ToInt32(e.KeyChar) == (int)Keys.Enter)
                {
                    Fill_InviceGridView();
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
        /// Rebuilds the grid's columns from the layout stored under "DBSalesGInvoiceList".
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Leaving user-added rows on keeps the trailing new row. Set_Color_CalculateTotal
                // skips that row in its loop and writes the column totals into it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the customer list's position, size and list section, and limits it to the customer
        /// group from Program.oGlobal.GrpCustomer.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = (gbWork.Location.X + 380);
                alstCustomer.Y_Axis = gbWork.Location.Y + 92;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the theme and the user's rights. Activated applies both again each time the form
        /// gains focus.
        /// </summary>
        private void frmGInvoiceLornelioList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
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
        /// Fill_InviceGridView maps "Cash Sale" and "Credit Sale" to the filter values "Cash" and
        /// "Credit". The first entry leaves the cash/credit filter empty.
        /// </summary>
        public void FillCashCredit()
        {
            try
            {
                cmbcash.Items.Clear();
                cmbcash.Items.Add("--Cash/Credit--");
                cmbcash.Items.Add("Cash Sale");
                cmbcash.Items.Add("Credit Sale");
                cmbcash.Text = cmbcash.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Holds the table from the last fill. Set_Color_CalculateTotal computes its sums from this
        /// table and also uses it to find the edited invoice's row again.
        /// </summary>
        DataTable dt = new DataTable();
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A new table on each call keeps rows from earlier searches from piling up.
                // ReadAll_InvoiceList_GST fills it through the ref parameter.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // This has to come after the DataSource is set, because it reads and writes the
                // bound cells.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Works through every grid row except the last one, which is the trailing new row. For
        /// each row it sets DueDays and a Flag of "C", "P" or "F" together with a matching row
        /// colour, and then it fills the last row with totals from dt. Each row's payment checks
        /// sit in their own try block, so a bad value is logged with its row number and the loop
        /// moves on to the next row.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (!((dataGridView1.Rows.Count - 1) == i))
                    {
                        try
                        {
                        // Only rows with an unpaid balance get a due-day count. For example, an
                        // invoice 40 days old with 30 payment days shows 10 when chkWithPymtDays
                        // is checked and 40 when it is not. A 25-day-old invoice with 30 payment
                        // days shows 0.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {

                            TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int days = 0;
                            if (chkWithPymtDays.Checked == true)
                            {
                                if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    days = ts.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                days = ts.Days;
                            }
                            dataGridView1["DueDays", i].Value = days.ToString();

                        }

                        // The checks run in this order: a pending amount of zero or less gives
                        // green "C"; a cash sale gives green "C"; a received amount above zero
                        // with something still pending gives blue "P"; any other case gives pink
                        // "F".
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmount", i].Value != null && dataGridView1["RcvdAmount", i].Value.ToString() != "")
                        {
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", i].Value = "P";
                            }
                            else
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                                dataGridView1["Flag", i].Value = "F";
                            }

                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }

                        // A cleared flag of "T" overrides the colour and Flag chosen above.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                          // When the row's SRAmt is above zero, its first eight cells get dark
                          // blue cell styles with white text, and these win over the row's default
                          // colour. If the grid has fewer than eight columns, the index throws
                          // here and the error is logged for that row.
                          if (Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0  )
                        {
                                dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                                dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                        }
                        // A row with an agent commission id above zero has its AgentName cell
                        // highlighted.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }

                        // Marks rows from a year other than Program.CurrentYear in the first
                        // columns. This check sits outside the per-row try, so a failure here goes
                        // to the outer catch and also stops the totals from being written.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }
                }
                // A Sum over no rows, or over rows that are all null, returns DBNull, whose text
                // is empty, so that total is skipped. Each total goes into the last grid row, the
                // one the loop above skipped.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }

                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }
                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }
                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }
                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }
                // TcsAmt is written only when the grid layout contains that column. The other
                // total columns are expected to be in the layout.
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }
                
                dataGridView1.Focus();
                // The last row takes the program-wide colours used to mark a totals row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // After an edit, the cursor goes back to the edited invoice. The invoice's id is
                // looked up again because its position can change after a refill. If no row
                // matches, dtrow[0] throws, and the catch below logs the error.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] dtrow = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(dtrow[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];

                    }
                    else
                    {
                        // Without an id, the stored index is used as it is and then cleared, so
                        // that later refills do not move the cursor.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logged, with no message box, unlike the other handlers in this form.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Copies each filter control into ObjInvoiceFilter and then fills the grid through FillGV.
        /// Empty boxes and placeholder texts become 0, "" or -1.0 in the filter. Any parse failure
        /// in a text box lands in the catch, which shows the error and leaves the grid unchanged.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                if (CmbUser.Text != "User")
                {
                    // "User" is the placeholder text for the combo; any other text is assumed to
                    // have a AmisysItem selected.
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                // No1 and No2 are reset to 0 on every search.
                ObjInvoiceFilter.No1 = 0;
                ObjInvoiceFilter.No2 = 0;
                DateTime dtts;
                dtts = amPeriod.FromDate;
                // strSDate and strEDate keep the period's ends as yyyy-MM-dd text, alongside the
                // DateTime values stored in the filter.
                strSDate = dtts.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtts;
                DateTime dtte = amPeriod.ToDate;
                strEDate = dtte.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dtte;
                // A day count replaces the period's end with the due-date picker's value minus
                // that many days. For example, 30 gives a date 30 days before the picker's date.
                if (txtdays.Text != "")
                {
                    int days = int.Parse(txtdays.Text.ToString());
                    // This local DateTime hides the form's DataTable field of the same name only
                    // inside this block.
                    DateTime dt = dtpDueDate.Value;
                    ObjInvoiceFilter.ToDate = dt.AddDays(-days);
                }
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                if (cmbcash.Text == "Cash Sale")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbcash.Text == "Credit Sale")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }

                // Only "Due Bills" sets Flag "D" and passes the due-date picker's date.
                if (cmbQty.Text == "Due Bills")
                {
                    ObjInvoiceFilter.Flag = "D";
                    ObjInvoiceFilter.DueDate = Convert.ToDateTime(dtpDueDate.Text);
                }
                else
                {
                    ObjInvoiceFilter.Flag = "";
                }
                if (alstCustomer.SelText != "")
                {
                    // If a customer name is shown but its id is 0, CustId is cleared to 0.
                    if (alstCustomer.SelId != 0)
                    {
                        ObjInvoiceFilter.CustId = alstCustomer.SelId;
                    }
                    else
                    {
                        ObjInvoiceFilter.CustId = 0;
                    }
                }
                else
                {
                    ObjInvoiceFilter.CustId = 0;
                }

                string startnum = "0";
                string EndNum = "0";
                // Examples: "120-100" is split into 120 and 100 and swapped to 100..120; "-50"
                // gives 0..50; "50-" gives 50 and 0, which are swapped to 0..50; "75" alone gives
                // 75..75. Each bound is converted through GetInvoiceNumber, and any text that is
                // not a number throws in Convert.ToInt64.
                if (txtInvNo.Text.ToString() != "")
                {
                    string InvNo = txtInvNo.Text.ToString();
                    if (InvNo.Contains("-"))
                    {
                        int hlen = InvNo.Length;
                        int hpos = InvNo.IndexOf("-");

                        if (hpos > 0) startnum = InvNo.Substring(0, hpos);
                        if (hlen != (hpos + 1)) EndNum = InvNo.Substring((hpos + 1));

                        string tempnum = "";
                        if (Convert.ToInt64(startnum) > Convert.ToInt64(EndNum))
                        {
                            tempnum = startnum;
                            startnum = EndNum;
                            EndNum = tempnum;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvNo.Text;

                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(startnum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(EndNum));
                    }
                    else
                    {
                        startnum = txtInvNo.Text;
                        EndNum = txtInvNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(startnum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(EndNum));
                    }
                }
                else
                {
                    startnum = "";
                    ObjInvoiceFilter.InvoiceNo = startnum;
                }
                // The customer reference, LR number and order number filters take the box text
                // unchanged, or "" when the box is empty.
                if (txtCustGpNo.Text.ToString() != "")
                {
                    ObjInvoiceFilter.CustRefNo = txtCustGpNo.Text;
                }
                else
                {
                    startnum = "";
                    ObjInvoiceFilter.CustRefNo = startnum;
                }
                if (TxtLRno.Text.ToString() != "")
                {
                    ObjInvoiceFilter.LRNo = TxtLRno.Text;
                }
                else
                {
                    startnum = "";
                    ObjInvoiceFilter.LRNo = startnum;
                }
                if (txtOrderno.Text.ToString() != "")
                {
                    ObjInvoiceFilter.OrderNo = txtOrderno.Text;
                }
                else
                {
                    startnum = "";
                    ObjInvoiceFilter.OrderNo = startnum;
                }
                // Any text other than "---All---" requires the selected item to be an AmisysItem,
                // whose Value becomes the sales id.
                if (cmbSales.Text == "---All---")
                {
                    ObjInvoiceFilter.SalesId = 0;
                }
                else
                {
                    ObjInvoiceFilter.SalesId = ((Weldano.AmisysItem)cmbSales.SelectedItem).Value;
                }

                // When both amounts are given but the start is larger, a message appears and the
                // grid is not filled.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    // A lone "." in either box is not treated as a number, and the lower bound is
                    // left at -1.0.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1.0;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    // When only one box has text, that side alone is set. For example, From "500"
                    // with an empty To gives a lower bound of 500 and an upper bound of -1.0.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1.0;
                    }
                }


                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1.0;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    // When only the To box has text, it becomes the upper bound. When it is empty,
                    // the upper bound is -1.0.
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1.0;
                    }
                }

                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }

                // "Local" maps to "L" and "OutStation" maps to "O"; the combined entry gives "".
                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                {
                    ObjInvoiceFilter.LocalOutStation = "";
                }

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // The checkbox is passed on as the text "T" or "F".
                if (chkshowLastyer.Checked == true )
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // The month name and month id come from the period control, whichever mode it is
                // in.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // The select-all box is cleared because a new set of rows is about to be loaded.
                chkSelectAll.Checked = false;
                // Texts map to codes: FORM RECEIVED is "R", FORM PENDING is "P" and FORM
                // APPLICABLE is "A". Any other text keeps the empty code set here.
                ObjInvoiceFilter.FormRcvd = "";
                if (cmbRcvdForm.Text == "FORM TYPE")
                {
                    ObjInvoiceFilter.FormRcvd = "";
                }
                else if (cmbRcvdForm.Text == "FORM APPLICABLE")
                {
                    ObjInvoiceFilter.FormRcvd = "A";
                }
                else if (cmbRcvdForm.Text == "FORM RECEIVED")
                {
                    ObjInvoiceFilter.FormRcvd = "R";
                }
                else if (cmbRcvdForm.Text == "FORM PENDING")
                {
                    ObjInvoiceFilter.FormRcvd = "P";
                }
                // Bill types are passed as the combo text, for example "Paid Bills" or "Due
                // Bills". The "all" entry gives "".
                if (cmbQty.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbQty.Text.ToString();
                }
                
                    // The filter is passed in explicitly, and FillGV hands it to the data layer
                    // unchanged.
                    FillGV(ObjInvoiceFilter);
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

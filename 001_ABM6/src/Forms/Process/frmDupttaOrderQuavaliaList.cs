/*
 * Lists process-2 job orders in a grid and starts the edit, view, job-in, jobwork invoice and
 * print actions on the rows the user picks. On each full activation the form rebuilds the grid
 * columns, reads the default period from the company INI file and fills the combos. It then calls
 * Fill_InvoiceGridView, which copies the filter controls into one shared InvoiceFilter and passes
 * it to FillGridView; Calculate_BillTotal then renumbers the visible rows and writes the totals
 * into the last grid row. The fields intRow and GvId hold the row and id that an edit, view,
 * delete or job-in acted on, so the next Activated refreshes that row through Update_Fill_GridView
 * instead of rebuilding the whole list. By column index, 0 is the selection check box, 2 the
 * record id, 3 the prefixed number, 8 the worker id, 25 the comm id and 30 the status flag "F",
 * "P" or "T". FilterFlag stays "F" while the combos are being filled, so their change handlers
 * don't reload the grid halfway.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Globalization;


#endregion

namespace ABM_6.Forms.Process
{
    public partial class frmDupttaOrderQuavaliaList : Form
    {
        /// <summary>
        /// The designer wires every grid, combo and button handler below, so no data is loaded
        /// here; loading waits for Activated.
        /// </summary>
        public frmDupttaOrderQuavaliaList()
        {
            InitializeComponent();
        }

        #region Variable Declaration

        /// <summary>
        /// One filter object is reused for every reload. Fill_InvoiceGridView overwrites most of
        /// its fields on each call, but strStartNum and strEndNum are set only when the job number
        /// box has text, so they keep whatever the previous call left there.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Built once per form instance from Program.MyCmp2 and Program.oGlobal. It serves the list
        /// read, the single-order refresh, job number formatting, the delete and the report-table
        /// writes.
        /// </summary>
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// The same check box column instance is added back as column 0 each time AddColumns
        /// rebuilds the grid.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public long InvoiceId;
        /// <summary>
        /// Id from column 2 of the row last opened for edit, view, delete or job-in. A value above
        /// 0 makes the next Activated refresh that one row and then reset the field to 0.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Grid row index that pairs with GvId. Update_Fill_GridView writes into this row, so it
        /// must still point at the row holding GvId when the form is activated again.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// Shared text buffer for log and message box output in every handler.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// "F" while Activated refills the combos and "T" after the first load. The sales, user and
        /// other combo handlers reload the grid only when it is "T", which stops setting a combo's
        /// Text during filling from firing extra loads.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// btnJobIn_Click sets this to "T". Update_Fill_GridView then reloads the full list instead
        /// of refreshing one row, and sets it back to "F".
        /// </summary>
        public string DirectFlag = "F";
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Period bounds as "yyyy-MM-dd" strings, rewritten by each Fill_InvoiceGridView call.
        /// </summary>
        public string strSDate;
        public string strEDate;

        #endregion Variable Declaration

        /// <summary>
        /// Fills cmbsales from the accounts that ReadAccountAll returns for the Process2OrderAcc id
        /// and selects the entry whose id matches that account. DELETE_Function and Print_Report
        /// cast cmbsales.SelectedItem, so they depend on a match being found here.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();


                // The account id is passed to the data layer as a string; the "0" start value is
                // always replaced on the next line.
                string a = "0";
                a = Program.oGlobal.Process2OrderAcc.ToString();


                List<ABM6_Account.Account> objAccount = new List<ABM6_Account.Account>();
                objAccount = Program.ObjAccountDL.ReadAccountAll(a);
                // With an empty account list the combo stays empty and nothing is selected.
                if (objAccount.Count > 0)
                {
                    for (int i = 0; i < objAccount.Count; i++)
                    {
                        // Each item carries the account name, the account id and the contact
                        // person value from the account details.
                        cmbsales.Items.Add(new Weldano.AmisysItem(objAccount[i].Name__AM_AccName.ToString(), objAccount[i].Id__AM_AccId, objAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        // The test compares the id as text against the same string that was passed
                        // to ReadAccountAll.
                        if (objAccount[i].Id__AM_AccId.ToString() == a)
                        {
                            // Items are added in list order, so item i belongs to objAccount[i].
                            // Setting Text selects that item and raises SelectedIndexChanged,
                            // which cmbSales_SelectedIndexChanged ignores while FilterFlag is "F".
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every handler in this form catches in the same way: it builds "Err ~ form ~
                // method() : message Source : source", shows that text, writes it to the exception
                // log and then returns normally, so the steps after the failing line are skipped
                // and the form stays open.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts three fixed choices into the print combo and selects "Print". btnPrint_Click
        /// compares against these exact strings. Activated calls this on each activation, so the
        /// choice goes back to "Print" every time the form becomes active again.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("PrintList");
                cmbPrintList.Items.Add("PrintList_Detail");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Applies only the theme and the user rights. All grid and combo loading is done in
        /// Activated, which also runs when the form is first shown.
        /// </summary>
        private void frmDupttaOrderQuavaliaList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);


                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form becomes active, including when the user returns from an edit,
        /// view, job-in or purchase form opened from here. It takes one of two paths: a single-row
        /// refresh when GvId is set, or a full rebuild of columns, combos, period and rows.
        /// </summary>
        private void frmDupttaOrderQuavaliaList_Activated(object sender, EventArgs e)
        {

            try
            {

                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The print combo is refilled on both paths, so its choice is reset before the
                // early return below.
                Fill_ComboPrint();
                // intRow is never set below 0 in this form, so GvId decides the path. Example:
                // editing row 4 whose id is 1052 sets intRow 4 and GvId 1052; on return
                // Update_Fill_GridView(1052) rewrites row 4, both fields go back to 0, and the
                // return skips the full rebuild.
                if (intRow >= 0 && GvId > 0)
                {
                    Update_Fill_GridView(GvId);
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                // Holds combo handlers off until the grid has been loaded once, at which point the
                // flag becomes "T".
                FilterFlag = "F";
                // These three texts are matched exactly in cmbStatus_SelectedIndexChanged.
                cmbStatus.Items.Clear();
                cmbStatus.Items.Add("---All---");
                cmbStatus.Items.Add("Clear");
                cmbStatus.Items.Add("Pending");


                // Esc now triggers btnCancel, which closes the form.
                CancelButton = btnCancel;
                // Rebuilding the columns also clears all rows, so any checked rows and any column
                // changes made by the user are lost on a full pass.
                AddColumns();

                // Both keys are in the "DuptaQuavaliaOrderlist" section of the company INI file,
                // with defaults "D" and "0". A PeriodDays value that is not an integer makes
                // int.Parse throw, and the catch then skips the rest of this pass, including the
                // grid load.
                string strPeriod = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DuptaQuavaliaOrderlist", "Period", "D");
                int iperioddays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DuptaQuavaliaOrderlist", "PeriodDays", "0"));
                // For "M" both dates are first set to now, and the period mode is then switched to
                // DATEWISE and then to MONTHWISE in that order.
                if (strPeriod == "M")
                {
                    amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                    amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                }
                else
                {
                    // Any value other than "M" gives a date range that starts PeriodDays before
                    // today and ends now.
                    amPeriod.Period = "DATEWISE";


                    string strmonth = DateTime.Now.Month.ToString();
                    string stryear = DateTime.Now.Year.ToString();
                    int istrday = DateTime.Now.Day;
                    string sdate;
                    // Example: PeriodDays 10 on day 25 gives day 15 of the current month. With the
                    // default 0 the test is true on any day, so the range starts on today's date.
                    if (istrday > iperioddays)
                    {
                        // The day/month/year string is parsed with a fixed day/month/year
                        // pattern, so the result does not depend on the system date order.
                        sdate = ((istrday - iperioddays) + "/" + strmonth + "/" + stryear);
                    }
                    else
                    {
                        // When today's day number is not above PeriodDays, the start is held at
                        // day 1 of the current month instead of reaching into the previous month.
                        sdate = "01/" + strmonth + "/" + stryear;
                    }


                    amPeriod.FromDate = DateTime.ParseExact(sdate, "d/M/yyyy", CultureInfo.InvariantCulture);
                    // ToDate includes the current time of day as well as the date.
                    amPeriod.ToDate = DateTime.Now;
                }

                // The preview box is not visible on the form, so this assignment decides which
                // branch the print methods take.
                chkPrintPreview.Checked = true;

                // Both combos must be filled before Fill_InvoiceGridView, which reads CmbUser's
                // selection and relies on cmbsales for later deletes and prints.
                fill_comboSales();
                Fill_ComboUser();
                Fill_InvoiceGridView();
                // From here on, combo changes reload the grid.
                FilterFlag = "T";
                // cmbStatus_SelectedIndexChanged does not check FilterFlag, so this selection runs
                // its "---All---" branch and makes every data row visible.
                cmbStatus.Text = cmbStatus.Items[0].ToString();
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the filter controls into ObjInvoiceFilter and passes it to FillGridView. Every
        /// filter control, the Enter key and the Filter button lead here.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                string sInvNo;
                long lngCustId = 0;




                // The first CmbUser entry is the "User" placeholder with value 0. Any other entry
                // passes its user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }




                // The period bounds are stored both as DateTime values on the filter and as
                // "yyyy-MM-dd" strings in strSDate and strEDate.
                DateTime DateFrom = amPeriod.FromDate;
                strSDate = DateFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = DateFrom;
                DateTime DateTo = amPeriod.ToDate;
                strEDate = DateTo.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = DateTo;
                // This 0 is replaced further down by the process-2 order account.
                ObjInvoiceFilter.SalesId = 0;

                string strStartNum = "0";
                string strEndNum = "0";
                // The job number box takes either one number or a range "a-b". Each end is
                // converted by GetInvoiceNumber before it goes into the filter, while InvoiceNo
                // keeps the raw text.
                if (txtINvNO.Text.ToString() != "")
                {
                    string sinvno = txtINvNO.Text.ToString();

                    if (sinvno.Contains("-"))
                    {
                        // Example "12-5": the dash is at index 2, so the start is "12" and the end
                        // is "5". A leading dash ("-7") leaves the start at "0", and a trailing
                        // dash ("9-") leaves the end at "0".
                        int inolength = sinvno.Length;
                        int iindex = sinvno.IndexOf("-");

                        if (iindex > 0) strStartNum = sinvno.Substring(0, (iindex));
                        if (inolength != (iindex + 1)) strEndNum = sinvno.Substring((iindex + 1));

                        string swap = "";
                        // Reversed bounds are swapped, so "12-5" becomes 5 to 12 and "9-" becomes
                        // 0 to 9. A part that does not parse as a number throws here, and the
                        // catch leaves the grid as it was.
                        if (long.Parse(strStartNum) > int.Parse(strEndNum))
                        {
                            swap = strStartNum;
                            strStartNum = strEndNum;
                            strEndNum = swap;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strStartNum));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strEndNum));
                    }
                    else
                    {
                        // A single number is sent as a range whose start and end are the same, for
                        // example "7" gives 7 to 7.
                        strStartNum = txtINvNO.Text;
                        strEndNum = txtINvNO.Text;
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strStartNum));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strEndNum));
                    }

                }
                else
                {
                    // An empty box clears InvoiceNo only; the start and end numbers on the shared
                    // filter are not reset here.
                    sInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = sInvNo;
                }
                // The job-out box is hidden on the form. When it does have text, that text is
                // turned into a challan number by the same GetInvoiceNumber conversion.
                if (txtjoboutNo.Text.ToString() != "")
                {
                    sInvNo = ObjJobworkDL.GetInvoiceNumber(long.Parse(txtjoboutNo.Text.ToString()));
                    ObjInvoiceFilter.ChallanNo = sInvNo;
                }
                else
                {
                    sInvNo = "";
                    ObjInvoiceFilter.ChallanNo = sInvNo;
                }



                // CustId is first set to 0 and then overwritten with the worker picker's SelId
                // further down.
                ObjInvoiceFilter.CustId = lngCustId;
                ObjInvoiceFilter.LRNo = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.TransportName = "";
                // The list is always limited to the process-2 order account from the global
                // settings, the same account that fill_comboSales selects.
                ObjInvoiceFilter.SalesId = Program.oGlobal.Process2OrderAcc;
                // The worker picker starts with SelId 0 in the designer, which is what gets sent
                // when no worker has been chosen.
                ObjInvoiceFilter.CustId = (long)alstFilter.SelId;


                // The select-all box is cleared because the reload writes 0 into every row's check
                // box.
                chkSelectAll.Checked = false;

                ObjInvoiceFilter.OtherRefNo = txtOtherRefNo.Text.ToString();

                FillGridView(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Resets the grid to the stored "DuptaQuavaliaOrderlist" layout. FillGridView and
        /// Update_Fill_GridView write cells by index up to column 35, so the stored layout must
        /// supply at least that many columns after the check box.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                // The check box column is inserted first so it is column 0, which every selection
                // loop reads. The column layout itself is then loaded from the
                // "DuptaQuavaliaOrderlist" grid settings.
                dataGridView1.Columns.Add(Ochk);


                // Whole rows are selected, and CurrentRow gives the record for the edit, view,
                // delete and job-in buttons.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


                Weldano.AmiGridView.SetGridViewList("DuptaQuavaliaOrderlist", ref dataGridView1);


                // This is set after the stored layout is applied, so the layout cannot re-enable
                // keyboard row deletion; records are deleted through btnDelete_Click.
                dataGridView1.AllowUserToDeleteRows = false;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies fixed widths, visibility and row colors to the first columns. It needs at least
        /// five columns; with fewer, the index throws and the catch reports it.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                // Column 0, the check box, is 40 wide and column 2, the id, is 150 wide.
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the current row in the order form in "Edit" mode. It records intRow and GvId so
        /// the next Activated rewrites just this row with the saved data.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int RCount = dataGridView1.Rows.Count;
                DataGridViewRow oView = new DataGridViewRow();
                oView = dataGridView1.CurrentRow;
                // A row with no id in column 2 is ignored without any message.
                if (dataGridView1[2, oView.Index].Value == null)
                {
                    return;
                }
                intRow = oView.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                // Only status "F" (not cleared and nothing received) can be edited. Rows marked
                // "P" or "T" are refused, and so is an empty status.
                if (dataGridView1[30, intRow].Value.ToString() != "F")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The prefixed number is read only for the log line.
                string sInvNo1 = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + sInvNo1);

                frmDupttaOrderQuavaliaNew frmJobworkOutNew = new frmDupttaOrderQuavaliaNew();
                frmJobworkOutNew.SaveFlag = "Edit";
                frmJobworkOutNew.Flag = "N";
                frmJobworkOutNew.ItemId = Convert.ToInt64(GvId.ToString());

                // The order form opens as a child of the same MDI parent and is shown before
                // Fill_ControlsWithData loads the record into it.
                frmJobworkOutNew.MdiParent = this.MdiParent;
                frmJobworkOutNew.Show();

                frmJobworkOutNew.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form; Activated also makes this button the form's CancelButton, so Esc has
        /// the same effect.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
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
        /// Refreshes the grid row at intRow from the stored record Id. The caller must make sure
        /// intRow still indexes the row that holds Id.
        /// </summary>
        public void Update_Fill_GridView(long Id)
        {
            try
            {
                // After a job-in the whole list is reloaded, because new receipts can change any
                // row, and the flag is reset so the next return refreshes one row again.
                if (DirectFlag == "T")
                {
                    Fill_InvoiceGridView();
                    DirectFlag = "F";
                }
                else
                {
                    int RIndex = intRow;
                    ABM6_Invoice.Defination.Jobwork Jobwork = new ABM6_Invoice.Defination.Jobwork();
                    Jobwork = ObjJobworkDL.Read_JobworkOrderNew(Id);
                    // Column 3 shows prefix, dash, number; for example prefix "JO" and number 15
                    // show as "JO-15".
                    dataGridView1[3, RIndex].Value = Jobwork.Prefix__IM_Prefix.ToString() + "-" + Jobwork.InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[4, RIndex].Value = Jobwork.Date__IM_Date;
                    dataGridView1[5, RIndex].Value = Jobwork.ChallanNo__IM_ChallanNo;
                    dataGridView1[7, RIndex].Value = Jobwork.ChallanDate__IM_ChallanDate;
                    dataGridView1[8, RIndex].Value = Jobwork.CustomerId__IM_CustId;
                    dataGridView1[9, RIndex].Value = Jobwork.CustName;
                    // The supplier id goes into column 11 as an Int32, so a value outside the
                    // Int32 range throws here.
                    dataGridView1[11, RIndex].Value = Convert.ToInt32(Jobwork.SuppId__IM_SuppId.ToString());
                    dataGridView1[12, RIndex].Value = Jobwork.SuppName;
                    dataGridView1[25, RIndex].Value = Jobwork.CommId__IM_CommId;
                    // A non-zero comm id colors cells 0, 1 and 3 dark green, as FillGridView does.
                    // btndirectJobworkPurchase_Click refuses rows whose column 25 is not "0".
                    if (Jobwork.CommId__IM_CommId > 0)
                    {

                        dataGridView1.Rows[RIndex].Cells[1].Style.BackColor = Color.DarkGreen;
                        dataGridView1.Rows[RIndex].Cells[3].Style.BackColor = Color.DarkGreen;
                        dataGridView1.Rows[RIndex].Cells[0].Style.BackColor = Color.DarkGreen;
                    }
                    dataGridView1[14, RIndex].Value = Jobwork.InvQty;
                    // A bill amount of 0 leaves column 26 with whatever value it held before.
                    if (Jobwork.BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[26, RIndex].Value = Jobwork.BillAmt__IM_BillAmt;
                    }
                    // The status is reset to "F" first and then raised to "P" below. A cleared
                    // order is set to "T" here, as FillGridView stores for the same case.
                    dataGridView1[30, RIndex].Value = "F";
                    if (Jobwork.Cleared__IM_Cleared.ToString() == "T")
                    {
                        dataGridView1[30, RIndex].Value = "T";
                        dataGridView1.Rows[RIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        // Receipts above 0 mark a row that is not cleared as "P" and color it
                        // light blue; with none it stays "F" and its color is not changed here.
                        if (Jobwork.NetRcvdQty > 0)
                        {
                            dataGridView1[30, RIndex].Value = "P";
                            dataGridView1.Rows[RIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                        }
                        else
                        {
                            dataGridView1[30, RIndex].Value = "F";
                        }
                    }
                    // Columns 32, 33 and 35 are refreshed; column 34, the ref id, keeps the value
                    // from the list load.
                    dataGridView1[32, RIndex].Value = Jobwork.OtherRef__IM_OtherRef;
                    dataGridView1[33, RIndex].Value = Jobwork.Supp2Name;
                    dataGridView1[35, RIndex].Value = Jobwork.Remarks1__IM_Remarks1;

                    // Recomputing totals also renumbers the visible rows and clears their check
                    // boxes.
                    Calculate_BillTotal();
                    // Puts the cursor back on the refreshed row, in the serial column.
                    dataGridView1.CurrentCell = dataGridView1[1, RIndex];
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
        /// Treats the last grid row as the total row. For every other visible row it writes a
        /// running serial into column 1, clears the check box in column 0 and adds the numeric
        /// cells of columns 14 to 20 to separate sums. Example: visible rows whose column 14 holds
        /// 10, empty and 5.5 give 15.5 in the total row. Hidden rows are neither numbered nor
        /// summed, so after a status filter or search the totals cover only what is shown.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                double NetTotal = 0;

                double Total = 0;
                double MandiTaxAmt = 0;
                double NetTaxAmt = 0;
                double CGSTAmt = 0;
                double SGSTAmt = 0;
                double IGSTAmt = 0;
                int sr = 0;
                // The bound RCount - 1 keeps the total row out of the sums.
                for (int i = 0; i < RCount - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Serial numbers count visible rows only, so rows stay numbered 1, 2, 3
                        // with no gaps when other rows are hidden.
                        dataGridView1[1, i].Value = sr + 1;
                        // Any call here drops the selection of every visible row; hidden rows keep
                        // their check state.
                        dataGridView1[0, i].Value = 0;
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        {
                            // Cells are parsed with double.Parse in the current culture, and null
                            // or empty cells are skipped.
                            NetTotal = NetTotal + double.Parse(dataGridView1[14, i].Value.ToString());
                        }
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            IGSTAmt = IGSTAmt + double.Parse(dataGridView1[15, i].Value.ToString());
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            MandiTaxAmt = MandiTaxAmt + double.Parse(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            NetTaxAmt = NetTaxAmt + double.Parse(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            Total = Total + double.Parse(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            CGSTAmt = CGSTAmt + double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                        {
                            SGSTAmt = SGSTAmt + double.Parse(dataGridView1[20, i].Value.ToString());
                        }
                        sr = sr + 1;
                    }
                }
                // Sums are written as strings into the same seven columns of the last row.
                dataGridView1[14, RCount - 1].Value = NetTotal.ToString();
                dataGridView1[15, RCount - 1].Value = IGSTAmt.ToString();
                dataGridView1[16, RCount - 1].Value = MandiTaxAmt.ToString();
                dataGridView1[17, RCount - 1].Value = NetTaxAmt.ToString();
                dataGridView1[18, RCount - 1].Value = Total.ToString();
                dataGridView1[19, RCount - 1].Value = CGSTAmt.ToString();
                dataGridView1[20, RCount - 1].Value = SGSTAmt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 1].Value = "Total";
                dataGridView1.Focus();
                // The total row takes the program-wide last-row colors.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Clears the grid and adds one row per job order that ReadAll_JobworkOrderList returns for
        /// the filter, writing cells by fixed column index. Then it labels and colors the last row
        /// as the total row and fills it in through Calculate_BillTotal.
        /// </summary>
        public void FillGridView(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Jobwork> lstjobwork = new List<ABM6_Invoice.Defination.Jobwork>();
                lstjobwork = ObjJobworkDL.ReadAll_JobworkOrderList(ObjInvoiceFilter);
                double billamt = 0;
                // With no matching orders the grid is left empty, with no total row and no totals.
                if (lstjobwork.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < lstjobwork.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    // Every new row starts unchecked, with its serial number in column 1; the
                    // record id goes into column 2 and also into the tooltip of column 1.
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = i + 1;
                    dataGridView1[2, i].Value = lstjobwork[i].Id__IM_Id;
                    dataGridView1.Rows[i].Cells[1].ToolTipText = lstjobwork[i].Id__IM_Id.ToString();
                    dataGridView1[3, i].Value = lstjobwork[i].Prefix__IM_Prefix.ToString() + "-" + lstjobwork[i].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[4, i].Value = lstjobwork[i].Date__IM_Date;
                    dataGridView1[5, i].Value = lstjobwork[i].ChallanNo__IM_ChallanNo;
                    dataGridView1[7, i].Value = lstjobwork[i].ChallanDate__IM_ChallanDate;
                    dataGridView1[8, i].Value = lstjobwork[i].CustomerId__IM_CustId;
                    dataGridView1[9, i].Value = lstjobwork[i].CustName;
                    // The customer id from column 8 also appears as the tooltip of the name in
                    // column 9.
                    dataGridView1.Rows[i].Cells[9].ToolTipText = lstjobwork[i].CustomerId__IM_CustId.ToString();
                    dataGridView1[11, i].Value = Convert.ToInt32(lstjobwork[i].SuppId__IM_SuppId.ToString());
                    // A null supplier name leaves column 12 empty.
                    if (lstjobwork[i].SuppName != null)
                    {
                        dataGridView1[12, i].Value = lstjobwork[i].SuppName;
                    }

                    dataGridView1[14, i].Value = lstjobwork[i].InvQty;
                    dataGridView1[25, i].Value = lstjobwork[i].CommId__IM_CommId;
                    // Rows with a comm id above 0 are marked dark green in cells 0, 1 and 3, and
                    // the jobwork invoice button refuses them.
                    if (lstjobwork[i].CommId__IM_CommId > 0)
                    {
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkGreen;
                        dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkGreen;
                        dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkGreen;
                    }
                    if (lstjobwork[i].BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[26, i].Value = lstjobwork[i].BillAmt__IM_BillAmt;
                        billamt = billamt + Convert.ToDouble(lstjobwork[i].BillAmt__IM_BillAmt.ToString());
                    }
                    // Column 30 ends up as one of three flags. "T" (cleared) is stored as read and
                    // the row is colored light green. If not cleared, it becomes "P" with a light
                    // blue row when NetRcvdQty is above 0, and "F" otherwise. Example: not cleared
                    // with 3 received gives "P".
                    dataGridView1[30, i].Value = lstjobwork[i].Cleared__IM_Cleared;
                    if (lstjobwork[i].Cleared__IM_Cleared.ToString() == "T")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                    }
                    else
                    {
                        if (lstjobwork[i].NetRcvdQty > 0)
                        {
                            dataGridView1[30, i].Value = "P";
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                        }
                        else
                        {
                            dataGridView1[30, i].Value = "F";
                        }
                    }

                    dataGridView1[32, i].Value = lstjobwork[i].OtherRef__IM_OtherRef;
                    dataGridView1[33, i].Value = lstjobwork[i].Supp2Name;
                    dataGridView1[34, i].Value = lstjobwork[i].RefId__IM_RefId;
                    dataGridView1[35, i].Value = lstjobwork[i].Remarks1__IM_Remarks1;
                    // The current cell follows each new row, so it ends on the last row added.
                    dataGridView1.CurrentCell = dataGridView1[0, i];
                }

                int RCount = dataGridView1.Rows.Count;
                // The last row is labelled "Total" here and again inside Calculate_BillTotal.
                dataGridView1[3, RCount - 1].Value = "Total";
                Calculate_BillTotal();
                dataGridView1.Rows[RCount - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the current row's order after confirmation. Only rows with status "F" or an
        /// empty status can be deleted.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int RCount = dataGridView1.Rows.Count;
                DataGridViewRow oView = new DataGridViewRow();
                oView = dataGridView1.CurrentRow;
                // A row with no id in column 2 is ignored.
                if (dataGridView1[2, oView.Index].Value == null)
                {
                    return;
                }
                // intRow and GvId are set before the status check, so they stay set even when the
                // delete is refused or the user answers No.
                intRow = oView.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                // Example: a row with status "P" or "T" shows the warning and is logged; "F" or an
                // empty status goes on to the question.
                if (dataGridView1[30, intRow].Value.ToString() != "F" && dataGridView1[30, intRow].Value.ToString() != "")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string sInvNo1 = dataGridView1[3, intRow].Value.ToString();
                DialogResult dgResult;
                // The question shows the prefixed number from column 3.
                dgResult = MessageBox.Show("Are You sure want to delete This Invoice No : " + sInvNo1 + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dgResult == DialogResult.Yes)
                {
                    DELETE_Function();
                }
                else if (dgResult == DialogResult.No)
                {
                    Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the order in the current row. It reads CurrentRow again, so it relies on the row
        /// that btnDelete_Click checked still being current.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                DataGridViewRow oView = new DataGridViewRow();
                oView = dataGridView1.CurrentRow;
                intRow = oView.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                string sInvNo1 = dataGridView1[3, intRow].Value.ToString();

                // The value passed to DeleteJobworkInOrder with the id is the Text2 of the
                // selected cmbsales item, not the grid number read just above. With no item
                // selected, the cast fails and nothing is deleted.
                sInvNo1 = ((Weldano.AmisysItem)cmbsales.SelectedItem).Text2.ToString();
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjJobworkDL.DeleteJobworkInOrder(GvId, sInvNo1);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The grid row is removed only after the delete call returns without an exception.
                dataGridView1.Rows.RemoveAt(intRow);
                // With GvId back at 0, the next Activated takes the full rebuild path instead of
                // the single-row refresh.
                GvId = 0;
                // Recomputing renumbers the remaining rows and moves the totals.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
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

        private void btnTransport_Click(object sender, EventArgs e)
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

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads with the current filter values.
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles the picker's ShowList event: it places the popup relative to the gbWork group
        /// (offset 520 across and 95 down), sizes it to 420 by 350, and loads it from the
        /// "UserAccountList12" settings.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 520;
                alstFilter.Y_Axis = gbWork.Location.Y + 95;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                // The two group numbers are joined with a comma; for example groups 12 and 30 give
                // "12,30".
                alstFilter.GrpNo = (Program.oGlobal.WrpGrp1Acc).ToString() + "," + Program.oGlobal.GrpWorker.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing a worker reloads at once; this handler does not check FilterFlag.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button2_Click(object sender, EventArgs e)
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

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets column 0 to 1 (checked) or 0 (unchecked) in every row except the last one,
        /// including rows that are currently hidden. Get_Selected_Invoices and
        /// btndirectJobworkPurchase_Click will therefore pick up hidden rows too.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int RCount, i;
                if (chkSelectAll.Checked == true)
                {
                    RCount = dataGridView1.Rows.Count;
                    for (i = 0; i < RCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    RCount = dataGridView1.Rows.Count;
                    for (i = 0; i < RCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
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

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter moves focus to the next control. Because KeyPreview is on, the form's own
                // KeyPress handler sees the same Enter first and reloads the grid.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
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
        /// Opens the current row in the order form in "View" mode. Like an edit, it sets intRow and
        /// GvId, so returning from the view also refreshes that row. A row with no id throws at the
        /// conversion, and the catch reports it.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                DataGridViewRow oView = new DataGridViewRow();
                oView = dataGridView1.CurrentRow;
                intRow = oView.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());


                frmDupttaOrderQuavaliaNew frmJobworkOutNew = new frmDupttaOrderQuavaliaNew();
                frmJobworkOutNew.SaveFlag = "View";
                frmJobworkOutNew.Flag = "N";
                frmJobworkOutNew.ItemId = Convert.ToInt64(GvId.ToString());

                frmJobworkOutNew.MdiParent = this.MdiParent;
                frmJobworkOutNew.Show();

                frmJobworkOutNew.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids from column 2 of the checked rows, joined with commas, and gives their
        /// count through intPurchaseRecs. The last row is skipped and hidden rows are included.
        /// Example: checked rows with ids 101 and 105 return "101,105" with a count of 2; none
        /// checked returns "" with 0.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                string strInvs = "";
                intPurchaseRecs = 0;
                for (int i = 0; i < RCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngPurId = 0;
                        lngPurId = long.Parse(dataGridView1[2, i].Value.ToString());
                        strInvs = strInvs + lngPurId.ToString() + ",";
                        intPurchaseRecs = intPurchaseRecs + 1;
                    }
                }
                // The trailing comma left by the loop is cut off.
                if (intPurchaseRecs > 0)
                {
                    strInvs = strInvs.Substring(0, strInvs.Length - 1);
                }
                else
                {
                    strInvs = "";
                }
                return strInvs;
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
        /// Reloads only after the first full load, so the selection made by fill_comboSales does
        /// not trigger a load.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// With KeyPreview on, this sees keys before the focused control. Esc sets btnCancel as
        /// CancelButton again, and Enter reloads the grid from any control on the form.
        /// </summary>
        private void frmDupttaOrderQuavaliaList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == 13)
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPurNo_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Shows or hides data rows by the status in column 30: "Pending" keeps "P", "Clear" keeps
        /// "T", and "---All---" shows every row, so "F" rows are visible only under the last
        /// choice. The total row is not touched and the totals are not recomputed here. A row with
        /// a null status throws at ToString, and the rows after it keep their visibility.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                int i = 0;
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (cmbStatus.Text != "---All---")
                    {
                        if (cmbStatus.Text == "Pending")
                        {
                            if (dataGridView1[30, i].Value.ToString() == "P")
                            {
                                dataGridView1.Rows[i].Visible = true;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Visible = false;

                            }
                        }
                        else if (cmbStatus.Text == "Clear")
                        {
                            if (dataGridView1[30, i].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[i].Visible = true;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Visible = false;
                            }
                        }

                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;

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
        /// Opens the job-in form for the current row's order in "New" mode and passes it the order
        /// id. It sets DirectFlag so that returning to this form reloads the whole list. Orders
        /// marked "T" are refused.
        /// </summary>
        private void btnJobIn_Click(object sender, EventArgs e)
        {
            try
            {
                // The job-in form is created before the checks, so a refused or empty row leaves
                // it unshown.
                ABM_6.Forms.JobWork.frmjobworkInNewForDupta frmGjobworkinNew = new ABM_6.Forms.JobWork.frmjobworkInNewForDupta();
                DataGridViewRow oView = new DataGridViewRow();
                oView = dataGridView1.CurrentRow;
                if (dataGridView1[2, oView.Index].Value == null)
                {
                    return;
                }
                intRow = oView.Index;
                long IId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                if (dataGridView1[30, intRow].Value.ToString() == "T")
                {
                    MessageBox.Show("This Record Allready  Clear", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                frmGjobworkinNew.SaveFlag = "New";
                frmGjobworkinNew.Flag = "N";
                frmGjobworkinNew.SelectedId = IId;
                // The job-in form gets its own DirectFlag of "T", and
                // Fill_DirectData_FromJobworkOut is then called on it with the same id after it is
                // shown.
                frmGjobworkinNew.DirectFlag = "T";
                frmGjobworkinNew.MdiParent = this.MdiParent;
                frmGjobworkinNew.Show();
                frmGjobworkinNew.Fill_DirectData_FromJobworkOut(IId);

                // Set after the form is shown, so on the next Activated the call to
                // Update_Fill_GridView reloads the list instead of refreshing one row.
                DirectFlag = "T";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the jobwork purchase form for all checked orders. The current row must have an id,
        /// at least one row must be checked, every checked row must have a comm id of "0", and all
        /// checked rows must share one worker id in column 8.
        /// </summary>
        private void btndirectJobworkPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oView = new DataGridViewRow();
                oView = dataGridView1.CurrentRow;
                if (dataGridView1[2, oView.Index].Value == null)
                {
                    return;
                }

                int totalselected = 0;
                // Ids is collected before the loop checks, and the purchase form receives it
                // unchanged once every check passes.
                string Ids = Get_Selected_Invoices(ref totalselected);

                if (totalselected == 0)
                {
                    MessageBox.Show("Select Record First", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string AcName = "";
                int k = 0;
                // A checked row that is hidden by a filter is still included in Ids from
                // Get_Selected_Invoices, so this check loop checks it as well.
                for (int j = 0; j < dataGridView1.Rows.Count - 1; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        intRow = j;
                        string err = "";
                        // Column 25 holds the comm id written by the list load; any value other
                        // than "0" stops the whole action at this row.
                        err = dataGridView1[25, j].Value.ToString();
                        if (err != "0")
                        {
                            MessageBox.Show("sorry... This record is already Clear", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        intRow = j;
                        // GvId and intRow end up at the last checked row, so on return the next
                        // Activated refreshes just that one row.
                        GvId = long.Parse(dataGridView1[2, j].Value.ToString());

                        if (k == 0)
                        {
                            // The first checked row sets the worker to compare against. Example:
                            // checked rows with worker ids 7, 7 and 9 stop at the third with
                            // "Please select same worker".
                            AcName = dataGridView1[8, j].Value.ToString();
                        }
                        if (AcName != dataGridView1[8, j].Value.ToString())
                        {
                            MessageBox.Show("Please select same worker", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        k = k + 1;
                    }

                }
                ABM_6.Forms.GPurchase.frmGJobworkPurchaseNew frmGjobworkPurchasenew = new ABM_6.Forms.GPurchase.frmGJobworkPurchaseNew();
                frmGjobworkPurchasenew.SaveFlag = "New";
                frmGjobworkPurchasenew.Flag = "N";
                // The comma-separated id list becomes the purchase form's challan ids, and
                // Fill_DirectData_FromJobwork_Quavalia_P2 is called after the form is shown.
                frmGjobworkPurchasenew.strChallanId = Ids;
                frmGjobworkPurchasenew.DirectFlag = "T";
                frmGjobworkPurchasenew.MdiParent = this.MdiParent;
                frmGjobworkPurchasenew.Show();
                frmGjobworkPurchasenew.Fill_DirectData_FromJobwork_Quavalia_P2();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Despite its name this is the Filter button; it reloads the grid with the current filter
        /// values.
        /// </summary>
        private void txtFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the list report "ProcessjobInList2.rpt" for the checked rows. It clears the
        /// report rows, inserts the selected ids through Insert_Data_In_RptInvoiceProcess, then
        /// prints directly or opens a preview. The button is hidden, so it is normally reached from
        /// btnPrint_Click when "PrintList" is chosen.
        /// </summary>
        private void btnprintlist_Click(object sender, EventArgs e)
        {
            try
            {

                int RCount = dataGridView1.Rows.Count;
                string i = "";
                List<long> MinIdlst = new List<long>();
                DataGridViewRow oView = new DataGridViewRow();
                oView = dataGridView1.CurrentRow;
                intRow = oView.Index;
                string ids = "";
                int totalselected = 0;
                ids = Get_Selected_Invoices(ref totalselected);
                // With no checked rows the method warns and stops before the report table is
                // touched.
                if (totalselected == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Rows left over from the previous report are deleted before the new ones are
                // inserted.
                int ir1 = ObjJobworkDL.Delete_rpt_invoice(0); // For Delete Previous Records
                // 'Y' is sent unless "Without Address" is checked, in which case 'N' is sent.
                char OneWithAdd = 'Y';
                if (optWithoutAdd.Checked == true)
                {
                    OneWithAdd = 'N';
                }
                ir1 = ObjJobworkDL.Insert_Data_In_RptInvoiceProcess(ids, OneWithAdd);

                ABM_6.Reports.Master.rptViewerCustomer CrystalReport1Viewer = new ABM_6.Reports.Master.rptViewerCustomer();
                CrystalReport1Viewer.ReportName = "ProcessjobInList2.rpt";
                i = "ProcessjobInList2.rpt";
                CrystalReport1Viewer.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only the first value, the machine id,
                // is filled in.
                CrystalReport1Viewer.ParameterFieldCount = 3;
                string[] Items1 = new string[10];
                Items1[0] = Program.oGlobal.MacId.ToString();
                // The preview box is hidden and is set to checked in Activated, so the preview
                // branch is the one normally taken.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(i, Program.oGlobal.RptPath, 3, Items1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    CrystalReport1Viewer.item[0] = Program.oGlobal.MacId.ToString();
                    CrystalReport1Viewer.Show();
                }
                int sRCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // After printing, the check boxes in all rows, including the total row, are
                // cleared, along with the select-all box.
                for (int j = 0; j < sRCount; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// Chooses the print routine from the print combo's text: "Print" runs Print_Report,
        /// "PrintList" runs btnprintlist_Click, and any other text, which in practice is
        /// "PrintList_Detail", runs Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oView = new DataGridViewRow();
                oView = dataGridView1.CurrentRow;

                string sPrint = cmbPrintList.Text.ToString();
                if (sPrint == "Print")
                {
                    Print_Report();
                }
                else if (sPrint == "PrintList")
                {
                    btnprintlist_Click(sender, e);
                }
                else
                {
                    Print_InvoiceListNew();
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
        /// Prints "JobOrder.rpt" for every checked row. For each id it inserts rows into the report
        /// table through InsertData_FromJobworkIn_Torpt_invoice, then prints directly or previews,
        /// and finally clears all check boxes.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                int RCount = dataGridView1.Rows.Count;
                string sFileName = "";
                string i = "";
                List<long> MinIdlst = new List<long>();
                DataGridViewRow oView = new DataGridViewRow();
                oView = dataGridView1.CurrentRow;
                intRow = oView.Index;
                // This loop runs through every row, including the last one and hidden rows.
                for (int j = 0; j < RCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        MinIdlst.Add(long.Parse(dataGridView1[2, j].Value.ToString()));
                    }
                }

                int jCount = MinIdlst.Count;
                // The report table is cleared before the empty-selection check, so a print with
                // nothing checked still removes the previous report rows.
                int iRet = ObjJobworkDL.Delete_rpt_invoice();
                sFileName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");

                Originaldup = "Original";

                ABM6_Invoice.Defination.Invoice Obj = new ABM6_Invoice.Defination.Invoice();
                // 'T' is kept only if neither address option is checked; otherwise 'Y' for with
                // address or 'N' for without.
                char OneWithAdd = 'T';
                if (OptWithAddress.Checked == true)
                {
                    OneWithAdd = 'Y';
                }
                else if (optWithoutAdd.Checked == true)
                {
                    OneWithAdd = 'N';
                }

                string pform = "Jobwork In Dupta";
                // Text2 of the selected cmbsales item is passed to every insert. With no item
                // selected the cast fails, and nothing is inserted or printed.
                string NetWt = ((Weldano.AmisysItem)cmbsales.SelectedItem).Text2.ToString();

                for (int j = 0; j < jCount; j++)
                {
                    long MinIds = long.Parse(MinIdlst[j].ToString());
                    iRet = ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(MinIds, pform, OneWithAdd, NetWt);
                }

                // The warning comes after the insert loop, which does nothing when no ids were
                // collected.
                if (jCount == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (jCount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer CrystalReport1Viewer = new ABM_6.Reports.Master.rptViewerCustomer();
                    CrystalReport1Viewer.ReportName = "JobOrder.rpt";
                    i = "JobOrder.rpt";
                    CrystalReport1Viewer.ReportPath = Program.oGlobal.RptPath;
                    CrystalReport1Viewer.ParameterFieldCount = 3;
                    string[] Items1 = new string[10];
                    Items1[0] = Program.oGlobal.MacId.ToString();
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(i, Program.oGlobal.RptPath, 3, Items1);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        CrystalReport1Viewer.item[0] = Program.oGlobal.MacId.ToString();
                        CrystalReport1Viewer.Show();
                    }
                }

                int sRCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < sRCount; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// Opens the "rptDupttaOrderListDetail.rpt" preview for the rows that are both checked and
        /// visible. It passes the ids and a header flag as named report parameters. This report
        /// always opens in the viewer and does not check the print preview box.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string ids = "";
                DateTime DateFrom = amPeriod.FromDate;
                DateTime DateTo = amPeriod.ToDate;
                int icount = dataGridView1.Rows.Count - 1;
                int iCheckCount = 0;
                // Rows hidden by the status filter or the search are skipped even when checked.
                // Example: checked ids 3, 8 and 12, with 12 hidden, give "3,8".
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long lngInvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngInvoiceId = long.Parse(dataGridView1[2, i].Value.ToString());
                            ids = ids + lngInvoiceId.ToString() + ",";
                            iCheckCount = iCheckCount + 1;
                        }
                    }
                }
                // A count of 0 shows the warning and returns; any other count goes on.
                if (iCheckCount > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (ids.Length > 0)
                {
                    ids = ids.Substring(0, ids.Length - 1);
                }
                // "Y" shows the header when "With Address" is checked; anything else sends "N".
                string Header = "Y";
                if (OptWithAddress.Checked == true)
                {
                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }
                string sFileName = "";
                sFileName = "rptDupttaOrderListDetail.rpt";

                string strCaption = "From :  " + DateFrom.ToShortDateString() + "   To :  " + DateTo.ToShortDateString();
                ABM_6.Reports.Master.rptViewer CrystalReport1Viewer = new ABM_6.Reports.Master.rptViewer();
                List<Weldano.AmisysItem> Items = new List<Weldano.AmisysItem>();
                CrystalReport1Viewer.ReportName = sFileName;
                CrystalReport1Viewer.ReportPath = Program.oGlobal.RptPath;
                // The report gets two parameters by name: "HeaderVisible" with Y or N, and
                // "strIds1" with the comma-separated ids.
                Items.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
                Items.Add(new Weldano.AmisysItem("strIds1", 0, ids, 0));
                CrystalReport1Viewer.ParameterList = Items;
                CrystalReport1Viewer.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets the job number box take digits and Backspace, plus a single dash. Once the text
        /// holds a dash, another dash is refused; for example "12" then '-' gives "12-", and a
        /// second '-' is blocked. Caret position is not checked, so a leading dash ("-7") is
        /// possible, and Fill_InvoiceGridView reads it as the range 0 to 7. Pasted text is not
        /// filtered here.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtINvNO.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '-')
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
        /// Leaving the search box runs AmiGridView.Serch on the grid unless the text is still the
        /// placeholder, then recomputes totals and serials for whatever rows are visible. An empty
        /// box is searched once and then refilled with the placeholder, so the next leave with no
        /// typing skips the search.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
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

        private void label4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads only after the first full load, the same gate the other combo handlers use.
        /// </summary>
        private void cmbDuptaQuality_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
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
        /// Makes the grid editable only while the current cell is a check box in column 0 and not
        /// in the last row. Example in a 10-row grid: cell (0, 3) can be edited, while (0, 9), the
        /// total row, and (5, 3) are read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;


                int iCount = dataGridView1.Rows.Count;
                int iCulIndex = oCell.ColumnIndex;
                int iRoIndex = oCell.RowIndex;


                if (iCulIndex != 0 || iRoIndex == iCount - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }


            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads only when FilterFlag is "T".
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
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
        /// Fills the user combo with a "User" placeholder of value 0 followed by each entry of
        /// Program.lstUser (name and id), then selects the placeholder, which Fill_InvoiceGridView
        /// sends as user 0. Setting Text raises CmbUser_SelectedIndexChanged, which does nothing
        /// while FilterFlag is "F".
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));

                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads only after the first full load.
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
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
        /// Opens the transaction dialog for the double-clicked row if column 2 holds an id. It
        /// passes that id, the number from column 3, the date from column 4 and the account name
        /// from column 9, with the fixed table "jobwork_transaction" and list "Process2_In".
        /// ShowDialog blocks this form until the dialog closes.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction objtransaction = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow oView = new DataGridViewRow();
                oView = dataGridView1.CurrentRow;
                int index = oView.Index;
                if (dataGridView1[2, index].Value != null && dataGridView1[2, index].Value.ToString() != "")
                {
                    long CommId = Convert.ToInt64(dataGridView1[2, index].Value.ToString());
                    objtransaction.Id = CommId;
                    objtransaction.InvoiceNum = dataGridView1[3, index].Value.ToString();
                    // The date cell is turned into text and parsed back with Convert.ToDateTime,
                    // which uses the current culture.
                    objtransaction.InvDate = Convert.ToDateTime(dataGridView1[4, index].Value.ToString());
                    objtransaction.AccName = dataGridView1[9, index].Value.ToString();
                    objtransaction.TableName = "jobwork_transaction";
                    objtransaction.ListName = "Process2_In";
                    objtransaction.StartPosition = FormStartPosition.CenterParent;
                    objtransaction.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void frmDupttaOrderQuavaliaList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The four selected ids in the global settings are reset to 0 when the list closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The program-wide reference is replaced with a new, unopened instance, so the next
            // time it is opened its fields start again from their declared values (GvId 0,
            // FilterFlag "F", DirectFlag "F").
            Program.frmZJobworkOutDuptaOrderList = new frmDupttaOrderQuavaliaList();

        }
    }
}

/*
 * Lists credit-note vouchers in a grid and runs edit, delete, cancel, print and e-invoice actions
 * on the rows. The grid can be filtered by period, two account pickers, voucher-number range,
 * voucher flag, bill number, user and on-account state. FillGV is the one path that queries
 * ObjCreditNoteDL into the shared table dt, binds it, writes column totals into the grid's final
 * row and colours rows; most filter handlers call it only while FilterFlag is "T". Activated
 * rebuilds columns, combos and the default period, unless intRow and GvId are still set from an
 * earlier edit or delete, in which case it only refreshes. Row actions pick records from ticked
 * first-column cells or from the current row, and skip the final totals row.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM_6.MDI;
using ABM6_Voucher.DataLayer;
using ABM6_Reference.DataLayer;
using ABM6_Item.DataLayer;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using System.Diagnostics;
using System.Reflection;
using ClassLibrary1;
using ABM6_Invoice.DataLayer;
#endregion

namespace ABM_6.Forms.Voucher
{
#region Class CreditNoteList
    public partial class CreditNoteList : Form
    {

#region variables
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Gate for automatic refreshes. "T" lets filter-change handlers call FillGV; Activated
        /// holds it at "F" while it fills combos and columns, so their change events do not run a
        /// query mid-setup.
        /// </summary>
        string FilterFlag = "F";
        public string SaveFlag = "Edit";
        /// <summary>
        /// Grid index of the row last chosen for edit, delete or cancel, with -1 meaning none. When
        /// it is 0 or more and GvId is above 0, Activated takes the refresh-only path.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// V_Id of the chosen record. The selection code fills it, and it is passed to the data
        /// layer for edit, delete, cancel and the cancelled-check.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Holds the text of the error message or warning being shown and logged.
        /// </summary>
        private string LogMessage;

        #endregion

#region Objects

        /// <summary>
        /// Data-layer object built once per form instance from the program's shared objects.
        /// FillGV, delete, cancel and the cancelled-check all go through it.
        /// </summary>
        CreditNoteDL ObjCreditNoteDL = new CreditNoteDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Table behind the grid. Each FillGV replaces it, and the search box and txtSerch_Leave
        /// reuse it to filter or restore the full list.
        /// </summary>
        DataTable dt;
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
#endregion

#region Constructor
        public CreditNoteList()
        {
            InitializeComponent();
        }
#endregion

#region AddColumns
        /// <summary>
        /// Rebuilds the grid columns from the stored layout named "DBCreditNoteList". Clearing
        /// first keeps repeated activations from stacking duplicate columns.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBCreditNoteList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                // Columns come only from the stored layout, so binding dt does not add one column
                // per table field.
                dataGridView1.AutoGenerateColumns = false;
                // Keeps an extra row at the bottom of the grid. The rest of the form treats that
                // last row as the totals row and skips it when selecting, toggling or colouring.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                // Every handler in this form reports failures the same way. The message names the
                // form and method, is shown to the user and written to the exception log, and the
                // method then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message+" Source : "+ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region FillGV
        /// <summary>
        /// Queries the credit notes for all current filter values and binds them to the grid. It
        /// then writes sums into the final grid row and colours the data rows. Nearly every filter
        /// handler calls it, and so does each change to a record.
        /// </summary>
        public void FillGV()
        {
            try
            {
                int intDebit = 0;
                int intCredit = 0;

                dt = new DataTable();
                // The period control's dates go to the data layer as yyyy-MM-dd text, which does
                // not depend on the current culture.
                strSDate = amisysPeriod1.FromDate.ToString("yyyy-MM-dd");
                strEDate = amisysPeriod1.ToDate.ToString("yyyy-MM-dd");

                // The id picked in alstCredit is passed as the first account argument, and the id
                // picked in alstDebit as the second.
                intDebit = int.Parse(alstCredit.SelectedItem.Value.ToString());
                intCredit = int.Parse(alstDebit.SelectedItem.Value.ToString());

                long UserId = 0;
                // The placeholder item "User" keeps UserId at 0; any other choice sends that
                // user's id.
                if (CmbUser.Text != "User")
                {
                    UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                // Voucher-number range. The box holds either one number or "start-end"; when it is
                // empty, both bounds go to the data layer as empty strings.
                string strInvNoStart = "0";
                string strInvNoEnd = "0";

                string strInvNoStart1 = "";
                string strInvNoEnd1 = "";

                if (txtInvNo.Text.ToString() != "")
                {
                    string STR = txtInvNo.Text.ToString();
                    // Range form. "120-100" gives start "120" and end "100", and the swap then
                    // gives 100..120. "50-" leaves end at "0", so the swap gives 0..50. "-80"
                    // leaves start at "0", giving 0..80.
                    if (STR.Contains("-"))
                    {
                        int Length;
                        int pos;
                        Length = STR.Length;
                        pos = STR.IndexOf("-");
                        if (pos > 0)
                            strInvNoStart = STR.Substring(0, pos);
                        if (!(Length == pos + 1))
                            strInvNoEnd = STR.Substring(pos + 1);
                        string temp = "";
                        if (long.Parse(strInvNoStart) > int.Parse(strInvNoEnd))
                        {
                            temp = strInvNoStart;
                            strInvNoStart = strInvNoEnd;
                            strInvNoEnd = temp;

                        }
                        strInvNoStart1 = strInvNoStart.ToString();
                        strInvNoEnd1 = strInvNoEnd.ToString();
                    }
                    else
                    {
                        // A single number is sent as both the start and the end bound.
                        strInvNoStart = txtInvNo.Text;
                        strInvNoEnd = txtInvNo.Text;
                        strInvNoStart1 = strInvNoStart.ToString();
                        strInvNoEnd1 = strInvNoEnd.ToString();
                    }
                }
                else
                {
                    strInvNoStart1 = "";
                    strInvNoEnd1 = "";
                }                                     
                // All the filters, including the flag text, bill number and on-account tick, are
                // handed to the data layer, which fills dt.
                ObjCreditNoteDL.ReadAll_DataTable(ref dt, strSDate, strEDate, intDebit, intCredit, strInvNoStart1, strInvNoEnd1, txtVchFlag.Text, UserId, txtBillNo.Text,chkOnAccount.Checked);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Each sum goes into the grid's final row. The taxable and on-account sums are
                // written only when the stored layout includes those columns. A sum over rows that
                // hold no values comes back as an empty string and is skipped.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Compute("Sum(V_Amt)", "") != null)
                    {
                        if (dt.Compute("Sum(V_Amt)", "").ToString() != "")
                        {
                            dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                        }
                    }
                    if (dataGridView1.Columns.Contains("V_TaxableAmt"))
                    {
                        if (dt.Compute("Sum(V_TaxableAmt)", "") != null)
                        {
                            if (dt.Compute("Sum(V_TaxableAmt)", "").ToString() != "")
                            {
                                dataGridView1["V_TaxableAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_TaxableAmt)", "");
                            }
                        }
                    }

                    if (dataGridView1.Columns.Contains("V_onAccAmt"))
                    {
                        if (dt.Compute("Sum(V_onAccAmt)", "") != null)
                        {
                            if (dt.Compute("Sum(V_onAccAmt)", "").ToString() != "")
                            {
                                dataGridView1["V_onAccAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_onAccAmt)", "");
                            }
                        }
                    }

                    int i;
                    // Colours data rows only; the loop stops before the totals row. Later checks
                    // overwrite earlier ones. A cancelled row (violet red, white text) therefore
                    // wins over reference flag "T" (light blue), which wins over a positive
                    // on-account amount (light pink).
                    for (i = 0; i < dataGridView1.Rows.Count-1; i++)
                    {
                        double OnAcc = 0;
                        if (dataGridView1.Columns.Contains("V_onAccAmt") && dataGridView1["V_onAccAmt", i].Value != null && dataGridView1["V_onAccAmt", i].Value.ToString() != "")
                        {
                            OnAcc = double.Parse(dataGridView1["V_onAccAmt", i].Value.ToString());
                        }
                        if (OnAcc > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        }
                
                        if (dataGridView1.Columns.Contains("V_ReferenceFlag"))
                        {
                            if (dataGridView1["V_ReferenceFlag", i].Value != null)
                            {
                                if (dataGridView1["V_ReferenceFlag", i].Value.ToString() != "")
                                {
                                    if (dataGridView1["V_ReferenceFlag", i].Value.ToString() == "T")
                                    {
                                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                    }
                                }
                            }
                        }

                        if (dataGridView1.Columns.Contains("V_IsCancel"))
                        {
                            if (dataGridView1["V_IsCancel", i].Value != null)
                            {
                                if (dataGridView1["V_IsCancel", i].Value.ToString() != "")
                                {
                                    // Reads the cancelled flag from dt at the same index as the
                                    // grid row and parses it as a boolean.
                                    if (Convert.ToBoolean(dt.Rows[i]["V_IsCancel"].ToString()))
                                    {
                                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.MediumVioletRed;
                                        dataGridView1.Rows[i].DefaultCellStyle.ForeColor = Color.White;
                                    }
                                }
                            }
                        }

                    }
                    

                }
                // The final row gets the program-wide totals-row colours, even when the query
                // returned no rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

#region Fill_ComboUser
        /// <summary>
        /// Fills the user filter with a "User" placeholder carrying id 0, followed by each entry of
        /// Program.lstUser, then selects the placeholder.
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
                // Selecting the placeholder can raise SelectedIndexChanged. Activated calls this
                // method while FilterFlag is "F", so no query runs at that point.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region CreditNoteList_Load
        /// <summary>
        /// Logs the start, then applies the theme and the user's rights to the controls. Activated
        /// repeats the theme and rights on every activation.
        /// </summary>
        private void CreditNoteList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion 

#region amisysPeriod1_PeriodChanged
        private void amisysPeriod1_PeriodChanged()
        {
            try
            {
                // Refreshes the grid on a period change only after setup has set FilterFlag to
                // "T".
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region alstCredit_ShowList
        /// <summary>
        /// Fills the credit-account picker with the accounts that ReadAllAccountByGroupNo returns
        /// for empty filter arguments. Each entry is shown by its name and carries its account id.
        /// </summary>
        private void alstCredit_ShowList()
        {
            try
            {
                // Places the drop-down 440 right of and 30 above gbWork's corner, 300 wide and 350
                // tall.
                alstCredit.X_Axis = gbWork.Location.X + 440;
                alstCredit.Y_Axis = gbWork.Location.Y - 30;
                alstCredit.W_Width = 300;
                alstCredit.H_Height = 350;

                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                AccountList = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
               
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < AccountList.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(AccountList[i].Name__AM_AccName, AccountList[i].Id__AM_AccId));
                }
                alstCredit.Items = items;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

#endregion

#region alstDebit_ShowList
        /// <summary>
        /// Fills the debit-account picker the same way as alstCredit_ShowList. Its drop-down sits
        /// 60 right of gbWork at gbWork's own height.
        /// </summary>
        private void alstDebit_ShowList()
        {
            try
            {
                alstDebit.X_Axis = gbWork.Location.X + 60;
                alstDebit.Y_Axis = gbWork.Location.Y;
                alstDebit.W_Width = 300;
                alstDebit.H_Height = 350;

                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                AccountList = Program.ObjAccountDL.ReadAllAccountByGroupNo("", "", "", "");
               
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < AccountList.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(AccountList[i].Name__AM_AccName, AccountList[i].Id__AM_AccId));
                }
                alstDebit.Items = items;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

#endregion

#region btnEdit_Click
        /// <summary>
        /// Opens the chosen credit note in the edit form. With CurrentRowFlag "T", exactly one
        /// ticked row is required; otherwise the current row is used, and the totals row is
        /// ignored.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // With zero or several ticks, every tick is cleared and focus returns to the
                    // first column of the current row, so the user starts the selection again.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                    // The final row is the totals row, not a record, so Edit does nothing there.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                

             // A record that the data layer reports as cancelled is refused with a warning and is
             // not opened.
             bool  validatecrediNtecancled = ObjCreditNoteDL.Validate_CrediNoteCancelled(GvId.ToString());

              if(validatecrediNtecancled==true)
              {
                  LogMessage = " you can not Edit this record";
                  MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  Program.oGlobal.objLog.WriteLog(LogMessage);
                  return;
              }

                // intRow was set either by Get_Selected_Invoices or above, so the logged voucher
                // number comes from the same row as GvId.
                string strVchNo = dataGridView1["V_VchNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + strVchNo);

                // The edit form gets its mode and record id before Show and is filled only after
                // Show. intRow and GvId stay set, so the next activation of this list only
                // refreshes the grid.
                frmCreditNoteNew SaleQuoteNew = new frmCreditNoteNew();
                SaleQuoteNew.SaveFlag = "Edit";
                SaleQuoteNew.CreditId = GvId;
                SaleQuoteNew.MdiParent = MdiParent;
                SaleQuoteNew.Show();
                SaleQuoteNew.Fill_ControlsWithData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region CreditNoteList_Activated
        /// <summary>
        /// Runs on every activation. If an earlier edit or delete left intRow and GvId set, it
        /// refreshes the grid and clears them. Otherwise it rebuilds the whole screen: columns,
        /// user list, print list, period defaults, grid and context menu.
        /// </summary>
        private void CreditNoteList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (intRow >= 0 && GvId > 0)
                {
                    FillGV();
                    intRow = -1;
                    GvId = 0;
                    return;
                }
                else
                {
                    // Automatic refresh stays off while the columns, user combo and period are set
                    // up, and is turned on before the defaults below.
                    FilterFlag = "F";

                    AddColumns();
                    Fill_ComboUser();
    
                    // Temporary range from four days ago to tomorrow; the INI-driven period below
                    // replaces it.
                    amisysPeriod1.Period = "DATEWISE";
                    amisysPeriod1.FromDate = System.DateTime.Now.AddDays(-4);
                    amisysPeriod1.ToDate = System.DateTime.Now.AddDays(1);

                    FilterFlag = "T";

                    Fill_ComboPrint();
                    // The company INI's "DBCreditNoteList" section chooses the default period. "M"
                    // uses the program's full date range in month mode with all months. Anything
                    // else (default "D") goes back PeriodDays days (default 7) within the current
                    // month.
                    string Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBCreditNoteList", "Period", "D");
                    int PeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBCreditNoteList", "PeriodDays", "7"));
                    if (Period == "M")
                    {
                        amisysPeriod1.FromDate = Program.FromDate;
                        amisysPeriod1.ToDate = Program.ToDate;
                        amisysPeriod1.Period = "DATEWISE";
                        amisysPeriod1.Period = "MONTHWISE";
                        amisysPeriod1.Month = "-------All-------";
                    }
                    else
                    {
                        amisysPeriod1.Period = "DATEWISE";
                        string mm = DateTime.Now.Month.ToString();
                        string yy = DateTime.Now.Year.ToString();
                        int day = DateTime.Now.Day;
                        string strFromDate;
                        // With PeriodDays 7, on the 20th the range starts on the 13th. On the 5th,
                        // 5 is not above 7, so the range starts on the 1st. Either way the start
                        // stays inside the current month.
                        if (day > PeriodDays)
                        {
                            strFromDate = (day - PeriodDays) + "/" + mm + "/" + yy;

                        }
                        else
                        {
                            strFromDate = "01/" + mm + "/" + yy;
                        }
                        // The text is in day/month/year order and is read in that exact order,
                        // whatever the current culture.
                        amisysPeriod1.FromDate = DateTime.ParseExact(strFromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amisysPeriod1.ToDate = System.DateTime.Now;

                    }
                    // The grid is loaded once all the defaults are in place.
                    FillGV();

                    // The context menu is a program-wide strip. It is cleared and refilled with
                    // this form's Edit, Delete and Print handlers before being attached to the
                    // grid, so items do not pile up across activations.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrint_Click));
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    amisysPeriod1.Focus();
                    // "With Address" is ticked again on each full reset; it decides the
                    // HeaderVisible value sent to the voucher prints.
                    chkWithAddress.Checked = true;

                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region btnDelete_Click
        /// <summary>
        /// Deletes the chosen credit note after a Yes/No confirmation, picking the record the same
        /// way as btnEdit_Click.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Yes deletes through Delete_Function; No only writes a log entry.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region Delete_Function
        /// <summary>
        /// Deletes GvId through the data layer, confirms, and reloads the grid. If Delete throws,
        /// the catch below runs, and the success message and refresh are skipped.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjCreditNoteDL.Delete(GvId);
                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region btnCancel_Click
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises CreditNoteList_FormClosed, which stores a new instance of this
                // form.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

#region CreditNoteList_KeyPress
        /// <summary>
        /// KeyPreview is on, so these keys reach the form from any focused control. Enter (13)
        /// reloads the grid; Escape (27) points CancelButton at btnCancel.
        /// </summary>
        private void CreditNoteList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                    this.CancelButton = btnCancel;
                if (e.KeyChar == 13)
                    FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region alstCredit_SelIndexChanged
        private void alstCredit_SelIndexChanged()
        {
            try
            {

                // Reloads on a new credit-account choice, but only after setup has finished.
                if (FilterFlag == "T")
                {
                    FillGV();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region alstDebit_SelIndexChanged
        private void alstDebit_SelIndexChanged()
        {
            try
            {

                // Reloads on a new debit-account choice, but only after setup has finished.
                if (FilterFlag == "T")
                {
                    FillGV();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region btnfilter_Click
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                // The Filter button reloads with the current filter values, but only after setup.
                if (FilterFlag == "T")
                {
                    FillGV();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

#region Fill_ComboPrint
        /// <summary>
        /// Fills the print-type list in three groups split by "-------------" lines, which
        /// btnPrint_Click ignores, and preselects "CreditNote".
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("CreditNote");
                cmbPrintList.Items.Add("CreditNote1");
                cmbPrintList.Items.Add("CreditNote2");
                cmbPrintList.Items.Add("VouchersList");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-Invoice-Gen");
                cmbPrintList.Items.Add("E-Invoice-Print");
                cmbPrintList.Items.Add("E-Invoice-Cancel");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

#region btnPrint_Click
        /// <summary>
        /// Dispatches on the chosen print type. The three E-Invoice entries go to
        /// Generate_EInvoice, the CreditNote layouts to Print_Voucher, VouchersList to
        /// Print_VoucherList, and the GST entries to Print_GSTSummary.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "-------------")
                    return;

                string strType = cmbPrintList.Text.ToString();

                // Generate_EInvoice has no try/catch of its own, so its exceptions land in the
                // catch below.
                if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel" || cmbPrintList.Text == "E-Invoice-Print")
                    Generate_EInvoice();
                else if ((strType == "CreditNote") || (strType == "CreditNote1") || (strType == "CreditNote2"))
                    Print_Voucher();
                else if ((strType == "VouchersList"))
                    Print_VoucherList();
                else if (strType == "GST Summary" || strType == "GST Summary-Details" || strType == "GST Summary-HSNDetails")
                    Print_GSTSummary();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

#region chkSelectAll_Click
        /// <summary>
        /// Ticks (1) or unticks (0) the first column of every row except the final totals row.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int currentMouseOverRow;
                if (chkSelectAll.Checked)
                {
                    currentMouseOverRow = dataGridView1.Rows.Count;
                    for (int i = 0; i < currentMouseOverRow - 1; i++)
                        dataGridView1[0, i].Value = 1;
                }
                else if (!chkSelectAll.Checked)
                {
                    currentMouseOverRow = dataGridView1.Rows.Count;
                    for (int i = 0; i < currentMouseOverRow - 1; i++)
                        dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region txtVchFlag_TextChanged
        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {
            try
            {

                // Reloads on every text change without the FilterFlag check, including when
                // txtVchFlag_KeyDown writes the picked flag.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
 #endregion
 
#region txtVchFlag_KeyDown
        /// <summary>
        /// Any key in the flag box opens a picker filled from Program.ObjKeywordDL.FillList(23).
        /// The picked entry's text replaces the box contents, and a Tab moves focus on.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item;
                ABM_6.MDI.frmList fList = new ABM_6.MDI.frmList();
                fList.strKeyCode = "VchFlag";
                fList.intKeyNo = 23;
                // Key codes 65–90 are the letters A–Z. A letter key is passed to the picker as its
                // InputText.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lst_Keyword = new List<ABM6_Item.Keyword>();
                lst_Keyword = Program.ObjKeywordDL.FillList(23);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst_Keyword.Count; i++)
                {
                    // Each keyword is listed by its text and carries its group number as the
                    // value.
                    items.Add(new Weldano.AmisysItem(lst_Keyword[i].KeyValue__Z_KeyValue, (long)lst_Keyword[i].GrpNo__Z_GrpNo));
                }
                fList.Myitems = items;
                fList.X_Axis = gbWork.Location.X + 600;
                fList.Y_Axis = gbWork.Location.Y - 30;
                fList.W_Width = 300;
                fList.H_Height = 350;
                fList.ShowDialog();
                item = fList.SelItem;
                // Only the text is kept. Setting it fires txtVchFlag_TextChanged, which reloads
                // the grid.
                txtVchFlag.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion 

#region txtInvNo_KeyPress
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows only digits, backspace (8) and a single hyphen; once the text holds a
                // "-", further hyphens are rejected. This keeps the input in the "n" or
                // "start-end" shape that FillGV splits.
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region txtSerch_Leave
        /// <summary>
        /// When the search box is left empty, it shows the "type what you looking" hint and rebinds
        /// the grid to a view over all of dt, which undoes any search.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the hint first fires txtSerch_TextChanged, which ignores the hint
                    // text, so no search runs on it.
                    txtSerch.Text = "type what you looking";


                    DataView dv = new DataView(dt);

                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region txtSerch_TextChanged
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Real search text is passed to AmiGridView.Serch_New together with the grid and dt.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }
#endregion

#region CmbUser_SelectedIndexChanged
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads on a user change. During setup, when Fill_ComboUser selects the
                // placeholder, FilterFlag is "F" and the reload is skipped.
                if (FilterFlag == "T")
                {
                    FillGV();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

#endregion

#region button2_Click
        private void button2_Click(object sender, EventArgs e)
        {

        }
#endregion

#region button5_Click
        private void button5_Click(object sender, EventArgs e)
        {

        }
        #endregion

#region Print_VoucherList
        /// <summary>
        /// Prints the voucher list report for the ticked visible rows. Their ids are joined as a
        /// comma list: ticked ids 12 and 15 give "12,15,", which is trimmed to "12,15". With no
        /// ticked visible row, a warning is shown and no report opens.
        /// </summary>
        private void Print_VoucherList()
        {
            try
            {
                int intcount, rowcount = 0;
                string strIds = "";
                intcount = dataGridView1.Rows.Count;
                // The loop stops before the final row, which is the totals row.
                for (int i = 0; i < intcount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            long intId = 0;
                            if (dataGridView1.Rows[i].Visible)
                            {
                                intId = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                strIds = strIds + intId.ToString() + ",";
                                rowcount = rowcount + 1;;
                            }
                        }
                    }
                }
                if (!(rowcount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strHead = "Y";
                // An unticked "With Address" box sends HeaderVisible "N" to the report.
                if (!chkWithAddress.Checked)
                { strHead = "N"; }

               
                // The viewer gets DirectPrint "F" and the ids, header flag and type "CREDIT" as
                // parameters.
                ABM_6.Reports.Master.rptViewer rptViewer1 = new ABM_6.Reports.Master.rptViewer();
                rptViewer1.ReportName = "VouchersList1.rpt";
                rptViewer1.ReportPath = Program.oGlobal.RptPath;
                rptViewer1.DirectPrint = "F";
                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();
                myitems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHead));
                myitems.Add(new Weldano.AmisysItem("strIds1", 0, strIds));
                myitems.Add(new Weldano.AmisysItem("StrType", 0, "CREDIT"));
                rptViewer1.ParameterList = myitems;
                rptViewer1.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
#endregion

#region Print_Voucher
        /// <summary>
        /// Prints the ticked visible vouchers with the layout chosen in the print list. It gathers
        /// ids the same way as Print_VoucherList.
        /// </summary>
        private void Print_Voucher()
        {
            try
            {
                int intcount, rowcount = 0;
                string strIds = "";
                intcount = dataGridView1.Rows.Count;
                for (int i = 0; i < intcount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            long intId = 0;
                            intId = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                            strIds = strIds + intId.ToString() + ",";
                            rowcount = rowcount + 1;
                        }
                    }
                }
                if (!(rowcount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strHead = "Y";
                if (!chkWithAddress.Checked)
                { strHead = "N"; }

                
                ABM_6.Reports.Master.rptViewer rptViewer1 = new ABM_6.Reports.Master.rptViewer();
                // Placeholder name that each branch below replaces. "CreditNote" and any other
                // text fall to rptCreditNoteVoucher.rpt.
                rptViewer1.ReportName = ".rpt";
                if (cmbPrintList.Text == "CreditNote1")
                {
                    rptViewer1.ReportName= "rptCreditNoteVoucher1.rpt";
                }
                else if (cmbPrintList.Text == "CreditNote2")
                {
                    rptViewer1.ReportName = "rptCreditNoteVoucher2.rpt";
                }
                else 
                {
                    rptViewer1.ReportName = "rptCreditNoteVoucher.rpt";
                }
                rptViewer1.ReportPath = Program.oGlobal.RptPath;
                rptViewer1.DirectPrint = "F";
                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();
                myitems.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHead));
                myitems.Add(new Weldano.AmisysItem("strIds1", 0, strIds));
                myitems.Add(new Weldano.AmisysItem("StrType", 0, "CREDIT"));
                // Besides the list report's parameters, the voucher layouts also receive entry
                // type "CN" and the company name as the footer.
                myitems.Add(new Weldano.AmisysItem("StrEntryType", 0, "CN"));
                myitems.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                rptViewer1.ParameterList = myitems;
                rptViewer1.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

#region CreditNoteList_FormClosed
        /// <summary>
        /// Clears the program-wide selected customer, item, supplier and agent ids. It then stores
        /// a fresh instance in Program.frmZCreditNoteList, because a closed form cannot be shown
        /// again.
        /// </summary>
        private void CreditNoteList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZCreditNoteList = new CreditNoteList();
        }
        #endregion

#region dataGridView1_CellEnter
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int index = e.RowIndex;
            // Keeps every cell read-only except the first column of data rows. Only the tick
            // column can be edited, and the totals row never.
            if (e.ColumnIndex != 0 || index == dataGridView1.Rows.Count - 1) dataGridView1.ReadOnly = true;
            else dataGridView1.ReadOnly = false;
        }
        #endregion

        #region Get_Selected_Invoices
        /// <summary>
        /// Counts ticked data rows. intID and intRow take the values of the last ticked row
        /// counted. The scan stops at the second tick, so any count above 1 only means "more than
        /// one".
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intCnt;
                intCnt = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The loop ends before the totals row.
                for (int i = 0; i < intCnt - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Callers pass GvId by reference, so this writes the field directly.
                        intID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

#region dataGridView1_CellClick
        /// <summary>
        /// A click on any cell of a data row toggles its tick: a value of "1" becomes 0, and
        /// anything else, including null, becomes 1. Clicks on the totals row are ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
            {
                return;
            }

            if (dataGridView1[0, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString() == "1")
            {
                dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 0;
            }
            else
            {
                dataGridView1[0, dataGridView1.CurrentRow.Index].Value = 1;
            }
        }
        #endregion

        /// <summary>
        /// Reloads when the on-account box is clicked, after setup; its Checked value is one of the
        /// query filters.
        /// </summary>
        private void chkOnAccount_Click(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                FillGV();

            }
        }

#region Print_GSTSummary
        /// <summary>
        /// Prints the GST summary report chosen in the print list for the ticked visible rows, with
        /// the period dates as header and parameters. It then clears every tick and the Select All
        /// box.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int Rcount = dataGridView1.Rows.Count - 1;
                DateTime FromDate = this.amisysPeriod1.FromDate;
                DateTime ToDate = this.amisysPeriod1.ToDate;
                int intcount, rowcount = 0;
                intcount = dataGridView1.Rows.Count;
                // This loop covers every grid row, including the final row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            intId = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                            strIds = strIds + intId.ToString() + ",";
                            rowcount = rowcount + 1;
                        }
                    }

                }
                if (!(rowcount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                string strHead = "Y";

                ABM_6.Reports.Master.rptViewer rptViewer1 = new ABM_6.Reports.Master.rptViewer();
                if (cmbPrintList.Text == "GST Summary")
                {
                    rptViewer1.ReportName = "rptCreditNoteGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    rptViewer1.ReportName = "rptCreditNoteGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    rptViewer1.ReportName = "rptCreditNoteGSTSummaryHSNDetails.rpt";
                }
                // The dates are formatted with ToShortDateString, so their appearance follows the
                // current culture.
                string Header1 = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();            
                rptViewer1.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> myitems1 = new List<Weldano.AmisysItem>();
                myitems1.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHead));
                myitems1.Add(new Weldano.AmisysItem("strIds1", 0, strIds));
                myitems1.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear));
                myitems1.Add(new Weldano.AmisysItem("Header", 0, Header1));
                myitems1.Add(new Weldano.AmisysItem("FromDate", 0, FromDate.ToShortDateString()));
                myitems1.Add(new Weldano.AmisysItem("ToDate", 0, ToDate.ToShortDateString()));
                rptViewer1.ParameterList = myitems1;
                rptViewer1.Show();

                // Ticks are cleared after the report is shown, so the next print starts with no
                // selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

#region Generate_EInvoice
        /// <summary>
        /// Handles the three e-invoice actions for the ticked visible rows. A row's IRN from
        /// e_EInvoiceIRN decides whether it qualifies: Gen wants no IRN, while Cancel and Print
        /// need one. The V_Id values of qualifying rows are joined as a comma list and sent to the
        /// invoice data layer or to the print report.
        /// </summary>
        public void Generate_EInvoice()
        {
            int Status = 0;
            // Stops at once when no GST id is configured.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string strCopyPath = Program.oGlobal.EwayPath;

            int rowcount = 0;
            string strIds = "";
            string IRN_No = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                strCopyPath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long intId = 0;
                    if (dataGridView1.Rows[i].Visible)
                    {
                        string Docno = dataGridView1["V_VoucherNo", i].Value.ToString();
                        if (dataGridView1["e_EInvoiceIRN", i].Value != null)
                        {
                            IRN_No = dataGridView1["e_EInvoiceIRN", i].Value.ToString();
                        }
                        string strfilename = Docno + "_" + IRN_No;
                        strCopyPath = strCopyPath + strfilename + ".pdf";
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // A row that already has an IRN is reported, unticked and skipped, and
                            // the other rows are still processed.
                            if (IRN_No != "")
                            {
                                MessageBox.Show("E-Invoice already Generate for bill no : " + Docno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value=false;
                                continue;
                            }
                            else
                            {
                                intId = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                strIds = strIds + intId.ToString() + ",";
                                rowcount = rowcount + 1;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // A ticked row without an IRN is unticked and ends the whole cancel
                            // run; no cancel request is sent.
                            if (IRN_No == "")
                            {
                                MessageBox.Show("E-Invoice not Generated for bill no : " + Docno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                intId = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                strIds = strIds + intId.ToString() + ",";
                                rowcount = rowcount + 1;

                            }
                         }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // Rows without an IRN are unticked without a message and left out of
                            // the print.
                            if (IRN_No == "")
                            {
                                dataGridView1[0, i].Value = false;
                                continue;
                            }
                            else
                            {
                                intId = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                strIds = strIds + intId.ToString() + ",";
                                rowcount = rowcount + 1;
                            }
                        }
                    }
                }
            }
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);    
                }
                else 
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The grid is reloaded whatever the outcome, so any new IRNs appear; a status
                // above 0 also shows the completion message.
                Status = Program.ObjInvoiceDL.Generate_EInvoiceCreditNote_Http(strIds);
                FillGV();
                if (Status > 0) { MessageBox.Show("E-Invoice Generation Process Completed"); }       
            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                DialogResult dlgResult = MessageBox.Show("Are you sure you want cancel E-Invoice CreditNote ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.Yes)
                {
                    // Cancel accepts one record per run; more than one gives a warning and nothing
                    // is sent.
                    if (rowcount > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    }
                    else
                    {
                        if (strIds.Length > 0)
                        {
                            strIds = strIds.Substring(0, strIds.Length - 1);        
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // Sends the single id with type "CN" to the cancel call, then reloads the
                        // grid.
                        Status = Program.ObjInvoiceDL.Cancel_ECreditNote_Http(strIds, "CN");
                        FillGV();
                        if (Status > 0) { MessageBox.Show("E-Invoice Generation Process Completed"); }
                    }
                }
                else
                {
                    return;
                }

               
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The print receives the trimmed list of qualifying ids.
                Print_EwayBill_Einvoice(strIds, "0");
            }
        }
        #endregion

#region Print_EwayBill_Einvoice
        /// <summary>
        /// Shows the e-invoice or e-way bill report for the given ids, with the company GST number,
        /// name and place ("City,State-Pincode") as parameters. From this form it is reached only
        /// with "E-Invoice-Print", which selects rptEInvoiceCreditNote.rpt.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string strReportName = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    strReportName = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    strReportName = "rptEInvoiceCreditNote.rpt";
                }
                ABM_6.Reports.Master.rptViewer rptViewer1 = new ABM_6.Reports.Master.rptViewer();
                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();
                rptViewer1.ReportName = strReportName;
                rptViewer1.ReportPath = Program.oGlobal.RptPath;
                string strPlace = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                myitems.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds));
                myitems.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo));
                myitems.Add(new Weldano.AmisysItem("GSTName", 0,Program.oGlobal.FormName));
                myitems.Add(new Weldano.AmisysItem("Place", 0, strPlace));
                rptViewer1.ParameterList = myitems;
                rptViewer1.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Cancels one ticked credit note through Cancel_Creditcard after several checks. Unlike
        /// Edit and Delete, it always works from ticks, whatever CurrentRowFlag holds.
        /// </summary>
        private void btncancelbill_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                Get_Selected_Invoices(ref intSelRecs, ref GvId);
                
                if (intSelRecs > 1 || intSelRecs == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                    dataGridView1.Focus();
                    dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                    return;
                }
                // A row whose second cell has a light-yellow style is refused. The two colours are
                // compared through their text form.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not cancel this Record.");
                    return;
                }

                // A record the data layer already reports as cancelled is refused with a warning.
                bool validatecrediNtecancled = ObjCreditNoteDL.Validate_CrediNoteCancelled(GvId.ToString());

                if (validatecrediNtecancled == true)
                {
                    LogMessage = " Already cancelled record.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                               
                string strVchNo = dataGridView1["V_VoucherNo", intRow].Value.ToString();

                switch (MessageBox.Show("Are You sure want to cancel this Voucher  : " + strVchNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // A result of 1 counts as success: a message is shown and the grid is
                        // reloaded. Any other result shows nothing.
                        int Result = ObjCreditNoteDL.Cancel_Creditcard(GvId);

                        if (Result == 1)
                        {
                            MessageBox.Show("Credit Note cancelled successfully.");
                            FillGV();
                        }
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is reset, so the next activation does a full reset rather than the
                // refresh-only path.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
    }
#endregion
}

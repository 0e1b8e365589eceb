/*
 * Shows the customer accounts in a grid, filtered by name, product, city, area, status, agent and
 * the main-party box, and acts either on the rows ticked in column 0 or on the current row: view,
 * edit, delete, pending bills and several printed reports. FillGV is the one path that refetches:
 * it rebuilds dt from the filter controls through Program.ObjAccountDL, binds it and writes the
 * AB_Opening total into the grid's last row, which the loops that collect ticked ids leave out.
 * Activated runs the first-time setup (combos, columns, first fill) while intRow is -1. Actions on
 * a row set intRow and often GvId, so the next activation refills the grid and puts the cursor
 * back on that account. Each print option joins the ticked AM_AccId values into a comma list for a
 * report viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Data.SqlClient;
using ObbeNix;
using ExpandableGridView;
using System.Reflection;
using ABM_6.Reports.Master;
namespace ABM_6.Forms.Account
{
    public partial class frmCustomerListAMI : Form
    {
        /// <summary>
        /// Every catch block rebuilds this from the form name, method name, exception message and
        /// source before showing it. The delete refusal reuses it for its warning text.
        /// </summary>
        string LogMessage;
        public int CityId = 0;
                
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        #region Report Function
        public string AccType = "";
        /// <summary>
        /// -1 means there is nothing to restore, so the next activation does the full setup. A
        /// value of 0 or more makes the next activation refill the grid and put the cursor back on
        /// that row, or on GvId's row. btnPrint_Click, btnView_Click, btnEdit_Click,
        /// btnDelete_Click, btnPendingBills_Click and Get_Selected_Invoices set it.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// AM_AccId of the account last acted on. When it is above 0, FillGV looks it up in the
        /// refilled table, so the cursor follows the account even if its row moved. Activated and a
        /// completed delete reset it to 0.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// btnEdit_Click sets this to "E" and Activated clears it. UpdateId gets the id on edit and
        /// on view. This class only writes them.
        /// </summary>
        public string UpdateFlag = "";
        public long UpdateId = 0;
        public string ReportName = "";
        public string ReportPath = "";
        public string DataField = "";
        public string DataValue = "";
        public int ParameterFieldCount = 0;
        public string[] item = new string[10];
        #endregion
        /// <summary>
        /// Stays "F" until the end of the first activation, then becomes "T".
        /// cmbStatus_SelectedIndexChanged refills only when it is "T", so filling cmbStatus during
        /// the first setup does not start an extra FillGV ahead of the one Activated runs itself.
        /// </summary>
        string FilterFlag = "F";
        /// <summary>
        /// The table from the last FillGV. The search in txtSerch_TextChanged and the reset in
        /// txtSerch_Leave both work on it, so they use the latest fetch.
        /// </summary>
        DataTable dt;
        public frmCustomerListAMI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid columns through AmiGridView.SetGridViewList. AutoGenerateColumns is
        /// false, so binding dt adds no columns. The names other methods use (column 0 as the tick,
        /// AM_AccId, AM_AccName, AB_Opening, AB_OpeningSign) must therefore come from that call.
        /// This must run before FillGV, which Activated ensures during the first setup.
        /// </summary>
        public void AddColumns()
        {
            try
            {     
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                AmiGridView.SetGridViewList("CustomerList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // AllowUserToAddRows keeps an extra last row in the bound grid. FillGV writes the
                // AB_Opening total into it, and the id-collecting loops stop one row short of it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor =Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads every filter control into the arguments of ReadAllAccountNew_AMI_DataTable, which
        /// gets a new dt by ref. It then binds dt, puts the opening total in the last row and
        /// restores the cursor from intRow and GvId. Callers include the filter button, the Enter
        /// key, status changes, text changes in city, product and area, the agent list and the
        /// main-party box. Each change in those text boxes therefore refetches.
        /// </summary>
        public void FillGV()
        {
            try
            {          
                dt = new DataTable();
                 long CustomerGroupNo=0;
                 string strName = "";
                 string Acc1 = "";
                 string City = "";
                 string CustomerType = "";
                 string EccNo = "";
                 string ServiceStatus = "";
                 string AreaName = "";
                 // The customer group number comes from Program.oGlobal.GrpCustomer, not from any
                 // control. Acc1 stays "" throughout.
                 CustomerGroupNo = Program.oGlobal.GrpCustomer;
                     City = txtCity.Text.ToString();
                     strName = txtName.Text.ToString();
                     EccNo = txtEccNo.Text.ToString();
                     // "---All---" leaves ServiceStatus as "", so the status argument is empty.
                     // Any other item text, for example "Continue", is passed as it stands.
                     if (cmbStatus.Text != "---All---")
                     {
                         ServiceStatus = cmbStatus.Text.ToString();
                     }
                     AreaName = txtArea.Text.ToString();

                     // CustomerType is "Y" only while Show Main Party is ticked; otherwise it is
                     // "".
                     if (chkShowMainParty.Checked)
                     {
                         CustomerType = "Y";
                     }
                // alstAgent.SelId is passed as the agent. It starts at 0 from the designer until
                // an agent is picked.
                Program.ObjAccountDL.ReadAllAccountNew_AMI_DataTable(ref dt, Acc1, CustomerGroupNo,
                                                        strName, City, alstAgent.SelId, CustomerType, EccNo, ServiceStatus, AreaName);
     dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
     // Binding the new table replaces any DataView that txtSerch_Leave bound earlier.
     dataGridView1.DataSource = dt;
     if (dt.Rows.Count > 0)
     {
         // DataTable.Compute returns DBNull when no AB_Opening value is non-null, and DBNull
         // prints as "", so the total is written only when there is a real sum. Example: openings
         // of 100, 250.5 and a null put 350.5 in the last row's AB_Opening cell.
         if (dt.Compute("Sum(AB_Opening)", "") != null && dt.Compute("Sum(AB_Opening)", "").ToString() != "")
         {
             dataGridView1["AB_Opening", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(AB_Opening)", "");
         }
     }
     // The last row gets the totals colours even when dt is empty, in which case it is the only
     // row.
     dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
     dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Restoring runs only for intRow above 0. For intRow 0 it is skipped here, and
                // Activated then sets the cell on row 0 itself.
                if (intRow > 0)
                {
                          // With GvId set, the account is searched by AM_AccId. Example: an edited
                          // account at row 5 that now comes at row 7 gives intRow 7 and the cursor
                          // on its AM_AccName cell. If the account is no longer listed, intRow
                          // becomes 0 and Activated moves to row 0.
                          if (GvId > 0)
                          {
                              DataRow[] dRow = dt.Select("AM_AccId = " + GvId);
                              if (dRow.Length > 0)
                              {
                                  // The row's position in dt is used as the grid row index.
                                  intRow = dt.Rows.IndexOf(dRow[0]);
                                  dataGridView1.CurrentCell = dataGridView1["AM_AccName", intRow];
                              }
                              else
                              {
                                  intRow = 0;
                              }
                          }
                          else
                          {
                              // With GvId at 0 the old row number is kept. Deleting the account on
                              // row 4 leaves the cursor on row 4, which now holds the next
                              // account. Setting intRow to -1 afterwards means nothing restores it
                              // a second time.
                              dataGridView1.CurrentCell = dataGridView1["AM_AccName", intRow];
                              intRow = -1;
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
        /// Prints one sticker set for the ticked accounts. It collects their ids, picks the sticker
        /// report from the print list text and passes the ids as StrIds. There is no try block, so
        /// errors reach the catch in btnPrint_Click, its only caller.
        /// </summary>
        public void Print_Stiker()
        {
            int intRecs;
            String IdList;
            int intSel;
            // intRecs leaves out the last grid row.
            intRecs = dataGridView1.Rows.Count - 1;
            IdList = "";
            intSel = 0;


            for (int i = 0; i < intRecs; i++)
            {
                long intID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intID = long.Parse(dataGridView1["AM_AccID", i].Value.ToString());
                    // Ids are joined with a trailing comma that is cut after the loop: 12, 40 and
                    // 7 give "12,40,7," and then "12,40,7".
                    IdList = IdList + intID.ToString() + ",";
                    intSel = intSel + 1;
                }
            }
            // With nothing ticked, the warning shows and no viewer opens. This check also keeps
            // the Substring below from getting a length of -1.
            if (intSel == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            IdList = IdList.Substring(0, IdList.Length - 1);
            ABM_6.Reports.Master.rptViewer ShowReport;
            ShowReport = new ABM_6.Reports.Master.rptViewer();
            // Any text other than "StickerPrint 1" picks the second sticker report. Only the two
            // sticker items lead here.
            if (cmbPrintList.Text == "StickerPrint 1")
            {
                ShowReport.ReportName = "rptAccountDetailStiker.rpt";
            }
            else
            {
                ShowReport.ReportName = "rptAccountDetailStiker2.rpt";
            }

            ShowReport.ReportPath = Program.oGlobal.RptPath;

            List<AmisysItem> MyParam = new List<AmisysItem>();           
            MyParam.Add(new AmisysItem("StrIds", 0, IdList, 0));

            ShowReport.ParameterList = MyParam;
            ShowReport.Show();

            // After the report is shown, Select All and every tick in the data rows are cleared.
            chkSelectAll.Checked = false;
            for (int i = 0; i < intRecs; i++)
            {
                dataGridView1[0, i].Value = 0;
            }

        }
        /// <summary>
        /// These item texts are the keys that btnPrint_Click, cmbPrint_SelectedIndexChanged and the
        /// print methods compare against, so renaming one here needs the same change there.
        /// "Outstading" matches no branch in btnPrint_Click and so reaches its final else.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("AccountList");
                cmbPrintList.Items.Add("AccountList(OPening)");
                cmbPrintList.Items.Add("Envelope");
                cmbPrintList.Items.Add("Envelope New");
                cmbPrintList.Items.Add("PhoneBook");
                cmbPrintList.Items.Add("Details");
                cmbPrintList.Items.Add("Outstading");
                cmbPrintList.Items.Add("StickerPrint 1");
                cmbPrintList.Items.Add("StickerPrint 2");
                // Choosing the first item raises SelectedIndexChanged, which hides cmbEnvelopeType
                // and txtNo.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Applies the theme and the user's rights. Activated repeats both on every activation, and
        /// the grid data is loaded there, not here.
        /// </summary>
        private void frmCustomerListAMI_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The form asks before closing only when MasterListCancelFlag in the company INI file
        /// reads "T"; the default "F" closes at once. Activated makes this button the form's
        /// CancelButton, so Esc takes the same path.
        /// </summary>
        public void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                string CancelFlag = "F";
                CancelFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterListCancelFlag", "F");
                if (CancelFlag == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Customer List ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                        return;
                }
                this.Close();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_ComboCity()
        {
            try
            {
                cmbCity.Items.Clear();
                List<ABM6_Account.Customer> LstCustomers = new List<ABM6_Account.Customer>();
                int Type = 0;
                // The All entry carries id 0.
                cmbCity.Items.Add(new AmisysItem("-------   All   -------", Convert.ToInt32(Type)));


                if (LstCustomers.Count > 0)
                {

                    for (int i = 0; i < LstCustomers.Count; i++)
                    {
                        cmbCity.Items.Add(new AmisysItem(LstCustomers[i].AccDetails.City__AD_City.ToString(), LstCustomers[i].Id__AM_AccId));
                    }

                    cmbCity.Text = cmbCity.Items[0].ToString();

                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCity_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refetches with the current filter values.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Scans the ticked data rows and counts them, setting intID and intRow from each one. It
        /// stops at the second tick, because callers only need to know whether exactly one row is
        /// ticked. Example: with rows 2 and 5 ticked it returns a count of 2, with intID and intRow
        /// taken from row 5. With nothing ticked it returns 0 and leaves intID unchanged.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intRecs;
                intRecs = dataGridView1.Rows.Count;

                intSelRecs = 0;
                for (int i = 0; i < intRecs - 1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        intID = long.Parse(dataGridView1["AM_AccId", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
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


        /// <summary>
        /// Chooses one account, either the single ticked row or the current row, and opens
        /// frmCustomerNew for it in "Edit" mode.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                // A CurrentRowFlag of "T" makes the action use the single ticked row; any other
                // value uses the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // For zero or several ticks, every tick is cleared and focus goes to column 0
                    // of the current row. GvId and intRow may already hold the last ticked row,
                    // and in that case the next activation still refills.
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
                    if (dataGridView1.CurrentRow == null) return;
                    // If the current row is the last grid row, the totals row, the action ends
                    // without a message.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) return;

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["AM_AccId", intRow].Value.ToString());
                }
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId);

                // The edit form is shown modeless as an MDI child, so this method returns at once.
                // When the user comes back, Activated sees intRow at 0 or more, refills the grid
                // and returns the cursor to GvId's row.
                frmCustomerNew Newcust = new frmCustomerNew();

                Newcust.SaveFlag = "Edit";
                UpdateFlag = "E";
                UpdateId = GvId;
                Newcust.CustId = Convert.ToInt64(GvId);
                Newcust.MdiParent = this.MdiParent;
                Newcust.Show();

                // Fill_ControlsWithData1 is called after Show, with the same id that was given to
                // CustId.
                Newcust.Fill_ControlsWithData1(GvId);



            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, not once. The theme, rights, CancelButton and the shared
        /// context menu are therefore set again each time the form regains focus.
        /// </summary>
        private void frmCustomerListAMI_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
              

                // An intRow of 0 or more means an action on a row happened since the last
                // activation. -1, as on the very first activation, runs the full setup in the else
                // branch.
                if (intRow >= 0)
                {
                    // FillGV runs first because the refill may reorder rows. The cell is then set
                    // from the intRow that FillGV left, which is the row of GvId when GvId > 0
                    // and that row is still listed.
                    FillGV();
                    // FillGV may already have set intRow to -1, and then the cursor stays where
                    // FillGV put it.
                    if (intRow >= 0)
                    {
                        dataGridView1.CurrentCell = dataGridView1[0, intRow];
                    }
                    // After this reset, an activation with no new action goes through the full
                    // setup again.
                    intRow = -1;
                    GvId = 0;
                    UpdateFlag = "";
                }
                else
                {
                    // The combos and columns must come before FillGV, because FillGV reads
                    // cmbStatus and writes to named columns.
                    Fill_ComboPrint();
                    Fill_ComboEnvType();
                    AddColumns();
                    Fill_ComboCity();
                    // The status choices are fixed here. FillGV sends every item except
                    // "---All---" as the status text.
                    cmbStatus.Items.Clear();
                    cmbStatus.Items.Add("---All---");
                    cmbStatus.Items.Add("Continue");
                    cmbStatus.Items.Add("DisContinue");
                    cmbStatus.Items.Add("Shift To ABM-6.2");
                    cmbStatus.Text = cmbStatus.Items[0].ToString();
                    FillGV();
                }

                // From here on, cmbStatus changes refill the grid.
                FilterFlag = "T";
                this.WindowState = FormWindowState.Maximized;
                // CMenuStrip is shared through Program.oGlobal. Its items are therefore cleared
                // and rebuilt on each activation so they point at this form's handlers before the
                // menu is attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("Copy", Properties.Resources.Copy, this.CopyDataGridData_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, this.btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, this.btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                alstAgent.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The Copy menu item hands the grid to AmiGridView.CopyDataGridData.
        /// </summary>
        void CopyDataGridData_Click(object sender, EventArgs e)
        {
            AmiGridView.CopyDataGridData(ref dataGridView1);
        }
        /// <summary>
        /// Chooses the account the same way btnEdit_Click does. It refuses when
        /// ValidateUnusedAccoumt returns false, asks for confirmation, then deletes through one of
        /// two data-layer calls picked by SaveMessgeFlag.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {   

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                int i;
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) return;
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["AM_AccId", intRow].Value.ToString());
                }

                    bool flag = Program.ObjAccountDL.ValidateUnusedAccoumt(GvId);
                    if (flag == false)
                    {
                        LogMessage = "Sorry... This Record Can Not Be Deleted";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }

                    // SaveMessgeFlag "T" maps to "Y", which deletes through Delete_Torvavo. A missing
                    // key reads as "N", which deletes through Delete_Ami.
                    string Savemsg = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                    if (Savemsg == "T")
                    {
                        Savemsg = "Y";
                    }
                    DialogResult dr = MessageBox.Show("Are You sure want to delete This Record",
                                                        "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.Yes:
                            Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                            // "New" also goes to Delete_Ami. Any other flag value, such as "F",
                            // shows "Record Not Deleted." and breaks before the refill.
                            if (Savemsg == "N" || Savemsg == "New")
                            {
                                Program.ObjAccountDL.Delete_Ami(GvId, "A");

                            }
                            else if (Savemsg == "Y")
                            {
                                Program.ObjAccountDL.Delete_Torvavo(GvId, "A");

                            }
                            else
                            {
                                MessageBox.Show("Record Not Deleted.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
                            // With GvId at 0, FillGV keeps the cursor at the deleted row's index.
                            GvId = 0;
                            FillGV();
                            break;
                        case DialogResult.No:
                            break;
                    }
                    // This is also reached when the user answers No.
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");

                   
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        public void DELETE_Function()
        {
            try
            {
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the print list choice to its method. It records the current row in intRow first,
        /// so the grid is refilled on the next activation.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string PrintType = cmbPrintList.Text.ToString();
                if (PrintType == "AccountList")
                {
                    btnprintnew_Click(sender, e);
                }
                else if (PrintType == "AccountList(OPening)")
                {
                    Print_AccountListNew();
                }
                else if (PrintType == "Envelope")
                {
                    btnEnvelope_Click(sender, e);
                }
                else if (PrintType == "Envelope New")
                {
                    Print_MultipleEnvelope();
                }
                else if (PrintType == "PhoneBook")
                {
                    btnPhoneBook_Click(sender, e);
                }
                else if (PrintType == "Details")
                {
                    Print_AccountListNew();
                }
                else if (PrintType == "StickerPrint 1" || PrintType == "StickerPrint 2")
                {
                    // txtNo starts at "1" and is reset to "1" whenever a sticker item is picked,
                    // so the single-copy Print_Stiker runs only after the box has been cleared.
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
                    // Reached by "Outstading" and by any text not matched above.
                    OutStandingPayment();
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
        /// Serves both "AccountList(OPening)" and "Details", picking the report by the print list
        /// text. It passes HeaderVisible "Y", the ticked ids as StrIds, and Program.CurrentYear.
        /// </summary>
        public void Print_AccountListNew()
        {
            try
            {
                int intRecs = dataGridView1.Rows.Count;

                string IdList = "";
                int intSel = 0;

                for (int i = 0; i < intRecs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        intId = long.Parse(dataGridView1["AM_AccId", i].Value.ToString());

                        IdList = IdList + intId.ToString() + ",";
                        intSel = intSel + 1;
                    }
                }
                if (intSel == 0)
                {
                    MessageBox.Show("Please select record for  Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                IdList = IdList.Substring(0, IdList.Length - 1);
                ABM_6.Reports.Master.rptViewer ShowReport;
                ShowReport = new ABM_6.Reports.Master.rptViewer();

                if (cmbPrintList.Text == "Details")
                {
                    ShowReport.ReportName = "rptAccDetails.rpt";
                }
                else
                {
                    ShowReport.ReportName = "rptAccountListwithOp.rpt";
                }



                ShowReport.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> MyParam = new List<AmisysItem>();
                MyParam.Add(new AmisysItem("HeaderVisible", 0, "Y",0));
                MyParam.Add(new AmisysItem("StrIds", 0, IdList, 0));
                MyParam.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                ShowReport.ParameterList = MyParam;
                ShowReport.Show();

                chkSelectAll.Checked = false;
                // This reset also writes to the last grid row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// KeyPreview is on, so the form sees keys typed into any control first. Enter in any
        /// control refetches the grid, and Esc sets CancelButton again.
        /// </summary>
        private void frmCustomerListAMI_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Char 27 is Esc.
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    FillGV();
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
        /// Chooses the account the same way btnEdit_Click does, but opens frmCustomerNew in "View"
        /// mode and leaves UpdateFlag untouched.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("No Record Found", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int i;
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) return;
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["AM_AccId", intRow].Value.ToString());
                }
                frmCustomerNew Newcust = new frmCustomerNew();
                Newcust.SaveFlag = "View";
                UpdateId = GvId;
                Newcust.CustId = GvId;
                Newcust.MdiParent = this.MdiParent;
                Newcust.Show();
                Newcust.Fill_ControlsWithData1(GvId);
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnEnvelope_Click(object sender, EventArgs e)
        {
            try
            {
                // For this flag, Read_CustomerData_ToPrint rejects more than one tick.
                Read_CustomerData_ToPrint("Envelope");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// With EnvTypeOption "T", it reads EnvTypeCount entries, EnvType0, EnvType1 and so on,
        /// from the AccountList section. Each entry has a caption before the first comma and a
        /// report name after it, with the last two characters dropped. Otherwise a single
        /// "Envelope" item is added whose Text2 is also "Envelope".
        /// </summary>
        public void Fill_ComboEnvType()
        {
            try
            {
                cmbEnvelopeType.Items.Clear();
                string EKey = "";
                string EnvType = "";
                int EnvTypeCount ;
                string str1;
                string str2;
                string Option = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList", "EnvTypeOption", "F");
                if (Option == "T")
                {
                    EnvTypeCount = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList", "EnvTypeCount", "5").ToString());


                    for (int i = 0; i < EnvTypeCount; i++)
                    {
                        EKey = "EnvType" + i.ToString();
                        EnvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList",EKey , "");
                        // An entry without a comma, including a missing key that reads as "",
                        // makes IndexOf return -1 and Substring throw. The catch reports it, items
                        // added before it stay, and no first item is selected.
                        str1 = EnvType.Substring(0, EnvType.IndexOf(","));
                        // Example: "Big,EnvBigXY" has length 12 with the comma at 3, so str1 is
                        // "Big" and str2 starts at 4 with length 12 - 3 - 3 = 6, giving "EnvBig".
                        str2 = EnvType.Substring(EnvType.IndexOf(",") + 1, EnvType.Length - str1.Length - 3);

                        // Items get ids from 1 up to the count. Read_CustomerData_ToPrint later
                        // uses Text2 plus ".rpt" as the report file.
                        cmbEnvelopeType.Items.Add(new AmisysItem(str1, (i + 1), str2,0));
                    
                    }

                }
                else
                {
                    cmbEnvelopeType.Items.Add(new AmisysItem("Envelope", 1, "Envelope", 0));
                }
                
                cmbEnvelopeType.Text = cmbEnvelopeType.Items[0].ToString();
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Unlike the other print paths, it passes no id list to the viewer. Flag selects the
        /// report file; the ticks are collected, and one-record and zero checks applied, before any
        /// report work starts.
        /// </summary>
        public void Read_CustomerData_ToPrint(string Flag)
        {
            try
            {
                int intRecs = dataGridView1.Rows.Count;

                string IdList = "";
                int intSel = 0;

                for (int i = 0; i < intRecs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        intId = long.Parse(dataGridView1["AM_AccId", i].Value.ToString());

                        IdList = IdList + intId.ToString() + ",";
                        intSel = intSel + 1;
                    }
                }
                if (Flag == "Envelope")
                {
                    if (intSel > 1)
                    {
                        MessageBox.Show("Please select a single record for Envelope Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                if (intSel == 0)
                {
                    MessageBox.Show("Please select record for  Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                IdList = IdList.Substring(0, IdList.Length - 1);

                // Delete_RptAccount runs for Program.oGlobal.MacId before
                // Insert_Data_In_rpt_accountList gets the id list. The viewer then receives only
                // that same MacId in item[0].
                ABM6_Account.Defination.RptAccount RptAcc = new ABM6_Account.Defination.RptAccount(Program.MyCmp2);
                RptAcc.Delete_RptAccount(0, Program.oGlobal.MacId, Program.MyCmp2);
                Program.ObjAccountDL.Insert_Data_In_rpt_accountList(IdList, 'Y');
                // A Flag that matches none of these keeps ReportName from the previous call, since
                // ReportName is a field. From btnPrint_Click, only "AccountList" arrives here,
                // through btnprintnew_Click.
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
                    // This throws if cmbEnvelopeType has no selected item, and the catch below
                    // reports it.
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

                ABM_6.Reports.Master.rptViewerCustomer RV = new ABM_6.Reports.Master.rptViewerCustomer();
  
                RV.ReportName = ReportName.ToString();
                RV.ReportPath = Program.oGlobal.RptPath;
                RV.ParameterFieldCount = 3;
                int MacId = Program.oGlobal.MacId;
                RV.item[0] = Program.oGlobal.MacId.ToString();
                  
                RV.Show();

                intRecs = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRecs; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Passes the print list text as the flag, so the report depends on cmbPrintList, not on
        /// which button was pressed.
        /// </summary>
        private void btnprintnew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_CustomerData_ToPrint(cmbPrintList.Text.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets column 0 to 1 or 0 on every row except the last, following the box's new state.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {     
                if(chkSelectAll.Checked)
                {

                    int intRecs;
                    intRecs = dataGridView1.Rows.Count - 1;
                    for (int i = 0; i < intRecs; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                    
                }
                else if (!chkSelectAll.Checked)
                {
                    int intRecs;
                    intRecs = dataGridView1.Rows.Count - 1;
                    for (int i = 0; i < intRecs; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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

        private void btnPhoneBook_Click(object sender, EventArgs e)
        {
            try
            {
                Read_CustomerData_ToPrint("PhoneBook");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs whenever ShowList is raised. It positions the list relative to gbWork and reloads
        /// its items from the accounts in group Program.oGlobal.GrpAgent, so the list reflects the
        /// current agents each time.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {

                alstAgent.X_Axis = gbWork.Location.X + 340;
                alstAgent.Y_Axis = gbWork.Location.Y -20;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // Choosing an agent refetches with its SelId.
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// cmbEnvelopeType and txtNo occupy the same spot in the footer, so at most one is visible:
        /// the type list for "Envelope", the copy count for the two sticker items.
        /// </summary>
        private void cmbPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "Envelope")
                {
                    cmbEnvelopeType.Visible = true;
                }
                else
                {
                    cmbEnvelopeType.Visible = false;
                }
                if (cmbPrintList.Text == "StickerPrint 1" || cmbPrintList.Text == "StickerPrint 2")
                {
                    txtNo.Visible = true;
                    // Picking a sticker item resets the copy count to 1.
                    txtNo.Text = "1";

                }
                else
                {
                    txtNo.Visible = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Leaving the box empty puts the hint text back and binds an unfiltered DataView over dt,
        /// so every fetched row shows again. Setting the hint raises TextChanged, whose check skips
        /// the search.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";

                    //  fill list
                    System.Data.DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The hint text is excluded so that putting it back does not run a search for it.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Reads the id, name, opening and sign from the current row, each only when it is non-null
        /// and non-empty, and opens frmCustomerPendingBills modally only for an id above 0.
        /// Example: on the totals row the id is empty, CustomerId stays 0 and nothing opens. An
        /// opening of 1500 with sign X is passed as "1500  X".
        /// </summary>
        private void btnPendingBills_Click(object sender, EventArgs e)
        {
            try
            {
                long CustomerId = 0;
                string CustName = "";
                double Opening = 0;
                string OpeningSign = "";

                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("No Record Found");
                    return;
                }
                DataGridViewRow dr = new DataGridViewRow();

                dr = dataGridView1.CurrentRow;
                // Setting intRow makes the next activation refill the grid.
                intRow = dr.Index;
                if (dataGridView1["AM_AccId", intRow].Value != null && dataGridView1["AM_AccId", intRow].Value.ToString() != "")
                {
                    CustomerId = Convert.ToInt64(dataGridView1["AM_AccId", intRow].Value.ToString());
                }
                if (dataGridView1["AM_AccName", intRow].Value != null && dataGridView1["AM_AccName", intRow].Value.ToString() != "")
                {
                    CustName = dataGridView1["AM_AccName", intRow].Value.ToString();
                }
                if (dataGridView1["AB_Opening", intRow].Value != null && dataGridView1["AB_Opening", intRow].Value.ToString() != "")
                {
                    Opening = Convert.ToDouble(dataGridView1["AB_Opening", intRow].Value.ToString());
                }
                if (dataGridView1["AB_OpeningSign", intRow].Value != null && dataGridView1["AB_OpeningSign", intRow].Value.ToString() != "")
                {
                    OpeningSign = dataGridView1["AB_OpeningSign", intRow].Value.ToString();
                }
    
                if (CustomerId > 0)
                {
                    frmCustomerPendingBills F = new frmCustomerPendingBills();

                    F.CustomerId = CustomerId;
                    // The flag "I" and type "RCPT" are fixed for this button.
                    F.Flag = "I";
                    F.Type = "RCPT";
                    F.CustName = CustName;
                    F.Opening = Opening.ToString() + "  " + OpeningSign;
                    F.ShowDialog();

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkShowMainParty_Click(object sender, EventArgs e)
        {
            // Refetches with CustomerType "Y" or "", following the box.
            FillGV();

        }

        private void frmCustomerListAMI_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A closed form cannot be shown again, so Program.frmZCustomerList gets a fresh one.
            // The new form starts with intRow at -1 and does the full setup on its first
            // activation.
            Program.frmZCustomerList = new frmCustomerListAMI();
        }

        /// <summary>
        /// Passes the ticked ids as CustId along with the current agent SelId and the City text, so
        /// the report also receives those filter values. Unlike the other print paths, it leaves
        /// the ticks set.
        /// </summary>
        public void OutStandingPayment()
        {

            try
            {
                int intRecs = dataGridView1.Rows.Count;
                string IdList = "";
                int intSel = 0;
                for (int i = 0; i < intRecs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long intId = 0;
                        intId = long.Parse(dataGridView1["AM_AccId", i].Value.ToString());
                        IdList = IdList + intId.ToString() + ",";
                        intSel = intSel + 1;
                    }
                }
                string CustId = "0";
                if (intSel == 0)
                {
                    MessageBox.Show("Please select record for  Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                CustId = IdList.Substring(0, IdList.Length - 1);
                string HeaderVisible = "Y";
                // This local hides the ReportName field, which keeps its value.
                string ReportName = "";

                ReportName = "OutStandingPaymentCust1.rpt";
                ABM_6.Reports.Master.rptViewer ShowReport;
               
                ShowReport = new ABM_6.Reports.Master.rptViewer();

                List<AmisysItem> MyParam = new List<AmisysItem>();
                ShowReport.ReportName = ReportName;

                ShowReport.ReportPath = Program.oGlobal.RptPath;

                MyParam.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible,0));
                MyParam.Add(new AmisysItem("CustId", 0, CustId.ToString(),0));
                MyParam.Add(new AmisysItem("AgentId", 0, alstAgent.SelId.ToString(), 0));
                MyParam.Add(new AmisysItem("City", 0, txtCity.Text.ToString(), 0));


                ShowReport.ParameterList = MyParam;
                ShowReport.Show();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

            }
        }

        /// <summary>
        /// Makes the grid editable only while a cell in column 0 of a data row is entered, so only
        /// the tick column can change and the last row never can. Example: entering column 3 of row
        /// 2, or column 0 of the last row, sets ReadOnly back to true.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int RowNo = e.RowIndex;
            if (e.ColumnIndex == 0 && RowNo != dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// Any key that raises KeyDown opens the frmList picker modally with the keyword list from
        /// FillList(3). A letter key A to Z (key values 65 to 90) is passed as the starting text.
        /// The chosen text goes into txtArea, where a changed text raises TextChanged and so
        /// FillGV, and a Tab then moves focus on.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objfrmItemList = new ABM_6.MDI.frmList();
                objfrmItemList.strKeyCode = "Area";
                objfrmItemList.intKeyNo = 3;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmItemList.InputText = e.KeyCode.ToString();
                }
  
                List<ABM6_Item.Keyword> MyList = new List<ABM6_Item.Keyword>();
                // The same 3 is given to intKeyNo above.
                MyList = Program.ObjKeywordDL.FillList(3);

                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int i = 0; i < MyList.Count; i++)
                {
                    MyItems.Add(new AmisysItem(MyList[i].KeyValue__Z_KeyValue, MyList[i].GrpNo__Z_GrpNo));
                  
                }

                objfrmItemList.Myitems = MyItems;           


                objfrmItemList.X_Axis = gbWork.Location.X+630;
                objfrmItemList.Y_Axis = gbWork.Location.Y-30;
                objfrmItemList.W_Width = 300;
                objfrmItemList.H_Height = 350;
        
                objfrmItemList.ShowDialog();       
                
                AmisysItem SelItem = objfrmItemList.SelItem;
                txtArea.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same picker flow as txtArea_KeyDown, with key 60 and strKeyCode "Product",
        /// and fills txtEccNo.
        /// </summary>
        private void txtEccNo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objfrmItemList = new ABM_6.MDI.frmList();
                objfrmItemList.strKeyCode = "Product";
                objfrmItemList.intKeyNo = 60;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmItemList.InputText = e.KeyCode.ToString();
                }
              
                List<ABM6_Item.Keyword> MyList = new List<ABM6_Item.Keyword>();
                MyList = Program.ObjKeywordDL.FillList(60);
          

                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int i = 0; i < MyList.Count; i++)
                {
                    MyItems.Add(new AmisysItem(MyList[i].KeyValue__Z_KeyValue, MyList[i].GrpNo__Z_GrpNo));
                    
                }

                objfrmItemList.Myitems = MyItems;
       

                objfrmItemList.X_Axis = gbWork.Location.X + 310;
                objfrmItemList.Y_Axis = gbWork.Location.Y - 30;
                objfrmItemList.W_Width = 300;
                objfrmItemList.H_Height = 350;
               
                objfrmItemList.ShowDialog();

                AmisysItem SelItem = objfrmItemList.SelItem;
                txtEccNo.Text = SelItem.Text;
                SendKeys.Send("{TAB}");


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guarded by FilterFlag, unlike the text box handlers below, which refetch on every
            // change.
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void txtArea_TextChanged(object sender, EventArgs e)
        {
            FillGV();
        }

        private void txtEccNo_TextChanged(object sender, EventArgs e)
        {
            FillGV();
        }

        /// <summary>
        /// Follows the same picker flow with key 2 for txtCity. Here the picker sits level with
        /// gbWork instead of 30 pixels above it.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objfrmItemList = new ABM_6.MDI.frmList();
                objfrmItemList.strKeyCode = "City";
                objfrmItemList.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmItemList.InputText = e.KeyCode.ToString();
                }
               
                List<ABM6_Item.Keyword> MyList = new List<ABM6_Item.Keyword>();
                MyList = Program.ObjKeywordDL.FillList(2);
          

                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int i = 0; i < MyList.Count; i++)
                {
                    MyItems.Add(new AmisysItem(MyList[i].KeyValue__Z_KeyValue, MyList[i].GrpNo__Z_GrpNo));
                    
                }

                objfrmItemList.Myitems = MyItems;
               

                objfrmItemList.X_Axis = gbWork.Location.X + 310;
                objfrmItemList.Y_Axis = gbWork.Location.Y;
                objfrmItemList.W_Width = 300;
                objfrmItemList.H_Height = 350;
                
                objfrmItemList.ShowDialog();

                AmisysItem SelItem = objfrmItemList.SelItem;
                txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            FillGV();
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

              
        /// <summary>
        /// Prints rptEnvelope for every ticked account, passing their ids as StrIds, with none of
        /// the one-record limit that the "Envelope" item has. There is no try block, so errors
        /// reach the catch in btnPrint_Click.
        /// </summary>
        public void Print_MultipleEnvelope()
        {
            int intRecs;
            String IdList;
            int intSel;
            intRecs = dataGridView1.Rows.Count - 1;
            IdList = "";
            intSel = 0;


            for (int i = 0; i < intRecs; i++)
            {
                long intID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intID = long.Parse(dataGridView1["AM_AccID", i].Value.ToString());
                    IdList = IdList + intID.ToString() + ",";
                    intSel = intSel + 1;
                }
            }
            if (intSel == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            IdList = IdList.Substring(0, IdList.Length - 1);
            ABM_6.Reports.Master.rptViewer ShowReport;
            ShowReport = new ABM_6.Reports.Master.rptViewer();
            ShowReport.ReportName = "rptEnvelope.rpt";
            ShowReport.ReportPath = Program.oGlobal.RptPath;

            List<AmisysItem> MyParam = new List<AmisysItem>();
            MyParam.Add(new AmisysItem("StrIds", 0, IdList, 0));
            ShowReport.ParameterList = MyParam;
            ShowReport.Show();
            chkSelectAll.Checked = false;
            for (int i = 0; i < intRecs; i++)
            {
                dataGridView1[0, i].Value = 0;
            }

        }


        /// <summary>
        /// Prints the ticked accounts txtNo times. The report gets StrIds plus a Query text holding
        /// txtNo - 1 extra " union All select" clauses over the same ids. Example: txtNo "3" with
        /// ids 12 and 40 gives two clauses, each ending in "in (12,40)"; txtNo "1" or "0" gives an
        /// empty Query.
        /// </summary>
        public void Print_Stiker_MultipleTime()
        {
            Int64 intNo;
            // txtNo_KeyPress admits only digits and backspace, and btnPrint_Click calls this only
            // for non-empty text. A value Int64.Parse cannot take throws to the catch in
            // btnPrint_Click.
            intNo = Int64.Parse(txtNo.Text.ToString());
            string IdList;
            string StrQry;

            IdList = "";
            StrQry = "";
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                long intID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    intID = long.Parse(dataGridView1["AM_AccID", i].Value.ToString());
                    IdList = IdList + intID.ToString() + ",";

                }
            }
            // An empty list means nothing was ticked.
            if (IdList.Length == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            IdList = IdList.Substring(0, IdList.Length - 1);
            for (int i = 0; i < intNo-1; i++)
            {
                StrQry = StrQry + " union All select * from  account_detail AD ,account_master AM where AM.AM_AccId=AD.AD_AccId and AM.AM_AccId in (" + IdList + ") ";

            }
            ABM_6.Reports.Master.rptViewer ShowReport;
            ShowReport = new ABM_6.Reports.Master.rptViewer();
            if (cmbPrintList.Text == "StickerPrint 1")
            {
                ShowReport.ReportName = "rptAccountDetailStiker.rpt";
            }
            else
            {
                ShowReport.ReportName = "rptAccountDetailStiker2.rpt";
            }
            ShowReport.ReportPath = Program.oGlobal.RptPath;
            List<AmisysItem> MyParam = new List<AmisysItem>();
            MyParam.Add(new AmisysItem("StrIds", 0, IdList, 0));
            MyParam.Add(new AmisysItem("Query", 0, StrQry, 0));
            ShowReport.ParameterList = MyParam;
            ShowReport.Show();
            chkSelectAll.Checked = false;
            for (int i = 0; i < dataGridView1.Rows.Count-1; i++)
            {
                dataGridView1[0, i].Value = 0;
            }
            // The copy count goes back to 1 after each print.
            txtNo.Text = "1";
        }

        private void txtNo_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Marks every typed character other than 0 to 9 and backspace (8) as handled, so it
            // never reaches the box.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))   //backspace
            {
                e.Handled = true;
        
            }
            else
            {
                e.Handled = false;
              
            }
        }

        private void gbWork1_Enter(object sender, EventArgs e)
        {

        }
    }
}

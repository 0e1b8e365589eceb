/*
 * Shows account groups in a grid, filtered by a group-type combo box, and lets the user view,
 * edit, delete and print them. Each activation of the form rebuilds the grid columns, refills the
 * combo and reloads the grid through FillGV. The fields intRow and GvId carry the chosen row and
 * account id between the action handlers, FillGV and the next activation. A record is chosen
 * either by ticking the check box in column 0 or by the current row, depending on
 * Program.oGlobal.CurrentRowFlag. The grid always keeps a trailing new row, which every loop and
 * selection check skips as not holding data.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;           //bcoz of Using AmiTheme
using ClassLibrary1;    //bcoz of Using INIAccess
using ABM_6.Reports.Master;
using ABM6_Account.Defination;


#endregion

namespace ABM_6.Forms.Account
{
    #region Using Directives

    #endregion

    public partial class frmGroupList : Form
    {
        #region Variables

        /// <summary>
        /// Holds the text last built for an error or status message, so each handler can log the
        /// same string it shows.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Index of the grid row to reselect after a reload; -1 means none. Edit, view, delete and
        /// Get_Selected_Invoices set it, and FillGV and frmGroupList_Activated read it and reset
        /// it.
        /// </summary>
        public int intRow = -1;
        public int GrpId;
        /// <summary>
        /// AM_AccId of the record chosen for view, edit or delete; FillGV looks this id up to put
        /// the cursor back on the same record after a reload.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Set to "E" together with UpdateId when an edit form is opened from this list.
        /// </summary>
        public string UpdateFlag;
        public long UpdateId;
        public string AccType;
        public string DataField;  //only for TextBox Searching 
        public string DataField1; //only for TextBox Searching 
        /// <summary>
        /// Passed with DataField1 to ReadAllgrp_DataTable when the grid is loaded.
        /// </summary>
        public string DataValue;

        /// <summary>
        /// Table currently bound to the grid; FillGV replaces it on each load, and the search box
        /// and the dataset button read it.
        /// </summary>
        private DataTable dt;

        #endregion


        #region Constructors

        public frmGroupList()
        {
            InitializeComponent();
        }

        #endregion

        #region User Defind Function

        // Add Columns in Datagridview
        public void AddColumns()
        {
            try
            {
                // Columns are cleared first because this runs on every activation, and the column
                // set is built again each time.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The column layout comes from the call with the key "GroupList"; the grid is
                // passed by ref so the call can set its columns directly.
                AmiGridView.SetGridViewList("GroupList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Keeping the add-row means the last grid row is always the empty new row, which
                // is why loops run to Count - 1 and the action handlers return when the current
                // row is the last one.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); //Write this line in every Method which has try{}catch{}
            }
        }

        /// <summary>
        /// Uses column indexes 0, 5, 6 and 7, so it needs at least eight columns; with fewer, the
        /// exception is caught, shown and logged.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[5].Width = 150;
                dataGridView1.Columns[6].Width = 150;
                dataGridView1.Columns[7].Width = 140;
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
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); //Write this line in every Method which has try{}catch{}
            }
        }

        public void FillGV(long GrpId)
        {
            try
            {
                // A fresh table on each call, so if no combo item is selected the grid is bound to
                // an empty table.
                dt = new DataTable();
                // "-" stays the group type when the "All" entry (value 0) is selected.
                String gType = "-";
                if (cmbGroup.SelectedItem != null)
                {
                    AmisysItem item = (AmisysItem)cmbGroup.SelectedItem;
                    long code = item.Value;
                    if (code > 0)
                    {
                        // The group type is the first letter of the selected item's text, for
                        // example "ASSETS" gives "A".
                        gType = item.Text.Substring(0, 1);
                    }

                    // The table is filled only while the combo has a selection; the type, search
                    // value and field decide which rows come back.
                    Program.ObjAccountDL.ReadAllgrp_DataTable(ref dt, "G", gType, DataValue, DataField1);
                }

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // The last row is the add-row, and it is given the program-wide last-row colors so
                // it stands apart from data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Restores the cursor after a reload: by id when GvId is set, otherwise by the
                // saved row index.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] rows;
                        // For GvId 15 the filter is "AM_AccId = 15"; the row's position in dt is
                        // then used as the grid row index.
                        rows = dt.Select("AM_AccId = " + GvId);
                        intRow = dt.Rows.IndexOf(rows[0]);
                        dataGridView1.CurrentCell = dataGridView1.Rows[intRow].Cells["AM_AccName"];
                    }
                    else
                    {
                        // With no id, the saved index is used once and then cleared to -1.
                        dataGridView1.CurrentCell = dataGridView1.Rows[intRow].Cells["AM_AccName"];
                        intRow = -1;
                    }

                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, a failure here is only logged and not shown to the
                // user.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); //Write this line in every Method which has try{}catch{}
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                // The combo is rebuilt from scratch on each activation.
                cmbGroup.Items.Clear();

                List<ABM6_Account.AccountGroup> lstAccountGrp = new List<ABM6_Account.AccountGroup>();
                lstAccountGrp = Program.ObjAccountDL.ReadAllgrp("", 0);
                int a = 0;
                // The first entry "All" carries value 0, which FillGV treats as no type filter.
                cmbGroup.Items.Add(new AmisysItem("-------   All   -------", System.Convert.ToInt32(a)));

                if (lstAccountGrp.Count > 0)
                {
                    for (int i = 0; i < lstAccountGrp.Count; i++)
                    {
                        // Each group adds one entry, showing its name and carrying its AM_AccId.
                        cmbGroup.Items.Add(new AmisysItem(lstAccountGrp[i].Name__AM_AccName.ToString(), lstAccountGrp[i].Id__AM_AccId));
                    }
                    // In a DropDownList combo, setting Text selects the item with that text. This
                    // moves the index from -1 to 0 and raises SelectedIndexChanged, which loads
                    // the grid. It runs only when at least one group was read.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        #region Cotrols Event

        private void frmGroupList_Load(object sender, EventArgs e)
        {
            try
            {
                // The theme and user rights are applied here and again on each activation.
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

        /// <summary>
        /// Resolves one AM_AccId into GvId, then opens frmGroupNew in edit mode. In check-box mode
        /// exactly one ticked row is required; otherwise the current row is used.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int intGetTrueRecords = 0;
                //Get ALL Groups
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intGetTrueRecords, ref GvId);

                    // Zero ticked rows, or two and more, are refused. Get_Selected_Invoices stops
                    // counting at two, so any count other than one lands here.
                    if (intGetTrueRecords == 0 || intGetTrueRecords > 1)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // All ticks are cleared so the user starts the selection again.
                            dataGridView1[0, i].Value = 0; //When Get Record Is More Than 1 So Record Are Uncheked
                        }

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) //If Datagridview Empty
                    {
                        return;
                    }
                    // The current row must not be the trailing add-row, whose id cell holds no
                    // record.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // The id is read as text from the AM_AccId cell and parsed to long, so a
                        // non-numeric cell throws and is caught below.
                        GvId = long.Parse(dataGridView1["AM_AccId", intRow].Value.ToString());
                    }
                    else //If Last Row
                    {
                        return;
                    }
                }
                //Edit From Here
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId);
                // The entry form opens in the same MDI parent as this list. Its data is filled
                // after Show, once AccId and SaveFlag are set.
                frmGroupNew frmGrpEntry = new frmGroupNew();
                frmGrpEntry.SaveFlag = "Edit";
                UpdateFlag = "E";
                UpdateId = GvId;
                frmGrpEntry.AccId = GvId;
                frmGrpEntry.MdiParent = this.MdiParent;
                frmGrpEntry.Show();
                frmGrpEntry.Fill_ControlsWithData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resolves the record the same way as btnEdit_Click, then deletes it only if it has no
        /// dependents and the user confirms.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intGetTrueRecords = 0;
                //Get ALL Groups
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intGetTrueRecords, ref GvId);

                    if (intGetTrueRecords == 0 || intGetTrueRecords > 1)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0; //When Get Record Is More Than 1 So Record Are Uncheked
                        }

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) //If Datagridview Empty
                    {
                        return;
                    }

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["AM_AccId", intRow].Value.ToString());
                    }
                    else //If Last Row
                    {
                        return;
                    }
                }
                // A true result means other records depend on this group, so the delete is
                // refused.
                bool ChkDependency = Program.ObjAccountDL.Validate_ChkUnderGrpDelete(GvId);

                if (ChkDependency == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                else
                {
                    // With Yes/No buttons, only Yes leads to the delete, and No is logged.
                    DialogResult res1 = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (res1)
                    {
                        case DialogResult.Yes:
                            DELETE_Function();
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                            break;
                    }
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

        /// <summary>
        /// The company INI key SaveMessgeFlag (default "N") chooses the delete call. "N" or "New"
        /// use Delete, "T" or "Y" use Delete_Torvavo, and any other value deletes nothing.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                String SavemsgFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");

                // "T" is treated the same as "Y".
                if (SavemsgFlag == "T")
                    SavemsgFlag = "Y";

                if (SavemsgFlag == "N" || SavemsgFlag == "New")
                    Program.ObjAccountDL.Delete(GvId, "G");
                else if (SavemsgFlag == "Y")
                    Program.ObjAccountDL.Delete_Torvavo(GvId, "G");
                else
                {
                    LogMessage = "Record Not Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // GvId is cleared so FillGV does not search for the deleted id; if intRow is still
                // set, FillGV selects that index once instead.
                GvId = 0;

                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid whenever the group filter changes, including the change made by
        /// Fill_ComboItemGrp.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                AmisysItem item = (AmisysItem)cmbGroup.SelectedItem;

                // The item value is turned into text and parsed as int, so a value beyond the int
                // range would throw and be caught.
                GrpId = int.Parse(item.Value.ToString());
                FillGV(GrpId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The INI key MasterListCancelFlag (default "F") decides whether closing needs
                // confirmation; only "T" asks.
                string masterCancelFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterListCancelFlag", "F");

                if (masterCancelFlag == "T")
                {
                    DialogResult res1 = MessageBox.Show("Do You want to Close the Group List ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res1 == DialogResult.No)
                        return;
                }

                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, including the return from a view or edit form, so the list
        /// shows changes made there. Fill_ComboItemGrp already loads the grid through
        /// SelectedIndexChanged, and FillGV then runs again with GrpId.
        /// </summary>
        private void frmGroupList_Activated(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
                AddColumns();
                Fill_ComboItemGrp();
                FillGV(GrpId);
                cmbGroup.Focus();

                // After a return from an edit or view form, the saved row has been restored by
                // FillGV. The index is cleared, and the method returns before the context menu is
                // rebuilt and before the end log line.
                if (intRow >= 0)
                {
                    intRow = -1;
                    return;
                }

                // Builds Right Click ContextMenuStrip
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&View", global::ABM_6.Properties.Resources.View, new EventHandler(btnView_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, new EventHandler(btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Opens the group report for the selected type. item[0] is "T" for all groups, otherwise
        /// "F", and item[1] carries the type letter.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            try
            {
                rptViewerCustomer frmrptViewerCustomer = new rptViewerCustomer();

                // This compares with the exact text of the "All" entry added in Fill_ComboItemGrp,
                // so the two strings must stay the same.
                if (cmbGroup.Text == "-------   All   -------")
                {
                    frmrptViewerCustomer.item[0] = "T";
                    frmrptViewerCustomer.item[1] = "F";
                }
                else
                {
                    frmrptViewerCustomer.item[0] = "F";



                    if (cmbGroup.Text == "ASSETS")
                    {
                        frmrptViewerCustomer.item[1] = "A";
                    }
                    else if (cmbGroup.Text == "LIABILITIES")
                    {
                        frmrptViewerCustomer.item[1] = "L";
                    }
                    else if (cmbGroup.Text == "EXPENSES")
                    {
                        frmrptViewerCustomer.item[1] = "E";
                    }
                    else
                    {
                        // Any group text other than ASSETS, LIABILITIES or EXPENSES maps to "I".
                        frmrptViewerCustomer.item[1] = "I";
                    }
                }
                frmrptViewerCustomer.ReportName = "rptAccountGroup.rpt";
                frmrptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGroupList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key code 27 is Escape, which is tied to btnCancel through CancelButton.
                if (e.KeyChar == 27)
                {
                    this.CancelButton = btnCancel;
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
                // Reloads with the current combo, search value and field.
                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //view
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {

                int intGetTrueRecords = 0;
                //Get ALL Groups
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intGetTrueRecords, ref GvId);

                    if (intGetTrueRecords == 0 || intGetTrueRecords > 1)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0; //When Get Record Is More Than 1 So Record Are Uncheked
                        }

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) //If Datagridview Empty
                    {
                        return;
                    }

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["AM_AccId", intRow].Value.ToString());
                    }
                    else //If Last Row
                    {
                        return;
                    }
                }
                // View From Here
                frmGroupNew frmGrpEntry = new frmGroupNew();
                frmGrpEntry.SaveFlag = "View";
                UpdateId = GvId;
                frmGrpEntry.AccId = GvId;
                frmGrpEntry.MdiParent = this.MdiParent;
                frmGrpEntry.Show();
                frmGrpEntry.Fill_ControlsWithData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the account list for all data rows in the grid, not only ticked ones. The ids are
        /// written to the report table for this machine, and then the report viewer opens.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow grdRw = new DataGridViewRow();
                grdRw = dataGridView1.CurrentRow;
                intRow = grdRw.Index;

                // A null id on the current row (such as the trailing add-row) stops the print.
                if (dataGridView1["AM_AccId", intRow].Value == null)
                {
                    return;
                }

                RptAccount ObjrptAccP = new RptAccount(Program.MyCmp2);
                // Rows from an earlier print for this machine's MacId are removed before new ones
                // are inserted.
                ObjrptAccP.Delete_RptAccount(0, Program.oGlobal.MacId, Program.MyCmp2);

                int NoOfRows = dataGridView1.Rows.Count;
                string accId = "";
                int SelAc = 0;

                // Stops before the add-row. With ids 3, 7 and 9 the list becomes "3,7,9," and then
                // "3,7,9" after the trailing comma is cut.
                for (int i = 0; i < NoOfRows - 1; i++)
                {
                    long finalaccid = 0;
                    finalaccid = long.Parse(dataGridView1["AM_AccId", i].Value.ToString());

                    accId = accId + finalaccid.ToString() + ",";
                    SelAc = SelAc + 1;
                }

                // SelAc counts the ids collected; with no data rows nothing is inserted and no
                // report opens.
                if (SelAc > 0)
                {
                    accId = accId.Substring(0, accId.Length - 1);

                    Program.ObjAccountDL.Insert_Data_In_rpt_accountList(accId, 'Y');
                    String rptname;
                    rptname = "GrpAccList.rpt";

                    rptViewerCustomer rptviewerrptViewerCustomer = new rptViewerCustomer();
                    rptviewerrptViewerCustomer.ReportName = rptname.ToString();
                    rptviewerrptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    rptviewerrptViewerCustomer.ParameterFieldCount = 3;
                    // The report is given the machine id, so it reads only the rows inserted for
                    // this MacId.
                    rptviewerrptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    rptviewerrptViewerCustomer.Show();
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

        /// <summary>
        /// When the box is left empty, the hint text is put back and the grid is bound again to the
        /// whole of dt, which removes any search filter.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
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
            // The hint text is skipped, so setting it in txtSerch_Leave does not run a search for
            // it.
            if (txtSerch.Text != "type what you looking")
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
        }

        private void frmGroupList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A form shown with Show and then closed is disposed, so a fresh instance is stored
            // for the next time the list is opened.
            Program.frmZGroupList = new frmGroupList();
        }

        /// <summary>
        /// Counts rows whose column-0 cell converts to true, skipping the add-row. intID and intRow
        /// take the last ticked row seen. For ticks on rows 2 and 5, the scan returns at row 5 with
        /// count 2 and row 5's id, so the caller's id is overwritten even when the selection is
        /// refused.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int NoOfRows = dataGridView1.Rows.Count;
                intSelRecs = 0;

                for (int i = 0; i < NoOfRows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Sets the check cell of every data row to 1 or 0 to match the check box; the add-row is
        /// left alone.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            int NoOfRows;
            if (chkSelectAll.Checked == true)
            {
                NoOfRows = dataGridView1.Rows.Count;
                for (int i = 0; i < NoOfRows - 1; i++)
                {
                    dataGridView1[0, i].Value = 1;
                }
            }
            else if (chkSelectAll.Checked == false)
            {
                NoOfRows = dataGridView1.Rows.Count;
                for (int i = 0; i < NoOfRows - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
        }

        /// <summary>
        /// The grid becomes editable only while the user is in column 0 of a data row, so only the
        /// tick can be changed and the add-row cannot be edited.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int selrow = e.RowIndex;

            if ((e.ColumnIndex == 0) && (selrow != dataGridView1.Rows.Count - 1))
            {
                dataGridView1.ReadOnly = false;

            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// Puts dt into a new DataSet, writes its schema to Sample.xml in the working folder, and
        /// passes the set to a report viewer for Report1.rpt.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DataTable dt1 = new DataTable();
            DataSet ds1 = new DataSet();

            dt1 = dt;
            ds1.Tables.Add(dt1);
            ds1.WriteXmlSchema("Sample.xml");
            String rptname;
            rptname = "Report1.rpt";

            rptViewer rptobj = new rptViewer();
            rptobj.ReportName = rptname.ToString();
            rptobj.ReportPath = Program.oGlobal.RptPath;
            rptobj.ds = ds1;
            rptobj.Show();
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components container when the form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.GroupBox gbWork;

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;

        private Button btnprint1;
        private Button btnCancel;
        private Button btnDelete;
        private Button btnEdit;
        private DataGridView dataGridView1;
        private Button btnView;
        private Button btnPrint;
        private GroupBox gbWork1;
        private TextBox txtSerch;
        private CheckBox chkSelectAll;
        private Button button1;

        /// <summary>
        /// Builds the controls and wires the events. The visible Print button calls
        /// btnPrintNew_Click. The hidden btnprint1 calls btnprint_Click, and the hidden button1
        /// calls button1_Click. The grid starts read-only until CellEnter allows edits in column 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnprint1 = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnView = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.cmbGroup = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1151, 742);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            this.gbMain.Text = " ";
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.button1);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.btnprint1);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnView);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1013, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Purple;
            this.button1.Location = new System.Drawing.Point(251, 7);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(95, 25);
            this.button1.TabIndex = 28;
            this.button1.Text = "&dataset";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(128, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 25);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrintNew_Click);
            // 
            // btnprint1
            // 
            this.btnprint1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnprint1.ForeColor = System.Drawing.Color.Purple;
            this.btnprint1.Location = new System.Drawing.Point(7, 7);
            this.btnprint1.Name = "btnprint1";
            this.btnprint1.Size = new System.Drawing.Size(95, 25);
            this.btnprint1.TabIndex = 27;
            this.btnprint1.Text = "&Print";
            this.btnprint1.UseVisualStyleBackColor = true;
            this.btnprint1.Visible = false;
            this.btnprint1.Click += new System.EventHandler(this.btnprint_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(500, 7);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(95, 25);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnView
            // 
            this.btnView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.ForeColor = System.Drawing.Color.Purple;
            this.btnView.Location = new System.Drawing.Point(405, 7);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(95, 25);
            this.btnView.TabIndex = 1;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(595, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(95, 25);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(879, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 16);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 42;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(414, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = " GROUP LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 579);
            this.gbWork.TabIndex = 13;
            this.gbWork.TabStop = false;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.label1);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.cmbGroup);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Location = new System.Drawing.Point(6, 13);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 547);
            this.gbWork1.TabIndex = 181;
            this.gbWork1.TabStop = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(6, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 14;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(282, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "&0 Group:";
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 24);
            this.txtSerch.TabIndex = 12;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // cmbGroup
            // 
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(348, 12);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(267, 23);
            this.cmbGroup.TabIndex = 1;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(4, 37);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(992, 495);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // frmGroupList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Name = "frmGroupList";
            this.Text = "frmGroupList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmGroupList_Load);
            this.Activated += new System.EventHandler(this.frmGroupList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGroupList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmGroupList_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

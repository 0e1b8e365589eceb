/*
 * Lists proposal inquiries in a grid and lets the user filter them by period, category, type,
 * engineer, priority, status, area, customer, product and assign status, then open, edit, delete,
 * sequence, print, message or raise an order from the rows. The first Activated fills the columns
 * and combos, sets FilterFlag to "T" and runs Fill_Filter. After that, the filter controls' change
 * events call Fill_Filter, which builds a fresh InvoiceFilter and passes it to FillGv to reload
 * the shared table dt. Edit, View and Solution store the current row in intRow and its cm_id in
 * GvId, so the next Activated refreshes only that row through Update_FillGV. Batch actions read
 * grid column 0 as the row's check value, and each reload ends with Set_Color_CalculateTotal.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using CMS_ComplaintNew.DataLayer;
using CMS_ComplaintNew.Defination;
using System.IO;

#endregion

namespace ABM_6.Forms.InquiryNew
{
    public partial class frmProposalList : Form
    {
        #region DECLARATION
        /// <summary>
        /// Data-access object for every inquiry read, delete and sequence call on this form, built
        /// once from the program's shared company and global objects.
        /// </summary>
        ComplaintDL ObjCompBL = new ComplaintDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Reused buffer for the text sent to the form log and exception log; each method
        /// overwrites it before use.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Index of the row last opened through Edit, View or Solution. Update_FillGV puts the
        /// current cell back on this index, and Activated sets it to -1 once that refresh is done.
        /// </summary>
        public int intRow = 0;
        /// <summary>
        /// Stays "F" until the first Activated has filled every combo. Fill_Filter and most change
        /// handlers test for "T", so the SelectedIndexChanged events raised while the combos are
        /// bound run no query.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// cm_id of the row opened in a child form. A non-zero value makes the next Activated
        /// re-read just that record instead of rebuilding the screen.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// Table bound to dataGridView1. FillGv replaces it with a fresh read. DELETE_Function and
        /// Update_FillGV edit it in place and then swap in a sorted copy.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Holds the most recent filter. Fill_Filter and Update_FillGV each create a new instance
        /// before using it, so no settings carry over between calls.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter;
        #endregion

        #region CONSTRUCTOR
        public frmProposalList()
        {
            InitializeComponent();
        }
        #endregion

        #region Application Events

        /// <summary>
        /// Only sets up the cancel button and theme and writes a log line. Columns, combos and data
        /// are loaded later, in the first Activated.
        /// </summary>
        private void frmProposalList_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Pressing Esc now clicks btnCancel, which closes the form.
                this.CancelButton = btnCancel;
                Weldano.AmiTheme2016.ApplyTheme(this);
                LogMessage = "frmProposalList ~ frmProposalList_Load() ~ End.";
                Program.oGlobal.objLog.WriteFormLog(LogMessage);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~ " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill ComboBox
        /// <summary>
        /// Binds the category combo with a "--------" entry holding id "0" in row 0, so index 0
        /// means no category filter and Fill_Filter sends CategoryId 0 for it.
        /// </summary>
        public void FillCmbCompCategory()
        {
            try
            {
                DataTable dt = new DataTable();
                int i = 0;
                // The row is added before ReadCategory runs, and row 0 is overwritten afterwards.
                // The placeholder therefore depends on ReadCategory keeping that first row.
                dt.Rows.Add();
                ObjCompBL.ReadCategory(ref dt);
                // These column names must match what ReadCategory returns, or the assignment
                // throws and the catch below reports it.
                dt.Rows[0]["c_categoryname"] = "--------";
                dt.Rows[0]["c_id"] = "0";

                if (dt.Rows.Count > 0)
                {
                    cmbCmpCateGory.DisplayMember = "c_categoryname";
                    cmbCmpCateGory.ValueMember = "c_id";
                    cmbCmpCateGory.DataSource = dt;
                }
                // Binding the data source and selecting index 0 raise
                // cmbCmpCateGory_SelectedIndexChanged, which calls FillCmbCompType, so the type
                // combo always follows the chosen category.
                cmbCmpCateGory.SelectedIndex = i;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~ " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the type combo for the selected category. It has no catch of its own, so any
        /// failure goes to cmbCmpCateGory_SelectedIndexChanged, which shows and logs it.
        /// </summary>
        public void FillCmbCompType()
        {
            // The category's SelectedValue must be set. With the placeholder selected, CatID is 0
            // and ReadCompType is asked for types under category 0.
            long CatID = long.Parse(cmbCmpCateGory.SelectedValue.ToString());

            DataTable dt = new DataTable();
            int i = 0;
            dt.Rows.Add();
            ObjCompBL.ReadCompType(ref dt, CatID, "I");
            // Row 0 becomes the "--------" entry with id "0", and Fill_Filter turns that into
            // CTypeId 0.
            dt.Rows[0]["ct_comptype"] = "--------";
            dt.Rows[0]["ct_id"] = "0";

            if (dt.Rows.Count > 0)
            {
                cmbcmoType.DisplayMember = "ct_comptype";
                cmbcmoType.ValueMember = "ct_id";
                cmbcmoType.DataSource = dt;
            }
            // Selecting index 0 fires cmbcmoType_SelectedIndexChanged, which reloads the grid only
            // once FilterFlag is "T".
            cmbcmoType.SelectedIndex = i;
        }

        /// <summary>
        /// Fills the engineer combo with accounts from the employee group, with a "--------" entry
        /// holding id "0" in row 0.
        /// </summary>
        public void FillCmbEngineer()
        {
            try
            {
                DataTable dt = new DataTable();
                int i = 0;
                dt.Rows.Add();

                // sendSMS_Eng later reads the AD_CtMob1 column from the selected row of this
                // table, so this read must return that column along with am_accname and am_accid.
                Program.ObjAccountDL.Read_AccountNew_DataTable_inquiry(ref dt, (long)0,Program.oGlobal.GrpEmployee);

                // Row 0 is the placeholder. sendSMS_Eng treats its id "0" as "no engineer chosen",
                // and Fill_Filter sends EnggId 0 for it.
                dt.Rows[0]["am_accname"] = "--------";
                dt.Rows[0]["am_accid"] = "0";

                if (dt.Rows.Count > 0)
                {
                    cmbEngg.DisplayMember = "am_accname";
                    cmbEngg.ValueMember = "am_accid";
                    cmbEngg.DataSource = dt;
                }
                cmbEngg.SelectedIndex = i;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the priority combo with a "--------" entry in row 0. Fill_Filter sends the
        /// priority's display text, not its p_id, and sends an empty string for the placeholder.
        /// </summary>
        public void FillCmbPriority()
        {
            try
            {
                DataTable dt = new DataTable();
                int i = 0;
                dt.Rows.Add();
                ObjCompBL.ReadPriority(ref dt);
                dt.Rows[0]["p_name"] = "--------";
                dt.Rows[0]["p_id"] = "0";
                if (dt.Rows.Count > 0)
                {
                    cmbPriority.DisplayMember = "p_name";
                    cmbPriority.ValueMember = "p_id";
                    cmbPriority.DataSource = dt;
                }
                cmbPriority.SelectedIndex = i;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmCustomerComplain ~ FillCmbPriority() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the status combo from ReadStatus with the "P" code, with a "--------" entry
        /// holding id "0" in row 0. Fill_Filter reads only the displayed text of this combo.
        /// </summary>
        public void FillCmbStatus()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Rows.Add();

                ObjCompBL.ReadStatus(ref dt, "P");

                dt.Rows[0]["s_name"] = "--------";
                dt.Rows[0]["s_id"] = "0";
                if (dt.Rows.Count > 0)
                {
                    cmbStatus.DisplayMember = "s_name";
                    cmbStatus.ValueMember = "s_id";
                    cmbStatus.DataSource = dt;
                }
                // The entry is chosen by value here, not by index as in the other combos. It lands
                // on the placeholder only if the s_id value compares equal to the integer 0.
                cmbStatus.SelectedValue = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ FillCmbStatus() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill DataGrid View
        /// <summary>
        /// Rebuilds the grid columns from the stored "DBProposalList" layout. Every column name
        /// used elsewhere on this form must exist in that layout: cm_id, cm_remarks, sl_taskstatus,
        /// EnggName, cm_clear, sl_srno, sl_enggid, Area, cm_complainno, CustCode, cm_date and
        /// cm_tempsrno. Column 0 must be the check column.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                Weldano.AmiGridView.SetGridViewList("DBProposalList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding dt fills only the columns the layout defines;
                // extra table columns stay hidden.
                dataGridView1.AutoGenerateColumns = false;
                // This leaves a blank new-row line at the bottom of the grid. That is why most
                // loops here stop at Rows.Count - 1 and why Set_Color_CalculateTotal styles the
                // last row on its own.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ frmProposalList_Load() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Does nothing until FilterFlag is "T". Otherwise it copies the state of every filter
        /// control into a new InvoiceFilter, always with Type "I", and reloads the grid through
        /// FillGv. It has no catch of its own, so parse failures go to the calling handler.
        /// </summary>
        public void Fill_Filter()
        {

            if (FilterFlag == "T")
            {
                ObjInvoiceFilter = new Weldano.InvoiceFilter();
                ObjInvoiceFilter.FromDate = amisysPeriodL1.FromDate;
                ObjInvoiceFilter.ToDate = amisysPeriodL1.ToDate;
                ObjInvoiceFilter.Type = "I";
                // The placeholder entries carry id "0", so an unfiltered category or type is sent
                // as 0. A null SelectedValue would throw here.
                ObjInvoiceFilter.CategoryId = int.Parse(cmbCmpCateGory.SelectedValue.ToString());
                ObjInvoiceFilter.CTypeId = int.Parse(cmbcmoType.SelectedValue.ToString());

                // The engineer id is set only when the combo has items. Otherwise EnggId keeps the
                // InvoiceFilter default.
                if (cmbEngg.Items.Count > 0)
                    ObjInvoiceFilter.EnggId = long.Parse(cmbEngg.SelectedValue.ToString());

                ObjInvoiceFilter.ProductId = alstItem.SelId;

                // With empty customer text, CustId keeps its default, so a stale SelId left in the
                // picker is not sent.
                if (alstCustomer.SelText != "")
                    ObjInvoiceFilter.CustId = alstCustomer.SelId;

                if (txtComNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.InvoiceNo = txtComNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.InvoiceNo = "";
                }
                // The placeholder or an empty box gives Status "". Any other text is sent as
                // shown; "Pending" is passed unchanged, as is every other status name.
                if (cmbStatus.Text != "--------" && cmbStatus.Text != "")
                {
                    if (cmbStatus.Text == "Pending")
                    {
                        ObjInvoiceFilter.Status = "Pending";
                    }
                    else
                    {
                        ObjInvoiceFilter.Status = cmbStatus.Text;
                    }

                }
                else
                {
                    ObjInvoiceFilter.Status = "";
                }
                if (txtVersion.Text != "")
                {
                    ObjInvoiceFilter.Version = txtVersion.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.Version = "";
                }
                // Unlike status, only the placeholder text is mapped to "" here; any other
                // priority text, empty included, is sent as is.
                if (cmbPriority.Text != "--------")
                {
                    ObjInvoiceFilter.Priority = cmbPriority.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.Priority = "";
                }
                if (txtArea.Text != "")
                {
                    ObjInvoiceFilter.Area = txtArea.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.Area = "";
                }

                // Maps the assign status text to a code. "Pending" becomes "P" and "Assigned"
                // becomes "C". Anything else, including "---ALL---", becomes "A".
                if (cmbAssSatatus.Text == "Pending")
                {
                    ObjInvoiceFilter.AssignStatus = "P";
                }
                else if (cmbAssSatatus.Text == "Assigned")
                {
                    ObjInvoiceFilter.AssignStatus = "C";
                }
                else
                {
                    ObjInvoiceFilter.AssignStatus = "A";
                }
                FillGv(ObjInvoiceFilter);
            }
        }
        /// <summary>
        /// Reads every inquiry that matches the filter, using the "P" code, into a new table. It
        /// rebinds the grid to that table and recolours the rows.
        /// </summary>
        public void FillGv(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // Assigning a new table to the field means DELETE_Function and Update_FillGV
                // always work on the rows that are currently shown.
                dt = new DataTable();
                ObjCompBL.ReadAllInquiry(ref dt, "P", ObjInvoiceFilter);
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ frmProposalList_Load() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only colours rows. The loop skips the last grid row, which is the new-row line. The
        /// remarks cell is styled first, then the task status picks a row colour, and last a true
        /// cm_clear overrides that colour. For example, a row with remarks, status "Rejected" and
        /// cm_clear "True" ends with a red remarks cell on a LightGoldenrodYellow row, because a
        /// cell style beats the row default.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            for (int Counter = 0; Counter < dataGridView1.Rows.Count - 1; Counter++)
            {
                // Each of these cells must hold a value. A database null reads as "", but a null
                // Value throws.
                if (dataGridView1["cm_remarks", Counter].Value.ToString() != "")
                {
                    dataGridView1["cm_remarks", Counter].Style.BackColor = Color.Red;
                }
                if (dataGridView1["sl_taskstatus", Counter].Value.ToString() == "Confirmed")
                {
                    dataGridView1.Rows[Counter].DefaultCellStyle.BackColor = Color.LightGreen;
                    // A Confirmed row also turns its remarks cell green, so the red remarks mark
                    // shows only on rows with other statuses.
                    dataGridView1["cm_remarks", Counter].Style.BackColor = Color.LightGreen;
                }
                else if (dataGridView1["sl_taskstatus", Counter].Value.ToString() == "Quotation Sent")
                {
                    dataGridView1.Rows[Counter].DefaultCellStyle.BackColor = Color.LightBlue;
                }
                else if (dataGridView1["sl_taskstatus", Counter].Value.ToString() == "F.U.1")
                {
                    dataGridView1.Rows[Counter].DefaultCellStyle.BackColor = Color.LightGray;
                }
                else if (dataGridView1["sl_taskstatus", Counter].Value.ToString() == "F.U.2")
                {
                    dataGridView1.Rows[Counter].DefaultCellStyle.BackColor = Color.Cyan;
                }
                else if (dataGridView1["sl_taskstatus", Counter].Value.ToString() == "Negotiation Stage")
                {
                    dataGridView1.Rows[Counter].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                }
                else if (dataGridView1["sl_taskstatus", Counter].Value.ToString() == "Rejected")
                {
                    dataGridView1.Rows[Counter].DefaultCellStyle.BackColor = Color.Red;
                }
                else if (dataGridView1["EnggName", Counter].Value.ToString() == "0")
                {
                    dataGridView1.Rows[Counter].DefaultCellStyle.BackColor = Color.White;
                }

                if (dataGridView1["cm_clear", Counter].Value != null && dataGridView1["cm_clear", Counter].Value.ToString() != "")
                {
                    // The text must read "True" or "False" in any case, or Convert.ToBoolean
                    // throws. For example, "False" leaves the status colour in place.
                    if (Convert.ToBoolean(dataGridView1["cm_clear", Counter].Value.ToString()))
                    {
                        dataGridView1.Rows[Counter].DefaultCellStyle.BackColor = Color.LightGoldenrodYellow;
                    }
                }
            }
            // The last row, normally the new-row line, takes the program-wide last-row colours. At
            // least one row must exist, or this index is -1 and throws.
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Closes the form. This is also the handler Esc reaches through CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on every activation, including when the user comes back from a child form. A
        /// non-zero GvId means Edit, View or Solution has just been used, so only that row is
        /// re-read. Otherwise the whole screen is built, on the first activation only.
        /// </summary>
        private void frmProposalList_Activated(object sender, System.EventArgs e)
        {
            try
            {
                // Theme and user rights are applied again on every activation, not only the first.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
                // Requires both a stored cm_id and a valid row index. After a refresh intRow is
                // -1, so a stray non-zero GvId alone does not trigger another refresh.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    // Reset so the next activation refreshes nothing unless another row is
                    // opened first.
                    GvId = 0;
                    intRow = -1;
                }
                else if (FilterFlag != "T")
                {
                    // The default period is the financial year, 1 April of Year1 to 31 March of
                    // Year2. The strings are parsed as day-month-year whatever the current
                    // culture.
                    amisysPeriodL1.FromDate = DateTime.ParseExact("01-04-" + Program.Year1.ToString(), "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amisysPeriodL1.ToDate = DateTime.ParseExact("31-03-" + Program.Year2.ToString(), "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // Period is assigned twice and ends on MONTHWISE, with Month set to the
                    // all-months entry, before the first query reads FromDate and ToDate.
                    amisysPeriodL1.Period = "DATEWISE";
                    amisysPeriodL1.Period = "MONTHWISE";
                    amisysPeriodL1.Month = "-------All-------";

                    // Columns are built before any data is bound. The combos are filled while
                    // FilterFlag is still "F", so their change events leave the grid empty until
                    // the single Fill_Filter call below.
                    AddColumn();
                    FillCmbCompCategory();
                    FillCmbEngineer();
                    FillCmbPriority();
                    FillCmbStatus();
                    // The print combo's two entries must match the text compared in btnPrint_Click
                    // and Print_AreaWiseList.
                    cmbPrintList.Items.Clear();
                    cmbPrintList.Items.Add("Cmp AreaWise List");
                    cmbPrintList.Items.Add("Cmp DateWise List");
                    cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                    // These texts must match those compared in Fill_Filter. "---ALL---" maps to
                    // assign status "A".
                    cmbAssSatatus.Items.Clear();
                    cmbAssSatatus.Items.Add("---ALL---");
                    cmbAssSatatus.Items.Add("Assigned");
                    cmbAssSatatus.Items.Add("Pending");
                    cmbAssSatatus.Text = cmbAssSatatus.Items[0].ToString();
                    // Setting FilterFlag here switches every filter handler on and makes later
                    // activations skip this block.
                    FilterFlag = "T";
                    Fill_Filter();
                    // The Generate PO button is shown only after the first load.
                    btnGeneratePO.Visible = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ frmProposalList_Activated : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the current row in frmProposalNew for editing and stores its row and cm_id so that
        /// Activated refreshes that row when focus returns.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid keeps its new-row line, so this count is rarely 0. If the new-row line
                // is current, its empty cm_id makes the read below throw, and the catch reports
                // it.
                if (dataGridView1.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("No Record Found");
                    Program.oGlobal.objLog.WriteLog("No record.");
                    return;
                }

                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();

                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                // GvId and intRow are set before the child form opens, because Activated uses them
                // as soon as this form regains focus.
                GvId = Convert.ToInt64(dataGridView1["cm_id", dr.Index].Value.ToString());

                frmProposalNew ObjfrmCutComplain = new frmProposalNew();
                ObjfrmCutComplain.SaveFlag = "Edit";
                ObjfrmCutComplain.CompId = GvId;
                // SaveFlag and CompId are set before Show. Fill_ControlsWithData runs after Show
                // and loads the record into the shown form.
                ObjfrmCutComplain.MdiParent = this.MdiParent;
                ObjfrmCutComplain.Show();
                ObjfrmCutComplain.Fill_ControlsWithData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ btnEdit_Click : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like Edit, but opens the record with SaveFlag "View". It makes no data-fill call and
        /// assigns the MDI parent after Show. It still sets GvId, so the row is re-read on return.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("No Record Found");
                    Program.oGlobal.objLog.WriteLog("No record.");
                    return;
                }

                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();

                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                GvId = Convert.ToInt64(dataGridView1["cm_id", dr.Index].Value.ToString());

                frmProposalNew frmViewComp = new frmProposalNew();
                frmViewComp.SaveFlag = "View";
                frmViewComp.CompId = GvId;
                frmViewComp.Show();
                frmViewComp.MdiParent = this.MdiParent;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ btnView_Click : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs DELETE_Function only after a Yes answer; No leaves everything as it was.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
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
                LogMessage = "Err ~ frmProposalList ~ btnDelete_Click() : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes the current row's record and then removes it from dt locally instead of querying
        /// again. The database delete runs only when sl_srno reads "0"; any other value blocks it.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();

                dr = dataGridView1.CurrentRow;

                long intID = Convert.ToInt64(dataGridView1["cm_id", dr.Index].Value.ToString());
                string strStatusID = dataGridView1["sl_srno", dr.Index].Value.ToString();
                if (strStatusID != "0")
                {
                    MessageBox.Show("Record Can Not be Deleted...");
                    return;
                }

                // A return value of 1 counts as success. Anything else is reported, and the grid
                // is left untouched.
                int i = ObjCompBL.Delete(intID);
                if (i == 1)
                {
                    MessageBox.Show("Record Deleted Successfully");
                }
                else
                {
                    MessageBox.Show("Record is not Deleted ");
                    return;
                }

                // The row is found by cm_id. For example, id 42 builds the filter cm_id='42'. The
                // code assumes the row is still in dt.
                DataRow[] drr = dt.Select("cm_id='" + intID + "'");
                int r = dt.Rows.IndexOf(drr[0]);
                dt.Rows.RemoveAt(r);
                // Re-sorting by cm_date and then cm_compno and swapping in the sorted copy keeps
                // the grid in the same order a full reload would give.
                DataView dw = new DataView(dt);
                dw.Sort = " cm_date Asc, cm_compno Asc";
                dt = dw.ToTable();
                dataGridView1.DataSource = dt;

                intID = 0;
                // The grid was rebound, so row colours must be set again.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ DELETE_Function() : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-reads only the record with cm_id GvId, using a filter that carries just EditId, and
        /// swaps it into dt. Sorting then moves the row back into date and number order, and the
        /// current cell returns to row intRow.
        /// </summary>
        public void Update_FillGV()
        {
            try
            {
                DataTable dt1 = new DataTable();
                ObjInvoiceFilter = new Weldano.InvoiceFilter();
                ObjInvoiceFilter.EditId = GvId;
                ObjCompBL.ReadAllInquiry(ref dt1, "P", ObjInvoiceFilter);

                // If the record no longer matches, for example because it was deleted in the child
                // form, the old row stays in dt and only the sort and recolour run.
                if (dt1.Rows.Count > 0)
                {
                    DataRow[] dr = dt.Select("cm_id='" + GvId + "'");
                    int Index = dt.Rows.IndexOf(dr[0]);
                    dt.Rows.RemoveAt(Index);
                    // The imported row is added at the end of dt. The sort below puts it back in
                    // place.
                    dt.ImportRow(dt1.Rows[0]);
                }
                DataView dw = new DataView(dt);
                dw.Sort = " cm_date Asc, cm_compno Asc";
                dt = dw.ToTable();
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
                // This uses the row's old index. If the edit changed cm_date or cm_compno, the
                // record may have moved, and the cursor then lands on whatever row now sits at
                // that index. An index past the end throws and is reported.
                dataGridView1.CurrentCell = dataGridView1[0, intRow];
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmCustomerComplain ~ cmbCmpCateGory_SelectedIndexChanged() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Reloads the type list for the new category. Rebinding the type combo fires its own
        /// change event, which in turn runs Fill_Filter once the form is active.
        /// </summary>
        private void cmbCmpCateGory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FillCmbCompType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmCustomerComplain ~ cmbCmpCateGory_SelectedIndexChanged() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A new complaint type reloads the grid once the first load is done.
        /// </summary>
        private void cmbcmoType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_Filter();
            }
        }

        /// <summary>
        /// Manual reload with the current filter values.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_Filter();
            }
        }

        /// <summary>
        /// Raised by the customer picker when a customer is chosen; reloads the grid once active.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            if (FilterFlag == "T")
            {
                Fill_Filter();
            }
        }

        private void cmbEngg_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_Filter();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ cmbEngg_SelectedIndexChanged : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_Filter();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ cmbStatus_SelectedIndexChanged : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmInquirystatusNew for the current row to record a status. Double-clicking the
        /// grid also comes here. GvId and intRow are set, so the row is refreshed on return.
        /// </summary>
        private void btnSolution_Click(object sender, EventArgs e)
        {
            try
            {
                // A count of 1 or less means only the new-row line is present.
                if (dataGridView1.Rows.Count <= 1)
                {
                    System.Windows.Forms.MessageBox.Show("No Record Found");
                    Program.oGlobal.objLog.WriteLog("No record.");
                    return;
                }

                System.Windows.Forms.DataGridViewRow dr = new System.Windows.Forms.DataGridViewRow();

                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                long EngID = 0;
                string Area = "";
                GvId = Convert.ToInt64(dataGridView1["cm_id", dr.Index].Value.ToString());
                // The engineer id is converted as a 32-bit value and then stored in a long.
                EngID = Convert.ToInt32(dataGridView1["sl_enggid", dr.Index].Value.ToString());
                Area = dataGridView1["Area", dr.Index].Value.ToString();
                string Status = dataGridView1["sl_taskstatus", dr.Index].Value.ToString();
                frmInquirystatusNew ObjFrm = new frmInquirystatusNew();
                // FlagCount is set to 1 for every status except "UnSolved"; with "UnSolved" it
                // keeps the child form's own default.
                if (Status != "UnSolved")
                    ObjFrm.FlagCount = 1;
                ObjFrm.CompId = GvId;
                ObjFrm.EId = EngID;
                ObjFrm.Area = Area;
                ObjFrm.SType = "P";
                ObjFrm.SaveFlag = "New";
                ObjFrm.MdiParent = this.MdiParent;
                ObjFrm.Show();
            }
            catch (Exception ex)
            {
                // This catch only shows the message; it writes no exception log.
                MessageBox.Show("Err ~ frmProposalList ~ btnSolution_Click" + ex.Message);
            }
        }

        /// <summary>
        /// Calls Fill_Filter without testing FilterFlag. Fill_Filter's own test makes this a no-op
        /// before the first load.
        /// </summary>
        private void cmbPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_Filter();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ cmbPiority_SelectedIndexChanged : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes 1 or 0 into column 0 of every row except the new-row line. Convert.ToBoolean
        /// later reads 1 as checked and 0 as unchecked.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int count = dataGridView1.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int count = dataGridView1.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ chkSelectAll_Click " + ex.Message + " Source : " + ex.Message;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the resolved-complaint text to the checked rows' customers.
        /// </summary>
        private void btnsms_Click(object sender, EventArgs e)
        {
            sendSMS("Solved");
        }

        /// <summary>
        /// Collects cm_id from every checked row, reads those customers' mobile numbers and sends
        /// each customer one text. Then it writes a one-line CSV copy per customer to SMS\Outbox
        /// under the program folder. SMSType "Complaint" picks the registration text; any other
        /// value picks the resolved text.
        /// </summary>
        public void sendSMS(string SMSType)
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;
                string strIds = "";
                int cnt = 0;
                string ret = "";
                for (int i = 0; i < Rows; i++)
                {
                    // Convert.ToBoolean on a null cell gives false, so the new-row line and rows
                    // never ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long RowId = 0;
                        RowId = long.Parse(dataGridView1["cm_id", i].Value.ToString());
                        strIds = strIds + RowId.ToString() + ",";
                        cnt = cnt + 1;
                    }
                }
                if (cnt > 0)
                {
                    // Drops the trailing comma. For example, "3,7,9," becomes "3,7,9".
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                List<Cust_Comp> lst = new List<Cust_Comp>();
                List<ABM6_Account.Account> lst1 = new List<ABM6_Account.Account>();
                if (strIds != "")
                {
                    // The list that comes back drives the loop. lst1 is passed by ref but not read
                    // afterwards.
                    lst = ObjCompBL.ReadAll_SelectedCustomerNum(ref lst1, strIds);
                    for (int i = 0; i < lst.Count; i++)
                    {
                        string Str2;
                        if (SMSType == "Complaint")
                        {
                            Str2 = "Dear Customer, your complaint is registered with us. Your complaint number is " + lst[i].Prefix__cm_prefix + "-" + lst[i].CompNo__cm_compno + " , same shall be attended shortly. Thank You.. Zentrova Software";
                        }
                        else
                        {
                            Str2 = "Thanks for contacting Zentrova Support, your complaint nubmer " + lst[i].Prefix__cm_prefix + "-" + lst[i].CompNo__cm_compno + " is resolved. Feel free to call Zentrova at 5550100100 for any further support.";
                        }
                        string phone = "";
                        string phone1 = "";
                        string phone2 = "";
                        int j = 0;
                        // Each of the up to three numbers gets the same text. ret keeps only the
                        // last gateway reply, and that reply is what the user sees.
                        if (lst[i].MobNo__cm_mobno != null && lst[i].MobNo__cm_mobno.ToString() != "")
                        {
                            phone = lst[i].MobNo__cm_mobno.ToString();
                            j++;
                            ret = Weldano.sms.SendSMS_GateWay_New(phone, Str2, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }
                        if (lst[i].MobNo2__cm_mobno2 != null && lst[i].MobNo2__cm_mobno2.ToString() != "")
                        {
                            phone1 = lst[i].MobNo2__cm_mobno2.ToString();
                            j++;
                            ret = Weldano.sms.SendSMS_GateWay_New(phone1, Str2, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }
                        if (lst[i].MobNo3__cm_mobno3 != null && lst[i].MobNo3__cm_mobno3.ToString() != "")
                        {
                            phone2 = lst[i].MobNo3__cm_mobno3.ToString();
                            j++;
                            ret = Weldano.sms.SendSMS_GateWay_New(phone2, Str2, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }

                        // A customer with no mobile at all is reported and skipped, and the loop
                        // goes on to the next customer.
                        if (j == 0)
                        {
                            MessageBox.Show("Mobile Number Is Not Valid..",
                                    "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            continue;
                        }
                        MessageBox.Show(ret);
                        String SmsPath = System.AppDomain.CurrentDomain.BaseDirectory;
                        if (!System.IO.Directory.Exists(SmsPath + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(SmsPath + "\\SMS");
                        }
                        if (!System.IO.Directory.Exists(SmsPath + "\\SMS\\Outbox"))
                        {
                            System.IO.Directory.CreateDirectory(SmsPath + "\\SMS\\Outbox");
                        }

                        // Builds the timestamp as year, two-digit month, two-digit day, "_", then
                        // two-digit hour, minute and second (24-hour), all from the current clock.
                        string strTimeDATE = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // The file name joins the company code, the timestamp and the complaint
                        // number. FileMode.Create overwrites any file with the same name.
                        string myPath = SmsPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strTimeDATE + "_" + lst[i].CompNo__cm_compno.ToString() + ".csv";
                        FileStream fs = null;
                        fs = new System.IO.FileStream(myPath, FileMode.Create, FileAccess.Write);
                        System.IO.StreamWriter sw = null;
                        sw = new StreamWriter(fs);
                        // The CSV line holds only the first mobile number followed by the text. If
                        // the first number is empty, the line starts with a comma.
                        Str2 = phone + "," + Str2;
                        sw.WriteLine(Str2);
                        // Closing the writer also closes the underlying file stream.
                        sw.Close();
                    }

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~  frmListInvoice ~ SendSMS :" + ex.Message);
            }
        }
        /// <summary>
        /// The Comp SMS button sends the registration text.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            sendSMS("Complaint");
        }

        /// <summary>
        /// Wired to txtArea's TextChanged event, so each edit to the area text, including the one
        /// made by the picker below, reloads the grid.
        /// </summary>
        private void txtReportBy_TextChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_Filter();
            }
        }

        /// <summary>
        /// Any key in the area box opens a modal picker of keyword list 3. The chosen text is
        /// written into the box, and focus moves on with Tab.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem itm;

                LogMessage = "frmAccountNew ~ btnArea_Click() ~ Start.";
                Program.oGlobal.objLog.WriteLog(LogMessage);
                ABM_6.MDI.frmList ObjList = new ABM_6.MDI.frmList();
                ObjList.strKeyCode = "Area";
                ObjList.intKeyNo = 3;

                // KeyValue 65 to 90 are the letter keys A to Z. Such a key seeds the picker's
                // search with that letter; other keys open it with no seed.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> GroupList = new List<ABM6_Item.Keyword>();
                GroupList = Program.ObjKeywordDL.FillList(3);

                List<Weldano.AmisysItem> MyList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < GroupList.Count; i++)
                {
                    MyList.Add(new Weldano.AmisysItem(GroupList[i].KeyValue__Z_KeyValue, GroupList[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = MyList;
                // The picker is placed relative to gbWork, 230 pixels to the right of its left
                // edge.
                ObjList.X_Axis = this.gbWork.Location.X + 230;
                ObjList.Y_Axis = this.gbWork.Location.Y;
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                itm = ObjList.SelItem;

                // Setting the text fires txtReportBy_TextChanged and so reloads the grid. If
                // SelItem is null, this line throws and the catch reports it.
                txtArea.Text = itm.Text;

                SendKeys.Send("{TAB}");

                LogMessage = "frmAccountNew ~ btnArea_Click() ~ End.";
                Program.oGlobal.objLog.WriteLog(LogMessage);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmAccountNew ~ btnArea_Click(): " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the same modal picker for keyword list 60 and tells it whether the key was Return.
        /// Afterwards it only moves focus on with Tab; the chosen item is not written anywhere.
        /// </summary>
        private void txtProduct_KeyDown(object sender, KeyEventArgs e)
        {
            Weldano.AmisysItem itm;
            ABM_6.MDI.frmList ObjList = new ABM_6.MDI.frmList();
            ObjList.strKeyCode = "Product";
            ObjList.intKeyNo = 60;
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                ObjList.InputText = e.KeyCode.ToString();
            }
            List<ABM6_Item.Keyword> GroupList = new List<ABM6_Item.Keyword>();
            GroupList = Program.ObjKeywordDL.FillList(60);

            List<Weldano.AmisysItem> MyList = new List<Weldano.AmisysItem>();
            for (int i = 0; i < GroupList.Count; i++)
            {
                MyList.Add(new Weldano.AmisysItem(GroupList[i].KeyValue__Z_KeyValue, GroupList[i].GrpNo__Z_GrpNo));
            }
            ObjList.Myitems = MyList;
            ObjList.X_Axis = this.gbWork.Location.X + 570;
            ObjList.Y_Axis = this.gbWork.Location.Y;
            ObjList.W_Width = 250;
            ObjList.H_Height = 300;
            if (e.KeyCode == Keys.Return)
                ObjList.EnterKeyPressed = true;
            else
                ObjList.EnterKeyPressed = false;
            ObjList.ShowDialog();
            itm = ObjList.SelItem;
            SendKeys.Send("{TAB}");

        }

        /// <summary>
        /// Reloads the grid once active, like the other filter handlers.
        /// </summary>
        private void cmbEngineer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_Filter();
            }
        }

        /// <summary>
        /// Opens the current row's inquiry folder in the shell. The path is the INI "bugPath"
        /// value, then CurrentYear and a backslash, then "I_", the complaint number, "_" and the
        /// inquiry date in dd-MM-yy. If that folder is missing, the same path with "_Solved"
        /// appended is tried.
        /// </summary>
        private void pbOpen_Click(object sender, EventArgs e)
        {

            try
            {
                string MyCmpLogo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "bugPath", @"D:\user1\01 - ABM-6.2 Exes\");
                MyCmpLogo = MyCmpLogo + Program.CurrentYear + "\\";
                string fullpath = MyCmpLogo;
                string CompNo = "";
                string CustCode = "";
                // This local string hides the dt field inside this method.
                string dt = "";
                CompNo = dataGridView1["cm_complainno", dataGridView1.CurrentRow.Index].Value.ToString();
                CustCode = dataGridView1["CustCode", dataGridView1.CurrentRow.Index].Value.ToString();
                // cm_date must parse as a date under the current culture, or the conversion throws
                // and the catch reports it.
                dt = Convert.ToDateTime(dataGridView1["cm_date", dataGridView1.CurrentRow.Index].Value.ToString())
                    .ToString("dd-MM-yy");
                fullpath = fullpath + "I_" + CompNo + "_" + dt;
                if (!System.IO.Directory.Exists(fullpath))
                {
                    fullpath = fullpath + "_Solved";
                }
                if (!System.IO.Directory.Exists(fullpath))
                {
                    MessageBox.Show("Folder Not Found");
                    return;
                }
                // Starting a folder path opens it in the shell's file browser.
                System.Diagnostics.Process.Start(fullpath);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ pbOpen_Click : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Prints the rows that are both checked and visible. Their cm_id values go as one comma
        /// list in the "strIds1" parameter, and the report file follows the print combo's text.
        /// Afterwards all checks are cleared; with nothing checked, a prompt is shown instead.
        /// </summary>
        public void Print_AreaWiseList()
        {
            string IDs = "";
            int Rows1 = dataGridView1.Rows.Count - 1;
            DateTime FromDt = DateTime.Now;
            DateTime ToDt = DateTime.Now;
            int cntt = 0;
            // The array holds Rows.Count - 1 slots, one per row apart from the new-row line.
            long[] myItems = new long[Rows1];
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long RowId = 0;
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        RowId = long.Parse(dataGridView1["cm_id", i].Value.ToString());

                        IDs = IDs + RowId.ToString() + ",";
                        myItems[cntt] = RowId;
                        cntt = cntt + 1;
                    }
                }
            }
            if (cntt > 0)
            {
                if (IDs.Length > 0)
                {
                    IDs = IDs.Substring(0, IDs.Length - 1);
                }
                ABM_6.Reports.Master.rptViewer ObjFrmPrint = new ABM_6.Reports.Master.rptViewer();
                // DailyReport.rpt is the default and stays in use when the print combo's text
                // matches neither entry.
                ObjFrmPrint.ReportName = "DailyReport.rpt";
                if (cmbPrintList.Text == "Cmp AreaWise List")
                {
                    ObjFrmPrint.ReportName = "DailyReport.rpt";
                }
                else if (cmbPrintList.Text == "Cmp DateWise List")
                {
                    ObjFrmPrint.ReportName = "DailyReportDateWise.rpt";
                }
                string ReportFilterDate = "From :  " + FromDt.ToShortDateString() + "   To :  " + ToDt.ToShortDateString();
                ObjFrmPrint.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> MyList = new List<Weldano.AmisysItem>();
                MyList.Add(new Weldano.AmisysItem("strIds1", 0, IDs, 0));
                ObjFrmPrint.ParameterList = MyList;
                ObjFrmPrint.Show();

                chkSelectAll.Checked = false;
                // Writes 0 into column 0 of every row, the last one included.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            else
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Runs before the customer picker opens. It places the picker relative to gbWork and
        /// limits it to the customer account group of the shared company.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            alstCustomer.X_Axis = this.gbWork.Location.X + 345;
            alstCustomer.Y_Axis = this.gbWork.Location.Y + 170;
            alstCustomer.objCmp = Program.MyCmp2;
            alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }

        /// <summary>
        /// Both entries run the same method, which picks the report file from the same text.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (cmbPrintList.Text == "Cmp AreaWise List")
            {
                Print_AreaWiseList();
            }
            else if (cmbPrintList.Text == "Cmp DateWise List")
            {
                Print_AreaWiseList();
            }
        }

        /// <summary>
        /// A double-click acts exactly like the Solution button.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            btnSolution_Click(sender, e);
        }

        /// <summary>
        /// Opens today's folder under the INI "dailyPath" value, named in dd-MM-yy, creating it
        /// first if it does not exist.
        /// </summary>
        private void pbOpen1_Click(object sender, EventArgs e)
        {

            try
            {
                string MyCmpLogo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "dailyPath", @"D:\user1\01 - ABM-6.2 Exes\");
                DateTime dDate = DateTime.Now;
                string dt = "";
                dt = dDate.ToString("dd-MM-yy");
                MyCmpLogo = MyCmpLogo + dt + "\\";
                if (!System.IO.Directory.Exists(MyCmpLogo))
                {
                    System.IO.Directory.CreateDirectory(MyCmpLogo);
                }
                System.Diagnostics.Process.Start(MyCmpLogo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ pbOpen1_Click : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same as pbOpen1_Click, but for yesterday's dd-MM-yy folder.
        /// </summary>
        private void pbOpen2_Click(object sender, EventArgs e)
        {
            try
            {
                string MyCmpLogo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "dailyPath", @"D:\user1\01 - ABM-6.2 Exes\");
                DateTime dDate = DateTime.Now.AddDays(-1);
                string dt = "";
                dt = dDate.ToString("dd-MM-yy");
                MyCmpLogo = MyCmpLogo + dt + "\\";
                if (!System.IO.Directory.Exists(MyCmpLogo))
                {
                    System.IO.Directory.CreateDirectory(MyCmpLogo);
                }
                System.Diagnostics.Process.Start(MyCmpLogo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmProposalList ~ pbOpen2_Click : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees Enter from any child control first and reloads the
        /// grid once active.
        /// </summary>
        private void frmProposalList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                if (FilterFlag == "T")
                {
                    Fill_Filter();
                }
            }
        }

        /// <summary>
        /// Reloads the grid on each text change once active.
        /// </summary>
        private void txtProduct_TextChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_Filter();
            }
        }

        /// <summary>
        /// The grid stays read-only except while a cell in column 0 (the check column) or in
        /// cm_tempsrno is current, on any row but the new-row line. Entering any other cell locks
        /// it again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            dataGridView1.ReadOnly = true;
            if (dataGridView1.CurrentRow.Index != (dataGridView1.Rows.Count - 1))
            {
                if (e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                }
                else if (dataGridView1.Columns[e.ColumnIndex].Name == "cm_tempsrno")
                {
                    dataGridView1.ReadOnly = false;
                }

            }

        }

        /// <summary>
        /// After a Yes answer, clears the stored sequence of every checked row in one
        /// Clear_Sequence call.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            switch (MessageBox.Show("Are You sure want to clear sequence", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    {
                        string strIds = "";
                        int cnt = 0;

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))
                            {
                                long RowId = 0;
                                RowId = long.Parse(dataGridView1["cm_id", i].Value.ToString());
                                strIds = strIds + RowId.ToString() + ",";
                                cnt = cnt + 1;
                            }
                        }
                        if (cnt > 0)
                        {
                            strIds = strIds.Substring(0, strIds.Length - 1);

                        }
                        else
                        {
                            strIds = "";
                            MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        // Only a return value of 1 reloads the grid and confirms; any other result
                        // gives no message.
                        int k = 0;
                        k = ObjCompBL.Clear_Sequence(strIds);
                        if (k == 1)
                        {
                            Fill_Filter();
                            MessageBox.Show("Cleared Successfully");
                        }
                    }
                    break;
                case DialogResult.No:
                    break;
            }
        }

        /// <summary>
        /// Saves each row's cm_tempsrno as its sequence, paired with its cm_id. Rows with an empty
        /// cm_tempsrno are skipped; a non-numeric one makes long.Parse throw, and there is no
        /// catch here.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            List<Weldano.AmisysItem> lstAccountId = new List<Weldano.AmisysItem>();
            // The loop stops before the new-row line.
            for (int Counter = 0; Counter < dataGridView1.Rows.Count - 1; Counter++)
            {
                if (Convert.ToString(dataGridView1["cm_tempsrno", Counter].Value) == "")
                    continue;
                Weldano.AmisysItem objTransItem = new Weldano.AmisysItem();
                objTransItem.Value = long.Parse(dataGridView1["cm_id", Counter].Value.ToString());
                objTransItem.Value2 = long.Parse(dataGridView1["cm_tempsrno", Counter].Value.ToString());
                lstAccountId.Add(objTransItem);
            }
            int k = 0;
            k = ObjCompBL.Set_Sequence(lstAccountId);
            // Only a return value of 1 is reported; any other result gives no message.
            if (k == 1)
            {
                MessageBox.Show("Sequence Set Successfully");
            }
        }

        /// <summary>
        /// Each time a cell editor appears, its key presses are routed through
        /// CheckKeyDigitForRCPT, so edited text cells accept only the characters that filter
        /// allows.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigitForRCPT);

        }
        /// <summary>
        /// Lets through digits, backspace (8) and hyphen (45) and swallows every other key. Text
        /// such as "1-2" can still be typed, and btnSave_Click's long.Parse then throws on it.
        /// </summary>
        public static void CheckKeyDigitForRCPT(object sender, KeyPressEventArgs e)
        {
            if ((!char.IsDigit(e.KeyChar)) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 45)
            {
                e.Handled = true;
            }
            else
            { e.Handled = false; }

        }

        /// <summary>
        /// Reloads the grid once active.
        /// </summary>
        private void chkSeq_CheckedChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_Filter();
            }
        }

        /// <summary>
        /// The assign status combo starts hidden. When shown, a change reloads the grid through
        /// Fill_Filter's text mapping.
        /// </summary>
        private void cmbAssSatatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_Filter();
            }
        }

        /// <summary>
        /// Sends the checked rows' messages to the selected engineer.
        /// </summary>
        private void btnEngSMS_Click(object sender, EventArgs e)
        {
            sendSMS_Eng();
        }

        /// <summary>
        /// Joins the checked inquiries' "Message" texts, one per line, into one text for the
        /// selected engineer. It shows that text with the engineer's mobile number as the caption
        /// and sends it on Yes. Then it writes a one-line CSV copy named after the engineer.
        /// </summary>
        public void sendSMS_Eng()
        {
            try
            {
                // An id of 0 is the "--------" placeholder from FillCmbEngineer. A null selection
                // would throw here and be reported by the catch.
                if (int.Parse(cmbEngg.SelectedValue.ToString()) == 0)
                {
                    MessageBox.Show("Select EngName First");
                    cmbEngg.Focus();
                    return;
                }

                string Mobile = "";
                DataRowView dr1;
                DataRow dr2;
                // The selected item is a row of the engineer table, so its AD_CtMob1 column gives
                // the mobile number.
                dr1 = (DataRowView)cmbEngg.SelectedItem;
                dr2 = dr1.Row;

                Mobile = dr2["AD_CtMob1"].ToString();

                if (Mobile.Length == 0)
                {
                    MessageBox.Show("Enter munmber in engineer account");
                    return;
                }

                int Rows = dataGridView1.Rows.Count;
                string strIds = "";
                int cnt = 0;
                string ret = "";
                for (int i = 0; i < Rows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long RowId = 0;
                        RowId = long.Parse(dataGridView1["cm_id", i].Value.ToString());
                        strIds = strIds + RowId.ToString() + ",";
                        cnt = cnt + 1;
                    }
                }
                if (cnt > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                DataTable dt1 = new DataTable();
                ObjCompBL.ReadAllComplain_SMS(ref dt1, strIds);

                string Str2 = "";

                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    Str2 = Str2 + dt1.Rows[i]["Message"].ToString() + Environment.NewLine;
                }
                // Trim removes the final line break. An empty result still goes through the Yes/No
                // prompt.
                Str2 = Str2.Trim();
                // No returns before anything is sent or written. Yes sends and then continues to
                // the CSV copy.
                switch (System.Windows.Forms.MessageBox.Show(Str2.ToString(), Mobile.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        ret = Weldano.sms.SendSMS_GateWay_New(Mobile, Str2, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        break;
                    case DialogResult.No:
                        return;
                }

                MessageBox.Show(ret);
                String SmsPath = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(SmsPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(SmsPath + "\\SMS");
                }
                if (!System.IO.Directory.Exists(SmsPath + "\\SMS\\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(SmsPath + "\\SMS\\Outbox");
                }

                string strTimeDATE = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                // The engineer's display name becomes part of the file name. Characters not
                // allowed in file names make the FileStream throw, and the catch reports it.
                string myPath = SmsPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + strTimeDATE + "_" + cmbEngg.Text + ".csv";
                FileStream fs = null;
                fs = new System.IO.FileStream(myPath, FileMode.Create, FileAccess.Write);
                System.IO.StreamWriter sw = null;
                sw = new StreamWriter(fs);
                Str2 = Mobile + "," + Str2;
                sw.WriteLine(Str2);
                sw.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~  frmListInvoice ~ SendSMS :" + ex.Message);
            }
        }

        /// <summary>
        /// Opens the folder one level above the INI "bugPath" value, inside "6- Ready For Update".
        /// Any exception is dropped without a message.
        /// </summary>
        private void pbReadyForUpdate_Click(object sender, EventArgs e)
        {

            try
            {
                string MyCmpLogo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "bugPath", @"D:\user1\01 - ABM-6.2 Exes\");
                MyCmpLogo += "..\\6- Ready For Update\\";
                System.Diagnostics.Process.Start(MyCmpLogo);
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// Runs before the product picker opens. It places the picker relative to gbWork and reads
        /// the INI "ItemFilter" value, "false" by default, as its search flag.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = this.gbWork.Location.X + 125;
            alstItem.Y_Axis = this.gbWork.Location.Y + 630;
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A new product choice reloads the grid once active.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            if (FilterFlag == "T")
            {
                Fill_Filter();
            }
        }

        /// <summary>
        /// Starts a sales order from a single confirmed, not-yet-ordered row. Every checked row is
        /// checked in turn, and the first one that has an order already or is not "Confirmed" stops
        /// the whole action. Only then must exactly one row be checked; for example, two confirmed
        /// rows give the "any one record" prompt.
        /// </summary>
        private void btnGeneratePO_Click(object sender, EventArgs e)
        {
            int intCnt = 0;
            long lngID = 0;
            string strCompno = "";
            // The row count is read once at the start.
            for (int i = 0, j = dataGridView1.Rows.Count; i < j; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // An empty cm_clear value means no order has been generated yet.
                    if (dataGridView1["cm_clear", i].Value != null && dataGridView1["cm_clear", i].Value.ToString() != "")
                    {
                        if (Convert.ToBoolean(dataGridView1["cm_clear", i].Value.ToString()))
                        {
                            LogMessage = "Sorry...Order Is Already Generated";
                            MessageBox.Show(LogMessage, "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                    }
                    // A null status takes the else branch below and stops the action just like a
                    // status other than Confirmed.
                    if (dataGridView1["sl_taskstatus", i].Value != null && dataGridView1["sl_taskstatus", i].ToString() != "")
                    {
                        if (dataGridView1["sl_taskstatus", i].Value.ToString() != "Confirmed")
                        {
                            LogMessage = "Please Select only Confirmed record";
                            MessageBox.Show(LogMessage, "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                    }
                    else
                    {
                        LogMessage = "Please Select only Confirmed record";
                        MessageBox.Show(LogMessage, "Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                    // The id of the one checked row is kept for the new order form.
                    lngID = long.Parse(dataGridView1["cm_id", i].Value.ToString());
                    strCompno = dataGridView1["cm_complainno", i].Value.ToString();
                    intCnt = intCnt + 1;
                }
            }

            if (intCnt != 1)
            {
                MessageBox.Show("Please Select Any one record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The order form gets the inquiry's cm_id as strRefId, with DirectFlag "T". Its fields
            // are filled by Fill_DirectData_FromChallan, which runs after Show.
            ABM_6.Forms.Order.frmSalesOrderIXTANIXNew ObjFrm = new Order.frmSalesOrderIXTANIXNew();
            ObjFrm.SaveFlag = "New";
            ObjFrm.Flag = "N";
            ObjFrm.strRefId = lngID;
            ObjFrm.DirectFlag = "T";
            ObjFrm.MdiParent = this.MdiParent;
            ObjFrm.Show();
            ObjFrm.Fill_DirectData_FromChallan();
        }
    }
}

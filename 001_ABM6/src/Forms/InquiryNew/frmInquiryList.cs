/*
 * Lists inquiry records of type "I" in a grid, filtered by period, category, complaint type,
 * engineer, priority, status, area, customer, product and assignment status. Each filter control's
 * change handler calls Fill_Filter, which does nothing until FilterFlag is "T"; otherwise it
 * builds an InvoiceFilter, and FillGv reads the rows into the shared table dt, binds it and
 * colours it through Set_Color_CalculateTotal. frmInquiryList_Activated either reloads everything
 * or, when a row was opened in a child form (GvId and intRow set), refreshes just that row on
 * return. Footer actions work either on the current row (edit, view, solution, delete, send
 * proposal) or on the rows ticked in grid column 0 (SMS, print, clear sequence); the SMS actions
 * also write a CSV copy of each message. Loops that colour, tick or save rows stop one row short,
 * because the grid keeps a trailing new row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ABM6_Account;
using ABM6_Item;
using Weldano;
using AmisysPeriodL;
using CMS_ComplaintNew.Defination;
using System.IO;
using ABM_6.Properties;

namespace ABM_6.Forms.InquiryNew
{
    public partial class frmInquiryList : Form
    {
        #region "Variable & Class Declaration Part"

        /// <summary>
        /// Index of the grid row last opened in a child form. Update_FillGV uses it to restore the
        /// current cell, and frmInquiryList_Activated resets it to -1 after a single-row refresh.
        /// </summary>
        public int intRow = 0;
        /// <summary>
        /// cm_id of the record last opened for edit, view, solution or proposal. A non-zero value
        /// makes the next activation refresh only that row instead of reloading the whole form.
        /// </summary>
        public long GvId = 0;
        string LogMessage = "";
        /// <summary>
        /// Gate for Fill_Filter: while it is "F", events raised by filling the combos do not query
        /// the database. frmInquiryList_Activated sets it to "T" only after every combo has a data
        /// source.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Data-layer object used for every read, delete and sequence update on this form.
        /// </summary>
        CMS_ComplaintNew.DataLayer.ComplaintDL ObjCompBL = new CMS_ComplaintNew.DataLayer.ComplaintDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Table bound to the grid. FillGv, DELETE_Function and Update_FillGV each replace this
        /// reference with a new table, so any code holding the old one sees stale rows.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Filter last built, either by Fill_Filter from the controls or by Update_FillGV with only
        /// EditId set.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter;
        #endregion

        
        #region "Button Cancel Click"

        /// <summary>
        /// Also used as the form's CancelButton, so Escape closes the form through this handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region "Form Event Part"

        public frmInquiryList()
        {
            InitializeComponent();
        }

        private void frmInquiryList_Load(object sender, EventArgs e) //Call when Form is Loaded.
        {
            try
            {
                // Makes Escape run btnCancel_Click.
                this.CancelButton = btnCancel;

                Weldano.AmiTheme2016.ApplyTheme(this);

                LogMessage = "frmInquiryList ~ frmInquiryList_Load() ~ End.";
                Program.oGlobal.objLog.WriteFormLog(LogMessage);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ frmInquiryList_Load() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }
        /// <summary>
        /// Fills the category combo and puts a "--------" entry with id 0 first, which means no
        /// category filter.
        /// </summary>
        public void FillCmbCompCategory()
        {
            try
            {
                DataTable dt = new DataTable();
                int intId = 0;
                // A placeholder row is added before the read, and row 0 is then overwritten. This
                // relies on ReadCategory adding the c_categoryname and c_id columns to the same
                // table; if either is missing, the assignment throws and the catch below reports
                // it.
                dt.Rows.Add();
                ObjCompBL.ReadCategory(ref dt);
                dt.Rows[0]["c_categoryname"] = "--------";
                dt.Rows[0]["c_id"] = "0";
                if (dt.Rows.Count > 0)
                {
                    cmbCmpCateGory.DisplayMember = "c_categoryname";
                    cmbCmpCateGory.ValueMember = "c_id";
                    cmbCmpCateGory.DataSource = dt;
                }
                // Selecting index 0 raises cmbCmpCateGory_SelectedIndexChanged, which loads the
                // complaint types for category 0 through FillCmbCompType.
                cmbCmpCateGory.SelectedIndex = intId;   
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ FillCmbCompCategory() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the complaint types of the selected category for type "I". It has no catch of its
        /// own, so a failed parse or read goes to the catch in cmbCmpCateGory_SelectedIndexChanged.
        /// </summary>
        public void FillCmbCompType()
        {
            Int64 CategoryId = long.Parse(cmbCmpCateGory.SelectedValue.ToString());
                DataTable dt = new DataTable();
                int intId = 0;
                // Row 0 becomes the "--------" entry with id 0, just as in FillCmbCompCategory.
                dt.Rows.Add();
                ObjCompBL.ReadCompType(ref dt, CategoryId ,"I");
                dt.Rows[0]["ct_comptype"] = "--------";
                dt.Rows[0]["ct_id"] = "0";
                if (dt.Rows.Count > 0)
                {
                    cmbcmoType.DisplayMember = "ct_comptype";
                    cmbcmoType.ValueMember = "ct_id";
                    cmbcmoType.DataSource = dt;
                }
            // Selecting the placeholder raises cmbcmoType_SelectedIndexChanged, so a category
            // change re-runs Fill_Filter once FilterFlag is "T".
            cmbcmoType.SelectedIndex = intId;   
        }

        /// <summary>
        /// Fills the engineer combo from the employee account group, with a "--------" entry of id
        /// 0 first. sendSMS_Eng later reads AD_CtMob1 from the selected bound row, so the table
        /// this read builds must carry that column.
        /// </summary>
        public void FillCmbEngineer()
        {
            try
            {
                DataTable dt = new DataTable();
                int intId = 0;
                dt.Rows.Add();
                Program.ObjAccountDL.Read_AccountNew_DataTable_inquiry(ref dt, 0, Program.oGlobal.GrpEmployee);
                dt.Rows[0]["am_accname"] = "--------";
                dt.Rows[0]["am_accid"] = "0";
                if (dt.Rows.Count > 0)
                {
                    cmbEngg.DisplayMember = "am_accname";
                    cmbEngg.ValueMember = "am_accid";
                    cmbEngg.DataSource = dt;
                }
                cmbEngg.SelectedIndex = intId;
            }
             catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);               
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
        /// <summary>
        /// Fills the priority combo with a "--------" entry first. Fill_Filter treats that text as
        /// no priority filter.
        /// </summary>
        public void FillCmbPriority()
        {
            try
            {
                DataTable dt = new DataTable();
                int intId = 0;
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
            cmbPriority.SelectedIndex = intId;   
            }
             catch (Exception ex)
            {
                LogMessage = "Err ~ frmCustomerComplain ~ FillCmbPriority() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the status combo for type "I" with a "--------" entry first. Fill_Filter treats
        /// that entry, or empty text, as no status filter.
        /// </summary>
        public void FillCmbStatus()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Rows.Add();
                ObjCompBL.ReadStatus(ref dt, "I");
                dt.Rows[0]["s_name"] = "--------";
                dt.Rows[0]["s_id"] = "0";
                if (dt.Rows.Count > 0)
                {
                    cmbStatus.DisplayMember = "s_name";
                    cmbStatus.ValueMember = "s_id";
                    cmbStatus.DataSource = dt;
                }
                cmbStatus.SelectedValue = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ FillCmbStatus() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the layout named "DBINQUIRYList". Turning off
        /// AutoGenerateColumns keeps the bound table from adding columns beyond that layout.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                AmiGridView.SetGridViewList("DBINQUIRYList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // This keeps a trailing new row in the grid, which is why the loops elsewhere stop
                // at Rows.Count - 1 and Set_Color_CalculateTotal styles that last row separately.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ frmInquiryList_Load() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads every filter control into a new InvoiceFilter and reloads the grid. It returns at
        /// once while FilterFlag is not "T", so handlers may call it freely during setup.
        /// </summary>
        public void Fill_Filter() // Fill Grid for Selected Parameters.
        {
            if (FilterFlag == "T")
            {
                ObjInvoiceFilter = new InvoiceFilter();
                
                ObjInvoiceFilter.FromDate = amisysPeriodL1.FromDate;
                ObjInvoiceFilter.ToDate = amisysPeriodL1.ToDate;

                ObjInvoiceFilter.Type = "I";
                // Category and type come from SelectedValue, so both combos must already be bound;
                // the "--------" entries give 0.
                ObjInvoiceFilter.CategoryId = int.Parse(cmbCmpCateGory.SelectedValue.ToString());
                ObjInvoiceFilter.CTypeId = int.Parse(cmbcmoType.SelectedValue.ToString());
                
                // The engineer id is set only when the combo has items; otherwise it keeps
                // InvoiceFilter's default.
                if(cmbEngg.Items.Count  > 0)
                    ObjInvoiceFilter.EnggId = long.Parse(cmbEngg.SelectedValue.ToString());
                
                ObjInvoiceFilter.ProductId = alstItem.SelId;

                // The customer id is passed only when the picker shows text, so a cleared picker
                // leaves CustId at its default even if SelId still holds a number.
                if (alstCustomer.SelText != "")
                {
                ObjInvoiceFilter.CustId = alstCustomer.SelId;
                }

                if (txtComNo.Text.Length > 0)
                ObjInvoiceFilter.InvoiceNo = txtComNo.Text.ToString();
                else
                ObjInvoiceFilter.InvoiceNo = "";
                
                // Both inner branches pass the combo text as is; only the placeholder or empty
                // text becomes "", meaning no status filter.
                if (cmbStatus.Text != "--------" && cmbStatus.Text !="")
                {
                    if (cmbStatus.Text == "Pending")
                        ObjInvoiceFilter.Status = "Pending";
                    else
                        ObjInvoiceFilter.Status = cmbStatus.Text;
                }
                else
                ObjInvoiceFilter.Status = "";

                if (txtVersion.Text != "")
                ObjInvoiceFilter.Version = txtVersion.Text.ToString();
                else
                ObjInvoiceFilter.Version = "";

                // Only the "--------" entry clears the priority; any other text, including empty,
                // is passed as is.
                if (cmbPriority.Text != "--------")
                ObjInvoiceFilter.Priority = cmbPriority.Text.ToString();
                else
                ObjInvoiceFilter.Priority = "";

                if (txtArea.Text != "")
                ObjInvoiceFilter.Area = txtArea.Text.ToString();
                else
                ObjInvoiceFilter.Area = "";

                // Maps the assignment combo to a code: "Pending" gives "P", "Assigned" gives "C",
                // and "---ALL---" or anything else gives "A".
                if (cmbAssSatatus.Text == "Pending")
                    ObjInvoiceFilter.AssignStatus = "P";
                else if (cmbAssSatatus.Text == "Assigned")
                    ObjInvoiceFilter.AssignStatus = "C";
                else
                    ObjInvoiceFilter.AssignStatus = "A";
                
                FillGv(ObjInvoiceFilter);
            }
        }

        /// <summary>
        /// Reads every inquiry matching the filter into a fresh table, binds it to the grid and
        /// recolours the rows. Any failure in the read, the binding or the colouring is reported by
        /// the catch.
        /// </summary>
        public void FillGv(InvoiceFilter ObjInvoiceFilter) //Fill Grid with Whole Data.
        {
            try
            {
                // A new table is created each time, so rows removed or replaced by DELETE_Function
                // and Update_FillGV are lost at the next filter.
                dt = new DataTable();
                ObjCompBL.ReadAllInquiry(ref dt, "I", ObjInvoiceFilter);
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ frmInquiryList_Load() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Colours each data row by its values and then gives the trailing new row the program-wide
        /// last-row colours. It expects the columns cm_remarks, sl_taskstatus, EnggName, cm_intype,
        /// RefId, cm_complainno, Pdate and PcmpNo to exist in the grid.
        /// </summary>
        public void Set_Color_CalculateTotal() //Set Color for Grid.
        {
            for (int i = 0; i < dataGridView1.Rows.Count-1; i++)
            {

                // Any non-empty remark marks the remark cell red. The "Close" branch below then
                // repaints that cell light green, so a closed row with a remark shows no red.
                if (dataGridView1["cm_remarks", i].Value.ToString() != "")
                {
                    dataGridView1["cm_remarks", i].Style.BackColor = System.Drawing.Color.Red;
                }
                                    
                // Only the first matching status colours the row. "CF" and "Open" share light
                // blue, and the EnggName "0" check runs only when no status matched.
                if (dataGridView1["sl_taskstatus", i].Value.ToString() == "Close")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                    dataGridView1["cm_remarks", i].Style.BackColor = System.Drawing.Color.LightGreen;
                    
                }
                else if (dataGridView1["sl_taskstatus" , i].Value.ToString() == "CF")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                }
                else if (dataGridView1["sl_taskstatus", i].Value.ToString() == "Open")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                }
                else if (dataGridView1["sl_taskstatus", i].Value.ToString() == "Development")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                }
                else if (dataGridView1["sl_taskstatus", i].Value.ToString() == "Training" )
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Cyan;
                }
                else if (dataGridView1["sl_taskstatus", i].Value.ToString() == "CF/Payment")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightSeaGreen;
                }
                else if (dataGridView1["EnggName", i].Value.ToString() == "0")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                }

                // cm_intype "A" flags just the complaint-number cell in red, whatever the row
                // colour.
                if (dataGridView1["cm_intype", i].Value.ToString() == "A")
                {
                    dataGridView1["cm_complainno", i].Style.BackColor = System.Drawing.Color.Red;
                    
                }

                // A RefId greater than 0 marks the Pdate and PcmpNo cells light green;
                // btnSend_Click treats the same value as a proposal already sent.
                if (dataGridView1["RefId", i].Value != null && dataGridView1["RefId", i].Value.ToString() != "")
                {
                    long RefId1 = System.Convert.ToInt64(dataGridView1["RefId", i].Value.ToString());
                    if (RefId1 > 0)
                    {
                        dataGridView1["Pdate", i].Style.BackColor = System.Drawing.Color.LightGreen;
                        dataGridView1["PcmpNo", i].Style.BackColor = System.Drawing.Color.LightGreen;
                    }
                }
            }
            // Styles the grid's final row, which is the trailing new row while AllowUserToAddRows
            // stays true.
            dataGridView1.Rows[dataGridView1.Rows.Count-1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dataGridView1.Rows[dataGridView1.Rows.Count-1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
        }

        /// <summary>
        /// Runs each time the form gains focus, including the return from a child form opened from
        /// a row.
        /// </summary>
        private void frmInquiryList_Activated(object sender, EventArgs e) //Call when Focus reached on Form.
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this,Program.LstUserRights);
                CancelButton = btnCancel;
                // The edit, view, solution and send handlers set GvId and intRow before opening
                // their child form, so the return refreshes only that row. Resetting them
                // afterwards makes the next activation do a full reload.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                }
                else
                {
                    // The default range runs from 1 April of Year1 to 31 March of Year2. For
                    // example, Year1 2023 and Year2 2024 give 01-04-2023 to 31-03-2024. The
                    // dd-MM-yyyy text is parsed as such whatever the current culture.
                    amisysPeriodL1.FromDate = DateTime.ParseExact("01-04-" + Program.Year1.ToString(), "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amisysPeriodL1.ToDate = DateTime.ParseExact("31-03-" + Program.Year2.ToString(), "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The Period property is set to DATEWISE and then to MONTHWISE, so the control
                    // ends in MONTHWISE with the month set to all.
                    amisysPeriodL1.Period = "DATEWISE";
                    amisysPeriodL1.Period = "MONTHWISE";
                    amisysPeriodL1.Month = "-------All-------";
                    AddColumn();
                    // Filling the category combo also fills the complaint types through its change
                    // event. FilterFlag is "F" only on the first activation; on later full reloads
                    // it is still "T", so these refills can trigger Fill_Filter before the final
                    // call below.
                    FillCmbCompCategory();
                    FillCmbEngineer();
                    FillCmbPriority();
                    FillCmbStatus();
                    cmbPrintList.Items.Clear();
                    cmbPrintList.Items.Add("Cmp AreaWise List");
                    cmbPrintList.Items.Add("Cmp DateWise List");
                    cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                    cmbAssSatatus.Items.Clear();
                    cmbAssSatatus.Items.Add("---ALL---");
                    cmbAssSatatus.Items.Add("Assigned");
                    cmbAssSatatus.Items.Add("Pending");
                    cmbAssSatatus.Text = cmbAssSatatus.Items[0].ToString();
                    
                    // Enabled only after all combos are bound, because Fill_Filter parses their
                    // SelectedValue.
                    FilterFlag = "T";
                    Fill_Filter();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ frmInquiryList_Activated : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        #endregion

        #region "Button Function Part"

        /// <summary>
        /// Opens the current row's record in frmInquiryNew for editing. It records the row and its
        /// cm_id so the next activation reloads just that record.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e) //btnEdit Click Function.
        {
            try
            {
                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("No Record Found");
                    Program.oGlobal.objLog.WriteLog("No record.");
                    return;
                }

                DataGridViewRow CurrentRowofGV = new DataGridViewRow();
                CurrentRowofGV = dataGridView1.CurrentRow;
                intRow = CurrentRowofGV.Index;
                // GvId is stored on the form, not only passed to the child, because
                // frmInquiryList_Activated reads it when focus comes back.
                GvId = Convert.ToInt64(dataGridView1["cm_id", CurrentRowofGV.Index].Value.ToString());

                frmInquiryNew ObjfrmInq = new frmInquiryNew();
                    ObjfrmInq.SaveFlag = "Edit";
                    ObjfrmInq.CompId = GvId;
                    ObjfrmInq.MdiParent = this.MdiParent;
                    ObjfrmInq.Show();
                    // The controls are filled after Show, using the CompId set just above.
                    ObjfrmInq.Fill_ControlsWithData();
            }
             catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ btnEdit_Click : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the current row in frmInquiryNew in "View" mode. Like edit, it sets GvId and
        /// intRow, so returning to the form refreshes that row.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e) //btnView Click Function.
        {
            try
            {
                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("No Record Found");
                    Program.oGlobal.objLog.WriteLog("No record.");
                    return;
                }

                DataGridViewRow CurrentRowofGV = new DataGridViewRow();
                CurrentRowofGV = dataGridView1.CurrentRow;


                intRow = CurrentRowofGV.Index;
                GvId = Convert.ToInt64(dataGridView1["cm_id", CurrentRowofGV.Index].Value.ToString());                

                frmInquiryNew ObjfrmInq = new frmInquiryNew();
                    ObjfrmInq.SaveFlag = "View";
                    ObjfrmInq.CompId = GvId;
                    ObjfrmInq.Show();
                    ObjfrmInq.MdiParent = this.MdiParent;
                    ObjfrmInq.Fill_ControlsWithData();
            }
             catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ btnView_Click : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks for confirmation and calls DELETE_Function only on Yes.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e) //btnDelete Click Function.
        {
            try
            {
                DialogResult dlg;

                dlg = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (dlg)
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
                LogMessage = "Err ~ frmInquiryList ~ btnDelete_Click() : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the current row's record and removes it from dt without re-reading the filter.
        /// Records whose sl_srno is anything other than "0" are refused.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {

                DataGridViewRow CurrentRowofGV = new DataGridViewRow();
                CurrentRowofGV = dataGridView1.CurrentRow;

                Int64 cm_id ;

                cm_id = Convert.ToInt64(dataGridView1["cm_id", CurrentRowofGV.Index].Value.ToString());
                string SrNo = dataGridView1["sl_srno", CurrentRowofGV.Index].Value.ToString();

                if (SrNo != "0")
                {
                    MessageBox.Show("Record Can Not be Deleted...");
                    return;
                }

                // The data layer reports success as 1; any other value leaves the grid untouched.
                int result = ObjCompBL.Delete(cm_id);

                if (result == 1)
                {
                    MessageBox.Show("Record Deleted Successfully");
                }
                else
                {
                    MessageBox.Show("Record is not Deleted ");
                    return;
                }

                // Finds the row by cm_id in the bound table, removes it, and then re-sorts the
                // table by cm_date and cm_compno ascending.
                DataRow[] result1 = dt.Select("cm_id='" + cm_id + "'");
                int j = dt.Rows.IndexOf(result1[0]);
                dt.Rows.RemoveAt(j);

                //***--------***//Set_Data Sequence to DataTable
                DataView dv = new DataView(dt);
                dv.Sort = " cm_date Asc, cm_compno Asc";
                // ToTable returns a new table, so dt is replaced and rebound instead of being
                // edited in place.
                dt = dv.ToTable();

                dataGridView1.DataSource = dt;
                cm_id = 0;

                Set_Color_CalculateTotal();
            }
             catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ DELETE_Function() : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-reads the single record GvId by passing only EditId in the filter. It swaps the fresh
        /// row into dt, re-sorts, rebinds and puts the current cell back on row intRow.
        /// </summary>
        public void Update_FillGV()
        {
            try
            {
                DataTable dt_GV = new DataTable();

                ObjInvoiceFilter = new InvoiceFilter();
                ObjInvoiceFilter.EditId = GvId;

                ObjCompBL.ReadAllInquiry(ref dt_GV, "I", ObjInvoiceFilter);

                // If the read returns no row, the old row stays in dt and is only re-sorted.
                if (dt_GV.Rows.Count > 0)
                {
                    // If dt has no row with this id, result1 is empty and indexing it throws into
                    // the catch below.
                    DataRow[] result1 = dt.Select("cm_id='" + GvId + "'");
                    int i = dt.Rows.IndexOf(result1[0]);
                    dt.Rows.RemoveAt(i);

                    // ImportRow copies the fresh row into dt, which is appended at the end until
                    // the sort below reorders it.
                    dt.ImportRow(dt_GV.Rows[0]);
                }

                //***--------***//Set_Data Sequence to DataTable
                DataView dv = new DataView(dt);
                dv.Sort = " cm_date Asc, cm_compno Asc";
                dt = dv.ToTable();

                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();

                // This restores the row by position, not by id, so after the re-sort it selects
                // whichever record now sits at that index.
                dataGridView1.CurrentCell = dataGridView1[0, intRow];
            }
             catch (Exception ex)
            {
                LogMessage = "Err ~ frmCustomerComplain ~ cmbCmpCateGory_SelectedIndexChanged() : " + ex.Message + "Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
   
        /// <summary>
        /// Reloads the complaint types for the newly chosen category, and that reload then
        /// refilters the grid.
        /// </summary>
        private void cmbCmpCateGory_SelectedIndexChanged(object sender, EventArgs e) //CmbCompCategory SelectedIndexChanged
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

        private void cmbcmoType_SelectedIndexChanged(object sender, EventArgs e) //cmbCType SelectedIndexChanged
        {
                if (FilterFlag == "T")
                    Fill_Filter();
        }

        private void btnFilter_Click(object sender, EventArgs e) //btnFilter Click Function.
        {
                if (FilterFlag == "T")
                    Fill_Filter();
        }

        private void alstCustomer_SelIndexChanged()
        {
            if (FilterFlag == "T")
                Fill_Filter();
        }

        private void cmbEngg_SelectedIndexChanged(object sender, EventArgs e) //cmbEngg SelectedIndexChanged
        {
            try
            {
                if (FilterFlag == "T")
                    Fill_Filter();
            }
             catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ cmbEngg_SelectedIndexChanged : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e) //cmbStatus SelectedIndexChanged
        {
            try
            {
                if (FilterFlag == "T")
                    Fill_Filter();
            }
             catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ cmbStatus_SelectedIndexChanged : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmInquirystatusNew for the current row with its cm_id, engineer id and area. It
        /// returns when only the trailing new row exists.
        /// </summary>
        private void btnSolution_Click(object sender, EventArgs e) //btnSolution Click Event
        {
            try
            {
                if (dataGridView1.Rows.Count <= 1)
                {
                    MessageBox.Show("No Record Found");
                    Program.oGlobal.objLog.WriteLog("No record.");
                    return;
                }
                DataGridViewRow CurrentRowofGV = new DataGridViewRow();
                CurrentRowofGV = dataGridView1.CurrentRow;

                intRow = CurrentRowofGV.Index;
                long EnggId = 0;
                string SArea = "";
                GvId = Convert.ToInt64(dataGridView1["cm_id", CurrentRowofGV.Index].Value.ToString());
                // The engineer id goes through Convert.ToInt32, so the cell must hold a whole
                // number within the int range.
                EnggId = Convert.ToInt32(dataGridView1["sl_enggid", CurrentRowofGV.Index].Value.ToString());
                SArea = dataGridView1["Area", CurrentRowofGV.Index].Value.ToString();

                string status = dataGridView1["sl_taskstatus", CurrentRowofGV.Index].Value.ToString();

                frmInquirystatusNew ObjfrmSQ = new frmInquirystatusNew();

                // FlagCount is set to 1 for every status except "UnSolved"; for "UnSolved" it
                // keeps the child form's default.
                if (status != "UnSolved")
                {
                    ObjfrmSQ.FlagCount = 1;
                }
                    
                ObjfrmSQ.CompId = GvId;
                ObjfrmSQ.EId = EnggId;
                ObjfrmSQ.Area = SArea;
                ObjfrmSQ.SType = "I";
                ObjfrmSQ.SaveFlag = "New";
                ObjfrmSQ.MdiParent = this.MdiParent;
                ObjfrmSQ.Show();
             }
            catch (Exception ex)
            {
                // Errors here are shown but not written to the exception log.
                MessageBox.Show("Err ~ frmInquiryList ~ btnSolution_Click" + ex.Message);
            }
        }

        /// <summary>
        /// It does not check FilterFlag itself, but Fill_Filter checks it, so the effect matches
        /// the other handlers.
        /// </summary>
        private void cmbPriority_SelectedIndexChanged(object sender, EventArgs e) //cmbPiority SelectedIndexChanged
        {
            try
            {
                Fill_Filter();
            }
             catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ cmbPiority_SelectedIndexChanged : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticks or clears column 0 on every row except the trailing new row, following the
        /// checkbox state after the click.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int rowCount;

                if (chkSelectAll.Checked == true)
                {
                    rowCount = dataGridView1.Rows.Count; 
                    for (int i = 0; i < rowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    rowCount = dataGridView1.Rows.Count; 
                    for (int i = 0; i < rowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
             }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ chkSelectAll_Click " + ex.Message + " Source : " + ex.Message;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        
        }

        /// <summary>
        /// Sends the "resolved" message text, because any type other than "Complaint" selects it in
        /// sendSMS.
        /// </summary>
        private void btnsms_Click(object sender, EventArgs e)
        {
            sendSMS("Solved");
        }
        /// <summary>
        /// Sends one SMS per customer of the ticked rows to each of their up to three mobile
        /// numbers and writes one CSV copy per customer. SMSType "Complaint" selects the
        /// registration text; any other value selects the resolved text.
        /// </summary>
        public void sendSMS(string SMSType)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string strCmpIds = "";
                int Flag = 0;
                string Message = "";

                // Rows with column 0 ticked add their cm_id, so ids 12 and 15 give "12,15," and
                // the trim below gives "12,15". The new row's empty cell converts to false.
                for (int z = 0; z < rowCount; z++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, z].Value) == true)
                    {
                        long id = 0;
                        id = long.Parse(dataGridView1["cm_id", z].Value.ToString());
                        strCmpIds = strCmpIds + id.ToString() + ",";
                        Flag++;
                    }
                }

                if (Flag > 0)
                {
                    strCmpIds = strCmpIds.Substring(0, strCmpIds.Length - 1);
                }
                else
                {
                    strCmpIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                List<Cust_Comp> lstCustomer = new List<Cust_Comp>();
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();

                if (strCmpIds != "")
                {
                    // Returns one entry per customer of the listed records. The message loop runs
                    // over these entries, not over the ticked rows.
                    lstCustomer = ObjCompBL.ReadAll_SelectedCustomerNum(ref lstAccount,strCmpIds);
                    
                    for (int j = 0; j < lstCustomer.Count; j++)
                    {
                        string strMsg = "";
                        if (SMSType == "Complaint")
                        {
                            strMsg = "Dear Customer, your complaint is registered with us. " +
                                    "Your complaint number is " + lstCustomer[j].Prefix__cm_prefix + "-" + lstCustomer[j].CompNo__cm_compno +
                                    " , same shall be attended shortly. Thank You.. Fabrikam Labs";
                        }
                        else
                        {
                            strMsg = "Thanks for contacting Fabrikam Support, your complaint nubmer " +
                                    lstCustomer[j].Prefix__cm_prefix + "-" + lstCustomer[j].CompNo__cm_compno +
                                    " is resolved. Feel free to call Fabrikam at 555-0100 for any further support.";
                        }

                        string strMsg2 = strMsg;
                        string strMobileNo1 = "";
                        string strMobileNo2 = "";
                        string strMobileNo3 = "";
                        int intFlag = 0;

                        // Each non-empty number gets the same text. Message keeps only the last
                        // gateway reply, and that is the reply shown further down.
                        if (lstCustomer[j].MobNo__cm_mobno != null && lstCustomer[j].MobNo__cm_mobno.ToString() != "")
                        {
                            strMobileNo1 = lstCustomer[j].MobNo__cm_mobno.ToString();
                            intFlag++;
                            Message = Weldano.sms.SendSMS_GateWay_New(strMobileNo1, strMsg2, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }

                        if (lstCustomer[j].MobNo2__cm_mobno2 != null && lstCustomer[j].MobNo2__cm_mobno2.ToString() != "")
                        {
                            strMobileNo2 = lstCustomer[j].MobNo2__cm_mobno2.ToString();
                            intFlag++;
                            Message = Weldano.sms.SendSMS_GateWay_New(strMobileNo2, strMsg2, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }

                        if (lstCustomer[j].MobNo3__cm_mobno3 != null && lstCustomer[j].MobNo3__cm_mobno3.ToString() != "")
                        {
                            strMobileNo3 = lstCustomer[j].MobNo3__cm_mobno3.ToString();
                            intFlag++;
                            Message = Weldano.sms.SendSMS_GateWay_New(strMobileNo3, strMsg2, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        }

                        // A customer with no number is reported and skipped, and the run goes on
                        // to the next customer.
                        if (intFlag == 0)
                        {
                            MessageBox.Show("Mobile Number Is Not Valid..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            continue;
                        }

                        MessageBox.Show(Message);

                        // The BaseDirectory path normally ends in a separator. The existence
                        // checks add another one, which Windows path handling treats as a single
                        // separator.
                        string strPath = AppDomain.CurrentDomain.BaseDirectory;
                        if (!Directory.Exists(strPath + "\\SMS"))
                        {
                            Directory.CreateDirectory(strPath + "\\SMS");
                        }
                        if (!Directory.Exists(strPath + "\\SMS\\Outbox"))
                        {
                            Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                        }

                        string strFileTime;

                        // Builds a timestamp of four-digit year, two-digit month and day, an
                        // underscore, then two-digit hour, minute and second.
                        strFileTime = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") +
                                      DateTime.Now.Date.Day.ToString("00") + "_" +
                                      DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") +
                                      DateTime.Now.Second.ToString("00");

                        // The name is the company code, the timestamp and the complaint number, so
                        // two sends for one complaint in the same second target the same file.
                        string strFileName = strPath + "SMS\\Outbox\\" +
                                             Program.CmpCode.ToString() + "_" + strFileTime + "_" +
                                             lstCustomer[j].CompNo__cm_compno.ToString() +
                                             ".csv";

                        // FileMode.Create overwrites an existing file with this name.
                        FileStream objFileStream = new FileStream(strFileName, FileMode.Create, FileAccess.Write);
                        StreamWriter objStreamWriter = new StreamWriter((Stream)objFileStream);
                        // The CSV line starts with the first mobile number only, so it begins with
                        // a comma when only the second or third number was set.
                        strMsg2 = strMobileNo1 + ',' + strMsg2;
                        objStreamWriter.WriteLine(strMsg2);

                        objStreamWriter.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~  frmListInvoice ~ SendSMS :" + ex.Message);
            }
        }

        /// <summary>
        /// Wired to the Comp SMS button; it sends the registration text.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            sendSMS("Complaint");
        }

        /// <summary>
        /// Wired to the area box's TextChanged, so every text change, including one written by the
        /// area picker, refilters the grid.
        /// </summary>
        private void txtReportBy_TextChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
                Fill_Filter();
        }

        /// <summary>
        /// Opens an area picker from keyword group 3 on any key pressed in the area box. A letter
        /// key (key values 65 to 90, A to Z) is passed as the starting search text.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                LogMessage = "frmAccountNew ~ btnArea_Click() ~ Start.";
                Program.oGlobal.objLog.WriteLog(LogMessage);


                AmisysItem item;

                frmList ObjfrmList = new frmList();
                ObjfrmList.strKeyCode = "Area";
                ObjfrmList.intKeyNo = 3;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstkeyword = new List<Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(3);
                List<AmisysItem> newList = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    newList.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }

                ObjfrmList.Myitems = newList;
                // The picker is placed relative to the gbWork group box, 230 pixels right of its
                // left edge.
                ObjfrmList.X_Axis = gbWork.Location.X + 230;
                ObjfrmList.Y_Axis = gbWork.Location.Y;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;


                ObjfrmList.ShowDialog();
                item = ObjfrmList.SelItem;
                // Writing the chosen text raises TextChanged, which refilters by the new area. The
                // Tab keystroke then moves focus out of the box.
                txtArea.Text = item.Text;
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
        /// Opens a product picker from keyword group 60, placed like the area picker. It passes
        /// whether Enter was pressed; the chosen item is read but not written to any control.
        /// </summary>
        private void txtProduct_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem item;

            frmList ObjfrmList = new frmList();
            ObjfrmList.strKeyCode = "Product";
            ObjfrmList.intKeyNo = 60;

            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                ObjfrmList.InputText = e.KeyCode.ToString();
            }

            List<Keyword> lstkeyword = new List<Keyword>();
            lstkeyword = Program.ObjKeywordDL.FillList(60);
            List<AmisysItem> newList = new List<AmisysItem>();
            for (int i = 0; i < lstkeyword.Count; i++)
            {
                newList.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
            }

            ObjfrmList.Myitems = newList;
            ObjfrmList.X_Axis = gbWork.Location.X + 570;
            ObjfrmList.Y_Axis = gbWork.Location.Y;
            ObjfrmList.W_Width = 250;
            ObjfrmList.H_Height = 300;

            if (e.KeyCode == Keys.Return)
                ObjfrmList.EnterKeyPressed = true;
            else
                ObjfrmList.EnterKeyPressed = false;


            ObjfrmList.ShowDialog();
            item = ObjfrmList.SelItem;
            SendKeys.Send("{TAB}");
        }

        private void cmbEngineer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
                Fill_Filter();
        }

        /// <summary>
        /// Opens the current row's folder under the "bugPath" setting plus the current year. The
        /// folder name is "I_", the complaint number, "_" and the date as dd-MM-yy; if that is
        /// missing, the same name with "_Solved" appended is tried.
        /// </summary>
        private void pbOpen_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath;

                // Reads the Common section's bugPath from the company INI file, passing a fixed
                // path as the last argument.
                strPath = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "bugPath", @"D:\jdoe\01 - ABM-6.2 Exes\");

                strPath = strPath + Program.CurrentYear + "\\";

                string strPath2;
                strPath2 = strPath;
                string strCmpNo;
                string strCustCode;
                string strDate;

                strCmpNo = dataGridView1["cm_complainno", dataGridView1.CurrentRow.Index].Value.ToString();
                strCustCode = dataGridView1["CustCode", dataGridView1.CurrentRow.Index].Value.ToString();
                strDate = Convert.ToDateTime(dataGridView1["cm_date", dataGridView1.CurrentRow.Index].Value.ToString()).ToString("dd-MM-yy");

                strPath = strPath + "I_" + strCmpNo + "_" + strDate;

                if (!Directory.Exists(strPath))
                {
                    strPath = strPath + "_Solved";
                }

                if (!Directory.Exists(strPath))
                {
                    MessageBox.Show("Folder Not Found");
                    return;
                }

                // Process.Start on a folder path opens it in the Windows shell.
                System.Diagnostics.Process.Start(strPath);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ pbOpen_Click : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows a report for the ticked visible rows, passing their cm_ids as the comma-joined
        /// parameter "strIds1". The report file is DailyReport.rpt or, for "Cmp DateWise List",
        /// DailyReportDateWise.rpt.
        /// </summary>
        public void Print_AreaWiseList()
        {
            string strCmpIds = "";
            int rowCount = dataGridView1.Rows.Count - 1;

            DateTime datefrom = DateTime.Now;
            DateTime dateTo = DateTime.Now;
            int Flag = 0;

            long[] Ids = new long[rowCount];


            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long id = 0;
                    // Hidden rows are skipped even when ticked.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        id = long.Parse(dataGridView1["cm_id", i].Value.ToString());
                        strCmpIds = strCmpIds + id.ToString() + ",";
                        Ids[Flag] = id;
                        Flag++;
                    }
                }
            }

            if (Flag > 0)
            {
                if (strCmpIds.Length > 0)
                    strCmpIds = strCmpIds.Substring(0, strCmpIds.Length - 1);
            }
            else
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            rptViewer rpv1 = new rptViewer();
            rpv1.ReportName = "DailyReport.rpt";

            if (cmbPrintList.Text == "Cmp AreaWise List")
            {
                rpv1.ReportName = "DailyReport.rpt";
            }
            else if (cmbPrintList.Text == "Cmp DateWise List")
            {
                rpv1.ReportName = "DailyReportDateWise.rpt";
            }

            string strDate = "From :  " + datefrom.ToShortDateString() + "   To :  " + dateTo.ToShortDateString();
            rpv1.ReportPath = Program.oGlobal.RptPath;

            List<AmisysItem> Params = new List<AmisysItem>();
            Params.Add(new AmisysItem("strIds1", 0, strCmpIds, 0));
            rpv1.ParameterList = Params;
            rpv1.Show();

            // Clears every tick after the report opens, so the next action starts with nothing
            // selected.
            chkSelectAll.Checked = false;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                dataGridView1[0, i].Value = 0;
            }
        }

        /// <summary>
        /// Runs before the customer list opens: it places the list below the filters and limits it
        /// to the customer account group of the company.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            alstCustomer.X_Axis = gbWork.Location.X + 345;
            alstCustomer.Y_Axis = gbWork.Location.Y+170;
            alstCustomer.objCmp = Program.MyCmp2;
            alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString(); 
        }

        /// <summary>
        /// Both print choices call the same method, which picks the report file from cmbPrintList
        /// itself.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (cmbPrintList.Text == "Cmp AreaWise List")
            {
                Print_AreaWiseList();
            }
            else if (cmbPrintList.Text == "Cmp DateWise List" )
            {
                Print_AreaWiseList();
            }
        }

        /// <summary>
        /// A double-click acts like the Solution button on the current row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            btnSolution_Click(sender, e);
        }
        /// <summary>
        /// Opens the folder for today under the "dailyPath" setting, named dd-MM-yy, and creates it
        /// first if needed.
        /// </summary>
        private void pbOpen1_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath;
                strPath = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "dailyPath", @"D:\jdoe\01 - ABM-6.2 Exes\");

                DateTime dtNow = DateTime.Now;
                string strDate = "";
                strDate = dtNow.ToString("dd-MM-yy");

                strPath = strPath + strDate + "\\";
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                
                System.Diagnostics.Process.Start(strPath);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ pbOpen1_Click : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pbOpen2_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath;
                strPath = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "dailyPath", @"D:\jdoe\01 - ABM-6.2 Exes\");

                // AddDays(-1) gives yesterday's folder name, and it rolls back correctly across
                // month and year starts.
                DateTime dtNow = DateTime.Now.AddDays(-1);
                string strDate = "";
                strDate = dtNow.ToString("dd-MM-yy");

                strPath = strPath + strDate + "\\";
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }

                System.Diagnostics.Process.Start(strPath);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmInquiryList ~ pbOpen2_Click : " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With KeyPreview on, Enter pressed in any control of the form refilters the grid.
        /// </summary>
        private void frmInquiryList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {   
                if (FilterFlag == "T")
                    Fill_Filter();
            }
        }
        private void txtProduct_TextChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
                Fill_Filter();
        }

        /// <summary>
        /// Keeps the grid read-only except column 0 and the cm_tempsrno sequence column, and
        /// neither is editable on the trailing new row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView1.ReadOnly = true;
            if (dataGridView1.CurrentRow.Index != dataGridView1.Rows.Count - 1)
            {
                if (e.ColumnIndex == 0) //chkSelectAll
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
        /// After confirmation, clears the stored sequence of the ticked records. On a result of 1
        /// it refilters, so the grid shows the cleared values.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            DialogResult dlg;

            dlg = MessageBox.Show("Are You sure want to clear sequence", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            switch (dlg)
            {
                case DialogResult.Yes:

                    string strCmpIds = "";
                    int Flag = 0;

                    // The ids are gathered as in sendSMS, for example "12,15" for two ticked rows.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            long id = 0;
                            id = long.Parse(dataGridView1["cm_id", i].Value.ToString());
                            strCmpIds = strCmpIds + id.ToString() + ",";
                            Flag++;
                        }
                    }

                    if (Flag > 0)
                    {
                        strCmpIds = strCmpIds.Substring(0, strCmpIds.Length - 1);
                    }
                    else
                    {
                        strCmpIds = "";
                        MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    int Result = ObjCompBL.Clear_Sequence(strCmpIds);

                    if (Result == 1)
                    {
                        Fill_Filter();
                        MessageBox.Show("Cleared Successfully");
                    }

                    break;

                case DialogResult.No:
                    break;
            }
        }

        /// <summary>
        /// Every real row with a sequence is saved with its cm_id and its cm_tempsrno sequence
        /// number; a row with an empty sequence cell is skipped.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            List<AmisysItem> objCompList = new List<AmisysItem>();

            // The trailing new row is left out by stopping at Rows.Count - 1.
            for (int i = 0; i < dataGridView1.Rows.Count-1; i++)
            {
                if (Convert.ToString(dataGridView1["cm_tempsrno", i].Value) == "")
                    continue;
                AmisysItem objComp = new AmisysItem();
                objComp.Value = long.Parse(dataGridView1["cm_id", i].Value.ToString());
                // long.Parse needs the cell to hold a whole number; CheckKeyDigitForRCPT limits
                // typing to digits, backspace and '-'.
                objComp.Value2 = long.Parse(dataGridView1["cm_tempsrno", i].Value.ToString());

                objCompList.Add(objComp);
            }
            // Any result other than 1 gives no message.
            int result = ObjCompBL.Set_Sequence(objCompList);

            if (result == 1)
            {
                MessageBox.Show("Sequence Set Successfully");
            }
        }

        /// <summary>
        /// Adds the digit filter to the editing control each time a cell starts editing.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigitForRCPT);
        }

        /// <summary>
        /// Lets through only digits, backspace (char 8) and '-' (char 45); any other key, such as
        /// 'a', is marked handled and so discarded.
        /// </summary>
        public static void CheckKeyDigitForRCPT(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && (Convert.ToInt32(e.KeyChar) != 8) && (Convert.ToInt32(e.KeyChar) != 45))
        {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void chkSeq_CheckedChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
                Fill_Filter();
        }

        private void cmbAssSatatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
                Fill_Filter();   
        }

        private void btnEngSMS_Click(object sender, EventArgs e)
        {
            sendSMS_Eng();
        }
        /// <summary>
        /// Sends the engineer chosen in cmbEngg one SMS listing the ticked records, after a Yes/No
        /// preview, and writes a CSV copy named after the engineer.
        /// </summary>
        public void sendSMS_Eng()
        {
            try
            {
                // The "--------" entry has id 0, so an engineer must be chosen first.
                if (int.Parse(cmbEngg.SelectedValue.ToString()) == 0)
                {
                 MessageBox.Show("Select EngName First");
                    cmbEngg.Focus();
                    return;
                }

                string SMSMobileNo = "";
                // The selected item is a row of the table built by FillCmbEngineer, which is where
                // AD_CtMob1 comes from.
                DataRowView selectedRowView = (DataRowView)cmbEngg.SelectedItem;
                DataRow row = selectedRowView.Row;

                SMSMobileNo = row["AD_CtMob1"].ToString();
                if (SMSMobileNo.Length == 0)
                {
                    MessageBox.Show("Enter munmber in engineer account");
                    return ;
                }

                int rowCount = dataGridView1.Rows.Count;
                string strCmpIds = "";
                int Flag = 0;
                string Message = "";

                for (int z = 0; z < rowCount; z++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, z].Value) == true)
                    {
                        long id = 0;
                        id = long.Parse(dataGridView1["cm_id", z].Value.ToString());
                        strCmpIds = strCmpIds + id.ToString() + ",";
                        Flag++;
                    }
                }

                if (Flag > 0)
                {
                    strCmpIds = strCmpIds.Substring(0, strCmpIds.Length - 1);
                }
                else
                {
                    strCmpIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                DataTable dt = new DataTable();

                // Each returned row supplies one line of the SMS from its Message column.
                ObjCompBL.ReadAllComplain_SMS(ref dt ,strCmpIds);

                string strMsg = "";
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    strMsg = strMsg + dt.Rows[j]["Message"].ToString() + Environment.NewLine;
                }

                // Trim removes the newline left after the last line.
                strMsg = strMsg.Trim();
                
                // The preview shows the text with the mobile number as its caption. No returns
                // before anything is sent or written.
                switch (MessageBox.Show(strMsg.ToString(), SMSMobileNo.ToString(), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        Message = Weldano.sms.SendSMS_GateWay_New(SMSMobileNo, strMsg, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
                        break;

                    case DialogResult.No:
                        return;
                }

                MessageBox.Show(Message);

                string strPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!Directory.Exists(strPath + "\\SMS"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS");
                }
                if (!Directory.Exists(strPath + "\\SMS\\Outbox"))
                {
                    Directory.CreateDirectory(strPath + "\\SMS\\Outbox");
                }

                string strFileTime;

                strFileTime = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") +
                              DateTime.Now.Date.Day.ToString("00") + "_" +
                              DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") +
                              DateTime.Now.Second.ToString("00");


                // The file name uses the engineer's display text in place of a complaint number.
                string strFileName = strPath + "SMS\\Outbox\\" +
                                     Program.CmpCode.ToString() + "_" + strFileTime + "_" +
                                     cmbEngg.Text  +
                                     ".csv";

                FileStream objFileStream = new FileStream(strFileName, FileMode.Create, FileAccess.Write);
                StreamWriter objStreamWriter = new StreamWriter((Stream)objFileStream);

                strMsg = SMSMobileNo + ',' + strMsg;
                objStreamWriter.WriteLine(strMsg);
                objStreamWriter.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~  frmListInvoice ~ SendSMS :" + ex.Message);
            }
        }

        /// <summary>
        /// Opens the "6- Ready For Update" folder that sits beside the bugPath folder, reached
        /// through "..". Any exception is caught with no message or log.
        /// </summary>
        private void pbReadyForUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath;

                strPath = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "bugPath", @"D:\jdoe\01 - ABM-6.2 Exes\");

                strPath = strPath + "..\\"+"6- Ready For Update" +"\\";

                System.Diagnostics.Process.Start(strPath);
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Runs before the product list opens: it sets the list's position and company, and reads
        /// the ItemFilter setting, "false" if absent, into SearchFlag.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 125;
            alstItem.Y_Axis = gbWork.Location.Y+ 630;
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Choosing a product refilters once the form is ready.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            if (FilterFlag == "T")
                Fill_Filter();
        }

        /// <summary>
        /// Opens frmProposalNew for the current inquiry unless the row already has a RefId above 0.
        /// It sets intRow and GvId so the return refreshes that row.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {

            if (dataGridView1.Rows.Count == 0)
            {
                MessageBox.Show("No Record Found");
                Program.oGlobal.objLog.WriteLog("No record.");
                return;
            }

            DataGridViewRow CurrentRowofGV = new DataGridViewRow();
            CurrentRowofGV = dataGridView1.CurrentRow;
            intRow = CurrentRowofGV.Index;
            long RefId = 0;

            // On the trailing new row no id is read, so GvId keeps whatever value it already had.
            if (intRow != dataGridView1.Rows.Count - 1)
            {
                GvId = Convert.ToInt64(dataGridView1["cm_id", CurrentRowofGV.Index].Value.ToString());
                if (dataGridView1["RefId", CurrentRowofGV.Index].Value != null && dataGridView1["RefId", CurrentRowofGV.Index].Value.ToString() != "")
                {
                    RefId = Convert.ToInt64(dataGridView1["RefId", CurrentRowofGV.Index].Value.ToString());
                }
            }

            if (RefId > 0)
            {
                MessageBox.Show("Already sent Proposal");
                return;
            }

            frmProposalNew ObjfrmPro = new frmProposalNew();
            ObjfrmPro.InquiryId = GvId;
            ObjfrmPro.MdiParent = this.MdiParent;
            ObjfrmPro.Show();
            // The proposal data is loaded after Show, from the InquiryId set above.
            ObjfrmPro.Fill_Data();
        }

        #endregion
    }
}

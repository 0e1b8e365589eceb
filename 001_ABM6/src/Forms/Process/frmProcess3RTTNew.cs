/*
 * Runs a data-entry form for a print/dye report that records printed metres against a job lot. On
 * first activation the form is reset, the next report number for prefix P3 is fetched, the grid
 * columns are built and the item groups are filled. Fill_ControlsWithData, public like EditId,
 * JobId and SaveFlag, loads a stored record's header, lot totals and grid rows. Lines typed into
 * the input boxes are added to the grid or overwrite a row chosen by double-click, and the grid's
 * last row is rewritten with column totals after each change. Save checks the header, copies form
 * and grid into a Jobwork object through Set_DataObject, and passes it to Save_RTTP3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using Weldano;
using ABM6_Item;
using ABM_6.MDI;
using ClassLibrary1;

namespace ABM_6.Forms.Process
{
    public partial class frmProcess3RTTNew : Form
    {
        #region Default
        /// <summary>
        /// Index of the grid row being edited; Clear_GridTextBoxes sets it to -1, and it is read
        /// only when Flag is "E".
        /// </summary>
        int IntRow = 0;
        /// <summary>
        /// Id of the stored record to load. It is also passed to the duplicate number check and to
        /// the lot and transaction reads; it stays 0 for a new entry.
        /// </summary>
        public long EditId = 0;
        /// <summary>
        /// Id of the source job lot. It is written into column 1 of each added grid row, passed to
        /// the pending-lot read and saved as the header's RefId.
        /// </summary>
        public long JobId = 0;
        /// <summary>
        /// Data-layer object used for every read and save on this form, built from the program-wide
        /// company and global objects.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Business object that Set_DataObject fills and Save_RTTP3 receives. In edit mode it keeps
        /// the Id, RecId and MacId set by Fill_ControlsWithData, because Set_DataObject only makes
        /// a fresh instance when SaveFlag is "New".
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();
        /// <summary>
        /// Compared with "New", "Edit" and "View": "New" and "Edit" choose the save branch, and
        /// "View" disables the Save button in Fill_ControlsWithData.
        /// </summary>
        public string SaveFlag = "New";
        public bool blngridChanged = false;
        /// <summary>
        /// Grid entry mode: "N" inserts a new row on Add, "E" overwrites row IntRow and also blocks
        /// row deletion until Add is pressed.
        /// </summary>
        public string Flag = "N";
        private string LogMessage;
        /// <summary>
        /// Guards the Activated handler so the reset and grid build happen once, not every time the
        /// window regains focus.
        /// </summary>
        private bool blnActivatedOnce = false;
        public frmProcess3RTTNew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Applies the theme, makes Cancel the button that Esc triggers, and applies the current
        /// user's rights to the form's controls.
        /// </summary>
        private void frmProcess3RTTNew_Load(object sender, EventArgs e)
        {
            Weldano.AmiTheme2016.ApplyTheme(this);
            this.CancelButton = btnCancel;
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
        }
        /// <summary>
        /// The first activation resets the form, rebuilds the grid columns and refills the groups.
        /// Later activations keep unsaved entries.
        /// </summary>
        private void frmProcess3RTTNew_Activated(object sender, EventArgs e)
        {
            Weldano.AmiTheme2016.ApplyTheme(this);
            // Activated fires on every focus return; without this early exit each return would
            // clear the form and rebuild the grid, losing unsaved rows.
            if (blnActivatedOnce)
                return;
            blnActivatedOnce = true;
            // Clear_Controls runs first so a fresh report number and cleared inputs are in place,
            // then AddColumns builds the grid that later grid code indexes by column number.
            Clear_Controls();
            AddColumns();
            Fill_ComboItemGrp();
        }
        /// <summary>
        /// Resets the form for a new entry. Setting txtInvNo.Text raises txtInvNo_TextChanged,
        /// which fills the formatted number in txtInvoiceNo, so the displayed report number follows
        /// the number GetInvNo returns for prefix "P3".
        /// </summary>
        public void Clear_Controls()
        {
            // The generic clear runs first; the lines after it then put back the values this form
            // needs, such as the prefix, the next number and a total of "0".
            Weldano.AmiTheme.ClearFormControls(this);
            int Invno = 0;
            txtprifix.Text = "P3";
            Invno = ObjJobworkDL.GetInvNo(txtprifix.Text);
            txtInvNo.Text = Invno.ToString();

            alstCustParty.SelId = 0;
            alstCustParty.SelText = "";
            txtLrNo.Text = "";
            txtTotalMtrs.Text = "0";
            Clear_GridTextBoxes();
        }
        #endregion
        #region Event
        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused control; Enter (char 13) is
        /// turned into Tab to move to the next field.
        /// </summary>
        private void frmProcess3RTTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
                System.Windows.Forms.SendKeys.Send("{TAB}");
        }
        #endregion
        #region Save Click

        /// <summary>
        /// Checks run in a fixed order and the first failure shows a message, focuses the field and
        /// returns without saving: licence date, customer, lot number, report number, duplicate
        /// number, and a non-zero grid metre total.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                long OutId = 0;
                string ouMessage = "";
                // The licence date check runs only when the date picker can be edited.
                if (dtpEntryDate.Visible == true && dtpEntryDate.Enabled == true)
                {
                    if (!LorraTor.MyString.Validate_Date_License(dtpEntryDate.Value, ref ouMessage))
                    {
                        MessageBox.Show(ouMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpEntryDate.Focus();
                        return;
                    }
                }
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                // txtLrNo is disabled and is filled only from the pending-lot read in
                // Fill_DirectJob, so an empty lot number means no job lot has been loaded.
                if (txtLrNo.Text == "")
                {
                    MessageBox.Show("Please Issue Mtrs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }
                if (txtInvNo.Text == "0" || txtInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter JobNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                string strBillNo = txtInvNo.Text.ToString();

                // Prefix and number are checked together, with EditId passed as well, which is 0
                // for a new entry.
                bool IsDuplicate = ObjJobworkDL.IsDuplicate_InvNo(txtprifix.Text.ToString(), strBillNo, EditId);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // txtPackingCharges holds the sum of grid column 9 written by Grid_Calculation, so
                // "0" or empty means no printed metres have been added to the grid.
                if (txtPackingCharges.Text.ToString() == "0" || txtPackingCharges.Text.ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show("Add New Item For Printing");
                    txtPackingCharges.Focus();
                    return;
                }
                // Set_DataObject rethrows on failure, so a bad grid value jumps straight to the
                // catch below and nothing is saved.
                Set_DataObject(); //Setting Bo Object from U.I

                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";


                    // Save_RTTP3 returns the saved id; any value above zero is treated as success.
                    OutId = ObjJobworkDL.Save_RTTP3(ObjInvoice);


                    if (OutId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Clearing gets a new report number ready, but the OutId check further
                        // down still closes the form after this successful save.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                    alstCustParty.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to the loaded header; for example an Id of 42 gives
                    // "IM_Id=42". Id__IM_Id is set only in Fill_ControlsWithData, so that must run
                    // before an edit is saved.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    OutId = ObjJobworkDL.Save_RTTP3(ObjInvoice);

                    if (OutId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Close();
                        Clear_Controls();
                    }
                    else if (OutId == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                alstCustParty.Focus();
                // Any successful save, new or edit, ends here by closing the form.
                if (OutId > 0)
                    this.Close();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region DataObject

        /// <summary>
        /// Copies the header fields and every grid line except the last into ObjInvoice. The last
        /// row is skipped because Grid_Calculation writes the column totals into it.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                string strLog = "";
                // A new entry starts from a fresh object; an edit reuses the loaded one so its Id,
                // RecId and MacId carry into the update.
                if (SaveFlag == "New")
                {
                    ObjInvoice = new Jobwork();
                }
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstCustParty.SelId;

                ObjInvoice.Prefix__IM_Prefix = txtprifix.Text.ToString();

                // txtInvNo accepts only digits and backspace and holds at most 5 characters, so
                // typed input parses within int range; Save has already rejected an empty value.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                strLog = strLog + "IM_InvNo: " + ObjInvoice.InvNo__IM_InvNo + " , ";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                strLog = strLog + "IM_InvoiceNo: " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";


                ObjInvoice.HasteId__IM_HasteId = alstQuality.SelId;


                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;


                // Only the date part is kept; the time part is dropped.
                ObjInvoice.Date__IM_Date = dtpEntryDate.Value.Date;
                strLog = strLog + "IM_Date: " + ObjInvoice.Date__IM_Date + " , ";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtLrNo.Text;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtJobNo.Text.ToString();
                strLog = strLog + "IM_LRNo: " + ObjInvoice.LRNo__IM_LRNo + " , ";
                // The total printed metres shown in the footer box are stored in the header's
                // packing charges field.
                ObjInvoice.PackinCharges__IM_PackingCharges = Convert.ToDouble(txtPackingCharges.Text.ToString());

                ObjInvoice.RefId__IM_RefId = JobId;
                // The Clear Lot checkbox is stored as "T" or "F" in Note3; Fill_ControlsWithData
                // reads the same letters back into the checkbox.
                if (chkClear.Checked == true)
                {
                    ObjInvoice.Note3__IM_Note3 = "T";
                }
                else
                {
                    ObjInvoice.Note3__IM_Note3 = "F";
                }

                int iTran = 0;
                iTran = ObjInvoice.InvoiceItemDetail.Count;


                // The item list is emptied from the end backwards so removals never shift an index
                // that is still to be read, then it is rebuilt from the grid so an edit never
                // keeps stale lines.
                if (iTran > 0)
                {
                    for (int j = iTran - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }
                }

                // Column layout as written by SetAddItemNew: 1 job ref, 4 item id, 7 colour, 8
                // machine, 9 print metres, 10 fold, 11 fold metres; column 11 feeds both InvQty
                // and StockQty.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    JobworkTransaction objStock = new JobworkTransaction();

                    // Serial numbers are rebuilt from grid order, starting at 1, rather than read
                    // from column 0.
                    objStock.SrNo__IT_SrNo = i + 1;
                    objStock.RefId__IT_refId = System.Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    objStock.ItemId__IT_ItemId = System.Convert.ToInt64(dataGridView1[4, i].Value.ToString());
                    objStock.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                    objStock.PTR__IT_PTR = System.Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                    objStock.InvQty__IT_InvQty = System.Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                    objStock.StockQty__IT_StockQty = System.Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                    objStock.Desc1__IT_Desc1 = dataGridView1[7, i].Value.ToString();
                    objStock.Desc2__IT_Desc2 = dataGridView1[8, i].Value.ToString();

                    ObjInvoice.InvoiceItemDetail.Add(objStock);
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Rethrown after logging so btnSave_Click stops before calling the data layer.
                throw;
            }


        }
        #endregion
        #region Cancel Click
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Customer
        /// <summary>
        /// Sets where the customer list pops up, relative to the work group box, and limits the
        /// list to the customer account group.
        /// </summary>
        private void alstCustParty_ShowList()
        {

            alstCustParty.X_Axis = gbWork.Location.X + 155;
            alstCustParty.Y_Axis = gbWork.Location.Y + 130;
            alstCustParty.W_Width = 500;
            alstCustParty.H_Height = 350;
            alstCustParty.objCmp = Program.MyCmp2;
            alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }
        #endregion
        #region TextMaskInvoice
        /// <summary>
        /// Allows only digits 0–9 and backspace (char 8); every other key is dropped.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && !(e.KeyChar == 8))
                e.Handled = true;
            else
                e.Handled = false;
        }

        /// <summary>
        /// Whenever the number changes, the formatted report number is fetched again; an empty box
        /// sends 0.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            int iBillNo = 0;
            if (txtInvNo.Text.Length > 0)
                iBillNo = Convert.ToInt32(txtInvNo.Text);
            string Invoiceno = ObjJobworkDL.GetInvoiceNumber(iBillNo);
            txtInvoiceNo.Text = Invoiceno;
        }
        #endregion
        #region Fill_Controls
        /// <summary>
        /// Loads the record EditId: header values first, then Fill_DirectJob for lot totals,
        /// customer and quality, then FillGv for the lines. The header read is taken as returning
        /// at least one row, since row 0 is read without a count check.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            if (SaveFlag == "View")
            {
                btnSave.Enabled = false;
            }

            DataTable dtblInvoice = new DataTable();

            InvoiceFilter objInvFilter = new InvoiceFilter();

            objInvFilter.EditId = EditId;
            objInvFilter.ItemIds = "0";
            ObjJobworkDL.ReadAll_JobListP3_DataTable(ref dtblInvoice, objInvFilter);

            //Base
            ObjInvoice.Id__IM_Id = long.Parse(dtblInvoice.Rows[0]["IM_Id"].ToString());
            //Base
            ObjInvoice.RecordId__IM_RecId = int.Parse(dtblInvoice.Rows[0]["IM_RecId"].ToString());
            //Base
            ObjInvoice.MacId__IM_MacId = int.Parse(dtblInvoice.Rows[0]["IM_MacId"].ToString());

         
            txtprifix.Text = dtblInvoice.Rows[0]["IM_Prefix"].ToString();
            txtInvNo.Text = dtblInvoice.Rows[0]["IM_InvNo"].ToString();

            txtInvoiceNo.Text = dtblInvoice.Rows[0]["IM_InvoiceNo"].ToString();
            // The stored date goes back to the picker as a short date string, so only the date
            // part is shown.
            dtpEntryDate.Text = Convert.ToDateTime(dtblInvoice.Rows[0]["IM_Date"].ToString()).ToShortDateString();
          

        
            if (dtblInvoice.Rows[0]["IM_Note3"].ToString() == "T")
            {
                chkClear.Checked = true;
            }
            else
            {
                chkClear.Checked = false;
            }
            // Quality is set here from IM_HasteId, but Fill_DirectJob runs next and sets it again
            // from the lot's IM_ItemId when that value is present.
            if (dtblInvoice.Rows[0]["IM_HasteId"] != null && dtblInvoice.Rows[0]["IM_HasteId"].ToString() != "")
            {
                alstQuality.SelId = int.Parse(dtblInvoice.Rows[0]["IM_HasteId"].ToString());
                alstQuality.SelText = dtblInvoice.Rows[0]["Quality"].ToString();
            }
           
            Fill_DirectJob();
            FillGv();

            if (SaveFlag == "View")
            {
                btnSave.Enabled = false;
            }
        }
        /// <summary>
        /// Adds one grid row per stored line and copies the fields into the same columns
        /// SetAddItemNew uses; column 6 is not set. Grid_Calculation then writes the totals into
        /// the last row.
        /// </summary>
        public void FillGv()
        {
            DataTable dtbl = new DataTable();
            ObjJobworkDL.Read_Trnsaction_Process3(EditId, ref dtbl);


            for (int i = 0; i <= dtbl.Rows.Count - 1; i++)
            {
                // With AllowUserToAddRows on, Rows.Add inserts before the trailing row, so the new
                // row's index equals the loop counter i.
                dataGridView1.Rows.Add(); //Show Data All Product
                int A = i;

                dataGridView1[0, A].Value = dtbl.Rows[i]["IT_SrNo"].ToString();
                dataGridView1[1, A].Value = dtbl.Rows[i]["IT_RefId"].ToString();
                dataGridView1[2, A].Value = dtbl.Rows[i]["GrpNo"].ToString();
                dataGridView1[3, A].Value = dtbl.Rows[i]["GrpName"].ToString();
                dataGridView1[4, A].Value = dtbl.Rows[i]["IT_ItemId"].ToString();
                dataGridView1[5, A].Value = dtbl.Rows[i]["ItemName"].ToString();
                dataGridView1[7, A].Value = dtbl.Rows[i]["IT_Desc1"].ToString();
                dataGridView1[8, A].Value = dtbl.Rows[i]["IT_Desc2"].ToString();
                dataGridView1[9, A].Value = dtbl.Rows[i]["IT_Mtrs"].ToString();
                dataGridView1[10, A].Value = dtbl.Rows[i]["IT_PTR"].ToString();
                dataGridView1[11, A].Value = dtbl.Rows[i]["IT_InvQty"].ToString();
              
            }
            Grid_Calculation();
        }
        #endregion
        #region AlstParties.SelIndexChanged
        private void alstCustParty_SelIndexChanged()
        {
        }
        #endregion
        #region AddColumns()
        /// <summary>
        /// Builds the grid columns from the saved layout named "DBProcess3New". All other grid code
        /// reads and writes cells by column number, so the layout must supply at least columns 0 to
        /// 11 in that order.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("DBProcess3New", ref dataGridView1, "N");
                dataGridView1.AllowUserToDeleteRows = true;
                dataGridView1.AutoGenerateColumns = false;

                // Keeping the trailing new row gives Grid_Calculation a last row to hold the
                // totals, and SetAddItemNew inserts just above it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill DirectJob
        /// <summary>
        /// Reads the pending lot for the current customer, EditId and JobId, and shows issue,
        /// printed and pending metres together with lot, job number, customer and quality. Row 0 is
        /// read without a count check, so the read is taken as returning a row.
        /// </summary>
        public void Fill_DirectJob()
        {


            DataTable dtblInvoice = new DataTable();

            blngridChanged = false;

            ObjJobworkDL.ReadAll_PendingLotProcess3(ref dtblInvoice, alstCustParty.SelId, EditId, JobId);
            double TotalIssueMtrs = 0;

            double TotalPrintMtrs = 0;
            double Balance = 0;

            // The lot's IM_PackingCharges value is used as the total issued metres; an empty value
            // leaves it at 0.
            if (dtblInvoice.Rows[0]["IM_PackingCharges"]!= null && dtblInvoice.Rows[0]["IM_PackingCharges"].ToString() != "")
            {
                TotalIssueMtrs = System.Convert.ToDouble(dtblInvoice.Rows[0]["IM_PackingCharges"].ToString());
            }
            if (dtblInvoice.Rows[0]["IM_ChallanNo"] != null && dtblInvoice.Rows[0]["IM_ChallanNo"].ToString() != "")
            {
                txtLrNo.Text = dtblInvoice.Rows[0]["IM_ChallanNo"].ToString();
            }
           
            if (dtblInvoice.Rows[0]["IM_InvoiceNo"] != null && dtblInvoice.Rows[0]["IM_InvoiceNo"].ToString() != "")
            {
                // A non-blank suffix is appended with a dash: for example "125" and "A" give
                // "125-A"; a blank suffix gives "125".
                if (dtblInvoice.Rows[0]["IM_Suffix"].ToString().Trim() != "")
                {
                    txtJobNo.Text = dtblInvoice.Rows[0]["IM_InvoiceNo"].ToString() + "-" + dtblInvoice.Rows[0]["IM_Suffix"].ToString();
                }
                else
                {
                    txtJobNo.Text = dtblInvoice.Rows[0]["IM_InvoiceNo"].ToString();
                }
            }
            if (dtblInvoice.Rows[0]["IM_CustId"] != null && dtblInvoice.Rows[0]["IM_CustId"].ToString() != "")
            {
                alstCustParty.SelId = int.Parse(dtblInvoice.Rows[0]["IM_CustId"].ToString());
                alstCustParty.SelText = dtblInvoice.Rows[0]["CustName"].ToString();
            }
            if (dtblInvoice.Rows[0]["PrintMtrs"] != null && dtblInvoice.Rows[0]["PrintMtrs"].ToString() != "")
            {
                TotalPrintMtrs = System.Convert.ToDouble(dtblInvoice.Rows[0]["PrintMtrs"].ToString());
            }
            if (dtblInvoice.Rows[0]["IM_ItemId"] != null && dtblInvoice.Rows[0]["IM_ItemId"].ToString() != "")
            {
                alstQuality.SelId = int.Parse(dtblInvoice.Rows[0]["IM_ItemId"].ToString());
                alstQuality.SelText = dtblInvoice.Rows[0]["ItemName"].ToString();
            }

            // Pending is issued minus printed: 1000 issued and 400 printed leave 600.
            Balance = TotalIssueMtrs - TotalPrintMtrs;

            txtTotalMtrs.Text = TotalIssueMtrs.ToString();
            txtTotalPrintMtrs.Text = TotalPrintMtrs.ToString();
            txtPendingMtrs.Text = Balance.ToString();

        }
        #endregion
      
        #region Btn Add Click
        private void btnAdd_Click(object sender, EventArgs e)
        {
            SetAddItemNew();
        }
        /// <summary>
        /// Checks that an item is chosen and that print metres are non-zero, treating a blank box
        /// as 0. In mode "N" a row is inserted above the last row; in mode "E" row IntRow is
        /// overwritten. Then the inputs are cleared, totals recomputed and the mode set back to
        /// "N".
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
               
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtPrintMtrs.Text.ToString().Trim() == "")
                {
                    txtPrintMtrs.Text = "0";
                }
                if (Convert.ToDouble(txtPrintMtrs.Text) == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Add Mtrs ");
                    txtPrintMtrs.Focus();
                    return;
                }
                int RowNo = 1;
                if (Flag == "N")
                {
                    // The row is inserted at Count - 1, just above the last row, so the totals row
                    // stays at the bottom; with 3 rows the new row goes to index 2 and gets serial
                    // 3.
                    RowNo = dataGridView1.Rows.Count - 1;
                    dataGridView1.Rows.Insert(RowNo, 1);
                }
                else
                {
                    RowNo = IntRow;
                }
                dataGridView1[0, RowNo].Value = RowNo + 1;
                dataGridView1[1, RowNo].Value = JobId;
                dataGridView1[2, RowNo].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, RowNo].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, RowNo].Value = alstItem.SelId;
                dataGridView1[5, RowNo].Value = alstItem.SelText;
                dataGridView1[7, RowNo].Value = txtColor.Text.ToString();
                dataGridView1[8, RowNo].Value = txtMachineNo.Text.ToString();
                dataGridView1[9, RowNo].Value = txtPrintMtrs.Text.ToString();
                dataGridView1[10, RowNo].Value = txtFold.Text.ToString();
                dataGridView1[11, RowNo].Value = txtFoldMtrs.Text.ToString();

                // Resets the caption that the double-click handler changed to "Edit".
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                Grid_Calculation();
                Flag = "N";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sums columns 9 (print metres) and 11 (fold metres) over all rows but the last, writes
        /// the sums into the last row and copies the metre sum to the footer box that Save checks.
        /// For example rows of 120 and 80 metres put 200 into both.
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {
                int rw = dataGridView1.Rows.Count;
                double Mtrs = 0;
                double InvQty = 0;
                for (int i = 0; i < rw - 1; i++)
                {
                    if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                    {
                        Mtrs = Mtrs + System.Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                    }
                    if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                    {
                        InvQty = InvQty + System.Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                    }
                }
                dataGridView1[9, rw - 1].Value = Mtrs.ToString();
                dataGridView1[11, rw - 1].Value = InvQty.ToString();
                txtPackingCharges.Text = Mtrs.ToString();
                // Colours the last row with the program's total-row colours so it stands apart
                // from the data lines.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region Clear_GridTextBoxes

        /// <summary>
        /// Empties the line-entry inputs and sets IntRow to -1; the fold box goes back to 100, at
        /// which fold metres equal print metres.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
               
                IntRow = -1;

                alstItem.Clear();
                txtMachineNo.Text = "";
                txtColor.Text = "";

                cmbGroup.Focus();
                txtFold.Text = "100";
                txtPrintMtrs.Text = "";
                txtFoldMtrs.Text = "";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region FFil_ComboItemGrp
        /// <summary>
        /// Fills the group list with "--ALL--" (value 0) first and then each item group. The first
        /// entry is selected only when at least one group exists; alstItem_ShowList reads the
        /// selected entry's value.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> itmGps = new List<ItemGroup>();
                itmGps = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (itmGps.Count > 0)
                {
                    for (int i = 0; i < itmGps.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(itmGps[i].Name__IM_ItemName.ToString(), itmGps[i].Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region GridControlsWithData
        /// <summary>
        /// Copies the current grid row back into the line-entry inputs, records its index in IntRow
        /// and sets Flag to "E", so the next Add overwrites that row instead of inserting one.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
               
                    DataGridViewRow dgvRow = new DataGridViewRow();

                    dgvRow = dataGridView1.CurrentRow;

                    IntRow = dgvRow.Index;
                    // Group and item ids are parsed with int.Parse, so a row missing these values
                    // raises an error that the catch below reports.
                    int GrpNo = int.Parse(dataGridView1[2, dgvRow.Index].Value.ToString());
                    string GrpName = dataGridView1[3, dgvRow.Index].Value.ToString();
                    cmbGroup.Text = GrpName.ToString();

                    int ItemId = int.Parse(dataGridView1[4, dgvRow.Index].Value.ToString());
                    string ItemName = dataGridView1[5, dgvRow.Index].Value.ToString();
                    alstItem.SelText = ItemName.ToString();
                    alstItem.SelId = ItemId;
                    alstItem.SelGroup = GrpName;
                    alstItem.SelGroupId = GrpNo;
                    txtColor.Text = dataGridView1[7, dgvRow.Index].Value.ToString();
                    txtMachineNo.Text = dataGridView1[8, dgvRow.Index].Value.ToString();
                    txtPrintMtrs.Text = dataGridView1[9, dgvRow.Index].Value.ToString();
                    txtFold.Text = dataGridView1[10, dgvRow.Index].Value.ToString();
                    txtFoldMtrs.Text = dataGridView1[11, dgvRow.Index].Value.ToString();

                    
                    Flag = "E";
                
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region GridView Doubleclick
        /// <summary>
        /// The button caption changes to show that the next Add will update the chosen row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            btnAdd.Text = "Edit";
            Fill_Controls_From_GridView();
        }
        #endregion
        #region Delete Data From Datagrid
        /// <summary>
        /// Rejects deletion while a row is being edited, and always for the last row, because it
        /// holds the totals. Any other row is deleted only after the user confirms.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Making the row visible again keeps it shown in the grid after the deletion
                    // is cancelled.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int rw = e.Row.Index;
                string TEXT = "";
                if (dataGridView1.Rows.Count - 1 == rw)
                {
                    TEXT = "F";
                }
                else
                {
                    TEXT = "T";
                }
                if (TEXT == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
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
        /// Asks for confirmation; on No the deletion is cancelled and the row stays, on Yes the
        /// grid goes on to delete it.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dlgRes = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlgRes)
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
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
        /// Renumbers column 0 from 1 for every row but the last, so serials stay continuous after a
        /// deletion.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long RowCnt = dataGridView1.Rows.Count;

                for (int i = 0; i < RowCnt - 1; i++)
                {
                    dataGridView1[0, i].Value = i + 1;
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
        /// After a row is removed, totals are recomputed first and then serials renumbered, both
        /// skipping the last row.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {

            try
            {
                Grid_Calculation();
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Item
        /// <summary>
        /// Positions the item list relative to the work group box and limits it to the selected
        /// group's value (0 for "--ALL--"). The search mode comes from the company INI key
        /// Common/ItemFilter, with "false" as the default.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 140;
            alstItem.Y_Axis = gbWork.Location.Y + 565;
            alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }
        #endregion
        #region Color
        /// <summary>
        /// Every key pressed down in the colour box opens a modal pick list of keyword group 4; the
        /// chosen entry's text replaces the box and focus moves on with Tab.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            string T1 = txtColor.Text.ToString();
            AmisysItem objItemGrp;
            frmList objfrmList = new frmList();

            objfrmList.strKeyCode = "Colors";
            objfrmList.intKeyNo = 4;
            // Key values 65–90 are the letter keys A–Z; the pressed letter seeds the list's search
            // text.
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                objfrmList.InputText = e.KeyCode.ToString();
            }

            List<Keyword> Lstfilter = new List<Keyword>();
            Lstfilter = Program.ObjKeywordDL.FillList(4);

            List<AmisysItem> lstitm = new List<AmisysItem>();

            for (int i = 0; i < Lstfilter.Count; i++)
            {
                lstitm.Add(new AmisysItem(Lstfilter[i].KeyValue__Z_KeyValue, Lstfilter[i].GrpNo__Z_GrpNo));
            }

            objfrmList.Myitems = lstitm;
            objfrmList.X_Axis = gbWork.Location.X + 405;
            objfrmList.Y_Axis = gbWork.Location.Y + 115;
            objfrmList.W_Width = 250;
            objfrmList.H_Height = 300;
            if (e.KeyCode == Keys.Return)
                objfrmList.EnterKeyPressed = true;
            else
                objfrmList.EnterKeyPressed = false;

            objfrmList.ShowDialog();

            objItemGrp = objfrmList.SelItem;

            txtColor.Text = objItemGrp.Text;

            SendKeys.Send("{TAB}");
        }
        #endregion
        #region Fold
        /// <summary>
        /// Shared by the print metres, fold and fold metres boxes: allows digits, backspace and the
        /// decimal point, and drops every other key.
        /// </summary>
        private void txtFold_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                e.Handled = true;
            else
                e.Handled = false;
        }

        /// <summary>
        /// Runs when either print metres or fold changes and computes fold metres as print metres ×
        /// 100 / fold, rounded to 2 places. For example 250 metres at fold 95 gives 263.16, and at
        /// fold 100 gives 250.
        /// </summary>
        private void txtPrintMtrs_TextChanged(object sender, EventArgs e)
        {
            double PrintMtrs = 0;
            double Fold = 0;

            if (txtPrintMtrs.Text != "")
            {
                // TryParse leaves the value at 0 when the text does not parse, so the formula
                // below is skipped rather than raising an error.
                double.TryParse(txtPrintMtrs.Text.ToString(), out PrintMtrs);
            }
            if (txtFold.Text != "")
            {
                double.TryParse(txtFold.Text.ToString(), out Fold);
            }

            if (PrintMtrs > 0 && Fold > 0)
            {
                Fold = (PrintMtrs * 100) / Fold;
            }
            txtFoldMtrs.Text = Math.Round(Fold, 2).ToString();
        }
        #endregion

        #region Machine
        /// <summary>
        /// Works like the colour box, but with keyword group 5: each key pressed down opens the
        /// pick list, the chosen text fills the machine number box and Tab moves focus on.
        /// </summary>
        private void txtMachineNo_KeyDown(object sender, KeyEventArgs e)
        {
            string T1 = txtMachineNo.Text.ToString();
            AmisysItem objItemGrp;
            frmList objfrmList = new frmList();

            objfrmList.strKeyCode = "MachineNo";
            objfrmList.intKeyNo = 5;
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                objfrmList.InputText = e.KeyCode.ToString();
            }

            List<Keyword> Lstfilter = new List<Keyword>();
            Lstfilter = Program.ObjKeywordDL.FillList(5);

            List<AmisysItem> lstitm = new List<AmisysItem>();

            for (int i = 0; i < Lstfilter.Count; i++)
            {
                lstitm.Add(new AmisysItem(Lstfilter[i].KeyValue__Z_KeyValue, Lstfilter[i].GrpNo__Z_GrpNo));
            }

            objfrmList.Myitems = lstitm;
            objfrmList.X_Axis = gbWork.Location.X + 405;
            objfrmList.Y_Axis = gbWork.Location.Y + 115;
            objfrmList.W_Width = 250;
            objfrmList.H_Height = 300;
            if (e.KeyCode == Keys.Return)
                objfrmList.EnterKeyPressed = true;
            else
                objfrmList.EnterKeyPressed = false;

            objfrmList.ShowDialog();

            objItemGrp = objfrmList.SelItem;

            txtMachineNo.Text = objItemGrp.Text;

            SendKeys.Send("{TAB}");
        }
        #endregion

    }
}

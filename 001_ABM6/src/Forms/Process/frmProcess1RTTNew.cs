/*
 * Enters or edits a single job with one item line and saves it through the data layer. Load themes
 * the form, applies user rights and calls Clear_Controls, which fetches the next number for the
 * fixed prefix. Each change to that number rebuilds the shown job number in txtInvNo_TextChanged.
 * btnSave_Click checks the date, party, quality, metres and job number and rejects a duplicate;
 * Set_DataObject then copies the controls into ObjInvoice and saves. For an edit the caller sets
 * SaveFlag and EditId, shows the form and then calls Fill_ControlsWithData, which keeps the stored
 * Id, RecId, MacId and entry date in ObjInvoice so the save carries that Id into its
 * WhereCondition.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;
using ABM6_Utilites;
using ClassLibrary1;

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// Process 1 (P1) job inward: one lot of a quality received from a party (pieces and metres),
    /// saved through JobworkDL.Save_RTTP1, which also writes its '+' stock row. Process 2
    /// (frmProcess2RTTNew) issues the lot's metres later against the job (IT_RefId).
    /// </summary>
    public partial class frmProcess1RTTNew : Form
    {
        String LogMessage;

        /// <summary>
        /// Id of the job to load for an edit; it stays 0 for a new entry, and that 0 also goes to
        /// the duplicate check.
        /// </summary>
        public long EditId = 0;

        /// <summary>
        /// Compared as text: "New" starts a fresh object on save, "Edit" closes the form after a
        /// good save, and "View" disables Save once the data is loaded.
        /// </summary>
        public String SaveFlag = "New";

        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Kept between saves in edit mode so the keys read in Fill_ControlsWithData survive; in
        /// new mode it is replaced on each save.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();

        public frmProcess1RTTNew()
        {
            InitializeComponent();
        }

        private void frmProcess1RTTNew_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            this.CancelButton = btnCancel;
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
            Clear_Controls();
        }

        public void Clear_Controls()
        {
            // Every control is cleared first, so the prefix, number and defaults below must be set
            // after this call.
            AmiTheme.ClearFormControls(this);

            // Job numbers are issued under the "P1" prefix.
            txtprifix.Text = "P1";
            // Setting the number raises txtInvNo_TextChanged, which fills txtInvoiceNo from it.
            txtInvNo.Text = ObjJobworkDL.GetInvNo(txtprifix.Text).ToString();

            alstCustParty.SelId = 0;
            alstCustParty.SelText = "";
            alstSuppParty.SelId = 0;
            alstSuppParty.SelText = "";
            alstItem.SelId = 0;
            alstItem.SelText = "";

            // Pcs and Mtrs start at "0"; the save refuses metres of zero or less.
            txtPcs.Text = "0";
            txtMtrs.Text = "0";
        }

        private void frmProcess1RTTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) is sent on as a Tab key press, which moves focus to the next
            // control.
            if (e.KeyChar == (char)13)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                //Check Date
                String session = "";
                // Validate_Date_License returns false and puts the message to show into session;
                // each check below stops the save at the first failure and focuses the control
                // concerned.
                if (MyString.Validate_Date_License(dtpEntryDate.Value, ref session) == false)
                {
                    MessageBox.Show(session, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEntryDate.Focus();
                    return;
                }

                // Only the customer is required; an empty supplier is saved with the SelId 0 set
                // by Clear_Controls.
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }

                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Select Quality", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                double Mtrs = 0;
                // TryParse leaves 0 for text that is not a number, so such text is refused the
                // same way as 0 or a negative value.
                double.TryParse(txtMtrs.Text, out Mtrs);
                if (Mtrs <= 0)
                {
                    MessageBox.Show("Please Enter Mtrs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMtrs.Focus();
                    return;
                }

                // An empty or "0" number is refused here; any other text is parsed later with
                // Int32.Parse.
                if (txtInvNo.Text == "0" || txtInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter JobNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // EditId keeps the job being edited from counting against itself.
                Boolean Dup = ObjJobworkDL.IsDuplicate_InvNo(txtprifix.Text.ToString(), txtInvNo.Text.ToString(), "", EditId);
                if (Dup == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject returns 0 both when the save returns 0 and when it throws, so
                // either case ends in the "Record Not Saved" branch.
                Int64 Id = Set_DataObject();

                if (Id > 0)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // An edit closes the form after saving; a new entry clears the controls, which
                    // draws the next number for the following job.
                    if (SaveFlag == "Edit")
                    {
                        this.Close();
                        return;
                    }
                    Clear_Controls();
                }
                else
                {
                    LogMessage = "Record Not Saved.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }

                alstCustParty.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the job from the controls and saves it with its one lot line. Returns the job's Id,
        /// or 0 when nothing was saved.
        /// </summary>
        public Int64 Set_DataObject()
        {
            try
            {
                // A new entry starts from a fresh object; an edited one keeps its Id, RecId and MacId.
                if (this.SaveFlag == "New")
                {
                    ObjInvoice = new Jobwork();
                    this.ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                // These fields are set again on every save, so an edited job also takes the
                // current user and year.
                this.ObjInvoice.UserId__IM_UserId = Program.UserId;
                this.ObjInvoice.Year__IM_Year = Program.CurrentYear;
                this.ObjInvoice.CustomerId__IM_CustId = alstCustParty.SelId;
                this.ObjInvoice.SuppId__IM_SuppId = alstSuppParty.SelId;
                this.ObjInvoice.Prefix__IM_Prefix = txtprifix.Text.ToString();
                this.ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                // Saves the job number text as txtInvNo_TextChanged built it, or as
                // Fill_ControlsWithData loaded it.
                this.ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text.ToString();
                this.ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                this.ObjInvoice.Date__IM_Date = dtpEntryDate.Value.Date;
                this.ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                this.ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                this.ObjInvoice.HasteId__IM_HasteId = alstItem.SelId;
                this.ObjInvoice.SaveFlag = this.SaveFlag;
                // For a new entry the Id is still 0 here, which gives "IM_Id=0"; in an edit it
                // names the loaded record.
                this.ObjInvoice.WhereCondition = "IM_Id=" + this.ObjInvoice.Id__IM_Id;

                double Mtrs = 0, Pcs = 0;
                double.TryParse(txtMtrs.Text, out Mtrs);
                double.TryParse(txtPcs.Text, out Pcs);

                // The line list is cleared first so a repeated save does not add a second line;
                // the job always carries exactly one line, with SrNo 1.
                ObjInvoice.InvoiceItemDetail.Clear();
                JobworkTransaction ObjInvoiceItem = new JobworkTransaction();
                ObjInvoiceItem.SrNo__IT_SrNo = 1;
                ObjInvoiceItem.ItemId__IT_ItemId = alstItem.SelId;
                ObjInvoiceItem.Mtrs__IT_Mtrs = Mtrs;
                // Stock quantity is set equal to the metres; for example, 120.5 metres gives a
                // stock quantity of 120.5, and the pieces are kept separately.
                ObjInvoiceItem.StockQty__IT_StockQty = Mtrs;
                ObjInvoiceItem.Pcs__IT_Pcs = Pcs;
                ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceItem);

                return ObjJobworkDL.Save_RTTP1(ObjInvoice);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning 0 makes btnSave_Click report the record as not saved after the error
                // message shown here.
                return 0;
            }
        }

        /// <summary>Loads job EditId (as the P1 list reads it) into the controls for edit or view.</summary>
        public void Fill_ControlsWithData()
        {
            // Reuses the list query with EditId as the filter and reads only row 0, so an Id with
            // no row throws here; when called from the list's Edit handler, that handler's catch
            // reports it.
            DataTable DT = new DataTable();
            InvoiceFilter instance = new InvoiceFilter();
            instance.EditId = EditId;
            ObjJobworkDL.ReadAll_JobList_DataTable(ref DT, instance);

            // A new object carries the stored keys, so Set_DataObject keeps them as long as
            // SaveFlag is not "New".
            this.ObjInvoice = new Jobwork();
            this.ObjInvoice.Id__IM_Id = Int64.Parse(DT.Rows[0]["IM_Id"].ToString());
            this.ObjInvoice.RecordId__IM_RecId = Int32.Parse(DT.Rows[0]["IM_RecId"].ToString());
            this.ObjInvoice.MacId__IM_MacId = Int32.Parse(DT.Rows[0]["IM_MacId"].ToString());
            this.ObjInvoice.EntryDate__IM_EntryDate = Convert.ToDateTime(DT.Rows[0]["IM_EntryDate"].ToString());

            txtprifix.Text = DT.Rows[0]["IM_Prefix"].ToString();
            // Setting the number raises txtInvNo_TextChanged, which rebuilds txtInvoiceNo; the
            // stored IM_InvoiceNo on the next line then replaces that text.
            txtInvNo.Text = DT.Rows[0]["IM_InvNo"].ToString();
            txtInvoiceNo.Text = DT.Rows[0]["IM_InvoiceNo"].ToString();
            dtpEntryDate.Value = Convert.ToDateTime(DT.Rows[0]["IM_Date"].ToString());
            alstCustParty.SelId = Int32.Parse(DT.Rows[0]["IM_CustId"].ToString());
            alstCustParty.SelText = DT.Rows[0]["CustName"].ToString();
            alstSuppParty.SelId = Int32.Parse(DT.Rows[0]["IM_SuppId"].ToString());
            alstSuppParty.SelText = DT.Rows[0]["SuppName"].ToString();
            txtChallanNo.Text = DT.Rows[0]["IM_ChallanNo"].ToString();
            txtLrNo.Text = DT.Rows[0]["IM_LRNo"].ToString();
            alstItem.SelId = Int32.Parse(DT.Rows[0]["IT_ItemId"].ToString());
            alstItem.SelText = DT.Rows[0]["ItemName"].ToString();
            txtPcs.Text = DT.Rows[0]["IT_Pcs"].ToString();
            txtMtrs.Text = DT.Rows[0]["IT_Mtrs"].ToString();

            if (this.SaveFlag == "View")
            {
                // In View mode the values stay on screen, but they cannot be saved.
                btnSave.Enabled = false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            int LastNo = 0;
            if (txtInvNo.Text.Length > 0)
            {
                // Only non-empty text is converted, and an empty box gives 0; the key filter below
                // limits typing to digits.
                LastNo = Convert.ToInt32(txtInvNo.Text);
            }
            txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(LastNo);
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits and Backspace are accepted.
            e.Handled = ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8);
        }

        private void alstCustParty_ShowList()
        {
            // The pop-up opens at offsets from the gbWork group box: 155 across, and 130 down for
            // the customer, 160 for the supplier and 250 for the item.
            alstCustParty.X_Axis = gbWork.Location.X + 155;
            alstCustParty.Y_Axis = gbWork.Location.Y + 130;
            alstCustParty.W_Width = 500;
            alstCustParty.H_Height = 350;
            alstCustParty.objCmp = Program.MyCmp2;
            // Restricts this list to the customer account group; the supplier list below uses the
            // supplier group instead.
            alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }

        private void alstSuppParty_ShowList()
        {
            alstSuppParty.X_Axis = gbWork.Location.X + 155;
            alstSuppParty.Y_Axis = gbWork.Location.Y + 160;
            alstSuppParty.W_Width = 500;
            alstSuppParty.H_Height = 350;
            alstSuppParty.objCmp = Program.MyCmp2;
            alstSuppParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
        }

        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 155;
            alstItem.Y_Axis = gbWork.Location.Y + 250;
            // The item list offers two groups, passed joined by a comma.
            alstItem.GrpNo = Program.oGlobal.BagGroup + "," + Program.oGlobal.ProductGroup;
            alstItem.objCmp = Program.MyCmp2;
            // The search flag comes from the company settings file under Common and ItemFilter,
            // with "false" passed as the default.
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }
    }
}

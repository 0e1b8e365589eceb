/*
 * Enters, edits or views a cutting out challan: the worker, plus the cloth items with lot, pieces,
 * metres and rate sent to cutting. Items are typed into the boxes below the grid and added as rows
 * by AddItem, and the totals are recomputed after each add or row removal. For an edit or view,
 * the caller sets SaveFlag and, after the form has loaded, calls Fill_ControlsWithData, which
 * loads ObjInvoice and the grid. The save handler validates the entry, and Set_DataObject either
 * starts a fresh object or updates the loaded one before handing it to the data layer. A new
 * challan clears the form for the next one, and an edit closes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;
using ClassLibrary1;

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// Cutting jobwork out (prefix JO-C): metres of cloth sent to a cutting worker, saved through
    /// JobworkDL.Save_Cutting (which also writes their '-' stock rows in metres); frmJobworkCutingOutList
    /// opens this screen to edit or view one.
    /// </summary>
    public partial class frmjobworkCutingOutNew : Form
    {
        String LogMessage;

        /// <summary>
        /// SaveFlag picks the path. "New" builds a fresh object on save, and any other value
        /// updates the loaded one. "View" disables Save after a fill, and "Edit" closes the form
        /// after saving.
        /// </summary>
        public string SaveFlag = "New", Flag = "N";

        public long ItemId = 0;

        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Shared by the fill and the save. In edit mode it must be the loaded head, so that its Id
        /// and old prefix reach the data layer.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();

        public frmjobworkCutingOutNew()
        {
            InitializeComponent();
        }

        private void frmjobworkCutingOutNew_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            this.CancelButton = btnCancel;
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
            AddColumns();
            // The load clears everything, so Fill_ControlsWithData has to run after it or its data
            // is wiped.
            Clear_Controls();
        }

        /// <summary>
        /// AddItem and Fill_ControlsWithData pass their values to Rows.Add in exactly this column
        /// order, so adding or moving a column means changing both.
        /// </summary>
        public void AddColumns()
        {
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add("ItemId", "ItemId");
            dataGridView1.Columns["ItemId"].Visible = false;
            dataGridView1.Columns.Add("ItemName", "Item");
            dataGridView1.Columns["ItemName"].Width = 220;
            dataGridView1.Columns.Add("Lot", "Lot No");
            dataGridView1.Columns.Add("Pcs", "Pcs");
            dataGridView1.Columns.Add("Mtrs", "Mtrs");
            dataGridView1.Columns.Add("Rate", "Rate");
            dataGridView1.Columns.Add("Amount", "Amount");
        }

        public void Clear_Controls()
        {
            // The defaults below are set after the generic clear, so they are what remains on the
            // form.
            AmiTheme.ClearFormControls(this);
            ObjInvoice = new Jobwork();
            txtPrefix.Text = "JO-C";
            // The prefix is set first because the next number is looked up by it.
            txtInvNo.Text = ObjJobworkDL.GetInvNoTypeWise(txtPrefix.Text, "", "", "").ToString();
            dtpEntryDate.Value = DateTime.Now;
            alstCustParty.SelId = 0;
            alstCustParty.SelText = "";
            dataGridView1.Rows.Clear();
            // The line-entry boxes are reset separately, because AddItem also needs that reset
            // after each line.
            Clear_GridTextBoxes();
            Calculate_Total();
        }

        public void Clear_GridTextBoxes()
        {
            alstItem.SelId = 0;
            alstItem.SelText = "";
            txtLot.Text = "";
            txtPcs.Text = "0";
            txtMtrs.Text = "0";
            txtRate.Text = "0";
        }

        /// <summary>Adds the item entered below the grid as a line; its amount is Mtrs x rate.</summary>
        public void AddItem()
        {
            // Only the item's text is checked. Its SelId is taken as given.
            if (alstItem.SelText == "")
            {
                MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstItem.Focus();
                return;
            }
            double Pcs = 0, Mtrs = 0, Rate = 0;
            // Boxes that don't parse count as 0.
            double.TryParse(txtPcs.Text, out Pcs);
            double.TryParse(txtMtrs.Text, out Mtrs);
            double.TryParse(txtRate.Text, out Rate);
            // A line needs pieces or metres, and metres alone are accepted. A rate of 0 is
            // allowed.
            if (Pcs <= 0 && Mtrs <= 0)
            {
                MessageBox.Show("Please Enter Pcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPcs.Focus();
                return;
            }
            // Amount here is metres times rate, while the in screen bills pieces times rate.
            // Example: 50.5 mtrs at 20 gives 1010.00.
            dataGridView1.Rows.Add(alstItem.SelId, alstItem.SelText, txtLot.Text, Pcs, Mtrs, Rate, Math.Round(Mtrs * Rate, 2));
            Clear_GridTextBoxes();
            Calculate_Total();
            alstItem.Focus();
        }

        public void Calculate_Total()
        {
            // Sums the cells as stored, without working the amounts out again. Each amount was
            // fixed when its row was added or loaded.
            double TotalPcs = 0, TotalMtrs = 0, TotalAmt = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                TotalPcs += Convert.ToDouble(dataGridView1["Pcs", i].Value);
                TotalMtrs += Convert.ToDouble(dataGridView1["Mtrs", i].Value);
                TotalAmt += Convert.ToDouble(dataGridView1["Amount", i].Value);
            }
            txtTotalPcs.Text = TotalPcs.ToString();
            txtTotalMtrs.Text = TotalMtrs.ToString();
            txtBillAmt.Text = TotalAmt.ToString("0.00");
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Keeps the totals right when a row is taken out of the grid.
            Calculate_Total();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                //Check Date
                String session = "";
                if (MyString.Validate_Date_License(dtpEntryDate.Value, ref session) == false)
                {
                    MessageBox.Show(session, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEntryDate.Focus();
                    return;
                }
                // The worker is checked by its text only.
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                // At least one row is required, which also lets Set_DataObject read row 0 for
                // HasteId.
                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("Please Add Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtInvNo.Text == "0" || txtInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter Challan No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The record being edited does not count against itself.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvNo.Text.ToString(), txtPrefix.Text.ToString(), "", "", "", ObjInvoice.Id__IM_Id))
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject shows and logs its own error and returns 0, so a failed save
                // shows two messages.
                long Id = Set_DataObject();
                if (Id > 0)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // An edit closes the form. A new challan is cleared with the next number
                    // fetched, so several can be entered one after another.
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
        /// Fills the challan from the controls and saves it with its lines through
        /// JobworkDL.Save_Cutting. Returns the challan's Id, or 0 when nothing was saved.
        /// </summary>
        public long Set_DataObject()
        {
            try
            {
                // "New" starts from a fresh object and drops anything left over. Otherwise the
                // object from Fill_ControlsWithData is updated, and its prefix is saved as
                // OldPrefix before the prefix box overwrites it just below.
                if (SaveFlag == "New")
                {
                    ObjInvoice = new Jobwork();
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                else
                {
                    ObjInvoice.OldPrefix = ObjInvoice.Prefix__IM_Prefix;
                }
                ObjInvoice.SaveFlag = SaveFlag;
                // The condition text is built from the Id the object holds at this point.
                ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                // Text that isn't a whole number throws here, lands in the catch, and the method
                // returns 0.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.Date__IM_Date = dtpEntryDate.Value.Date;
                ObjInvoice.CustomerId__IM_CustId = alstCustParty.SelId;
                ObjInvoice.SalesAccId__IM_SalesAccId = (int)Program.oGlobal.Process2OutAcc;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // The head's HasteId is the first row's item. The save handler has already made
                // sure a row exists.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(dataGridView1["ItemId", 0].Value);
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtBillAmt.Text);

                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    JobworkTransaction ObjItem = new JobworkTransaction();
                    // Lines are numbered 1, 2, 3 and so on in grid order on every save. The
                    // cutting in entry matches what comes back to each out line by this SrNo
                    // together with the item.
                    ObjItem.SrNo__IT_SrNo = i + 1;
                    ObjItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1["ItemId", i].Value);
                    // The line readers join the raw material item, so it names the item itself.
                    ObjItem.RMItemId__IT_RMItemId = ObjItem.ItemId__IT_ItemId;
                    ObjItem.Extra4__IT_Extra4 = Convert.ToString(dataGridView1["Lot", i].Value);
                    ObjItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1["Pcs", i].Value);
                    ObjItem.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1["Mtrs", i].Value);
                    // The metres sent to cut: the cutting in entries clear the line when the
                    // metres they return (IT_RMMtrs) reach IT_Cut (JobworkDL.update_JobIN_Clear_Cutting).
                    ObjItem.Cut__IT_Cut = ObjItem.Mtrs__IT_Mtrs;
                    // StockQty holds the pieces, while the metres go to Mtrs and Cut.
                    ObjItem.StockQty__IT_StockQty = ObjItem.Pcs__IT_Pcs;
                    ObjItem.Rate__IT_Rate = Convert.ToDouble(dataGridView1["Rate", i].Value);
                    // The amount is taken as stored in the row: metres times rate from AddItem, or
                    // the saved value for a loaded line.
                    ObjItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1["Amount", i].Value);
                    ObjInvoice.InvoiceItemDetail.Add(ObjItem);
                }
                return ObjJobworkDL.Save_Cutting(ObjInvoice);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>Loads challan Id and its lines into the screen for edit or view.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                InvoiceFilter ObjFilter = new InvoiceFilter();
                ObjFilter.Id = Id;
                // The widest period, so the challan is found whatever its date.
                ObjFilter.FromDate = DateTime.MinValue;
                ObjFilter.ToDate = DateTime.MaxValue;
                ObjFilter.AmountFrom = -1;
                ObjFilter.AmountTo = -1;
                List<Jobwork> lstHead = ObjJobworkDL.ReadAll_JobworkCutting(ObjFilter);
                Jobwork head = (lstHead != null && lstHead.Count > 0) ? lstHead[0] : null;
                if (head == null)
                    return;
                // The loaded head becomes ObjInvoice, so an edit save updates this record, and the
                // duplicate check leaves it out by its Id.
                ObjInvoice = head;
                txtPrefix.Text = head.Prefix__IM_Prefix;
                txtInvNo.Text = head.InvNo__IM_InvNo.ToString();
                // Set after txtInvNo, so the stored invoice text, not one derived from the number,
                // is what stays in the box.
                txtInvoiceNo.Text = head.InvoiceNumber__IM_InvoiceNo;
                dtpEntryDate.Value = head.Date__IM_Date;
                alstCustParty.SelId = head.CustomerId__IM_CustId;
                alstCustParty.SelText = head.CustName;
                txtChallanNo.Text = head.ChallanNo__IM_ChallanNo;
                txtRemarks.Text = head.Remarks1__IM_Remarks1;

                List<JobworkTransaction> lines = ObjJobworkDL.Read_Transaction_Item_Cutting(Id);
                dataGridView1.Rows.Clear();
                for (int i = 0; i < lines.Count; i++)
                {
                    // Loaded rows keep their saved amount, and Calculate_Total sums it as it is.
                    dataGridView1.Rows.Add(lines[i].ItemId__IT_ItemId, lines[i].ItemName, lines[i].Extra4__IT_Extra4, lines[i].Pcs__IT_Pcs, lines[i].Mtrs__IT_Mtrs, lines[i].Rate__IT_Rate, lines[i].SubTotal__IT_SubTotal);
                }
                Calculate_Total();
                // View disables only the Save button, and the other controls stay as they are.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            long No = 0;
            // Text that isn't a number is sent as 0.
            long.TryParse(txtInvNo.Text, out No);
            txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(No);
        }

        private void frmjobworkCutingOutNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves on like Tab everywhere except in the grid, where Enter keeps its own
            // grid behaviour.
            if (e.KeyChar == (char)13 && !(ActiveControl is DataGridView))
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void alstCustParty_ShowList()
        {
            // The pick list is placed by offsets from the work group box, so moving that box moves
            // the list with it.
            alstCustParty.X_Axis = gbWork.Location.X + 130;
            alstCustParty.Y_Axis = gbWork.Location.Y + 110;
            alstCustParty.W_Width = 500;
            alstCustParty.H_Height = 350;
            alstCustParty.objCmp = Program.MyCmp2;
            // The worker list is given the process group number from the global settings.
            alstCustParty.GrpNo = Program.oGlobal.GrpProcess.ToString();
        }

        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 130;
            alstItem.Y_Axis = gbWork.Location.Y + 230;
            // The item list is given the bag and product group numbers joined by a comma.
            // SearchFlag comes from the ItemFilter key in the Common section of the company INI
            // file.
            alstItem.GrpNo = Program.oGlobal.BagGroup + "," + Program.oGlobal.ProductGroup;
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }
    }
}

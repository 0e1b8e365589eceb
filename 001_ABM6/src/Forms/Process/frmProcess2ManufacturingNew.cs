/*
 * Creates, edits or views a manufacturing out entry. Load builds the grid, fills the process
 * accounts and the three parts, and starts a new entry. To edit or view, a caller sets EditId and
 * SaveFlag and calls Fill_ControlsWithData, which replaces ObjInvoice with the stored entry and
 * loads its lines. Lines are typed below the grid and added by AddItem, and totals are recomputed
 * on each add and removal. Save validates the header, builds the entry in Set_DataObject from the
 * controls and grid, and then clears the form for the next entry when new or closes it when
 * editing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;
using ClassLibrary1;

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// Manufacturing jobwork out (prefix JO): the pieces of a finished item (IM_AgentId) sent to a worker
    /// for a process account (IM_SalesAccId, the accounts of group GrpProcessM), one line per part
    /// (Top / Salwar / Dupatta in IT_Desc4), saved through JobworkDL.SaveProcessManufacturingP2.
    /// The pieces sent (IM_PackingCharges) are what frmProcess2ManufacturingList counts as pending
    /// until frmProcess2ManufacturingInNew receives them; the list opens this screen to edit or view one.
    /// </summary>
    public partial class frmProcess2ManufacturingNew : Form
    {
        /// <summary>
        /// Holds the last message shown and logged by any handler.
        /// </summary>
        String LogMessage;

        /// <summary>
        /// The code uses three values of SaveFlag. "New" builds a fresh entry, "Edit" updates the
        /// loaded one and closes after saving, and "View" disables Save.
        /// </summary>
        public string SaveFlag = "New", Flag = "N";

        /// <summary>
        /// Id of the stored entry that Fill_ControlsWithData loads.
        /// </summary>
        public long EditId = 0;

        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// The entry being edited. Its Id drives the update condition and the duplicate check, and
        /// Set_DataObject replaces it only for new entries.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();

        public frmProcess2ManufacturingNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The process combo and the part list are filled before Clear_Controls, because
        /// Clear_GridTextBoxes can only select the first part once parts exist.
        /// </summary>
        private void frmProcess2ManufacturingNew_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            this.CancelButton = btnCancel;
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
            AddColumns();
            Fill_ComboProcess();
            cmbPart.Items.Clear();
            cmbPart.Items.Add("Top");
            cmbPart.Items.Add("Salwar");
            cmbPart.Items.Add("Dupatta");
            Clear_Controls();
        }

        /// <summary>
        /// Each line shows item, part, pieces, metres, rate and amount, with the item's id in a
        /// hidden column for saving.
        /// </summary>
        public void AddColumns()
        {
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add("ItemId", "ItemId");
            dataGridView1.Columns["ItemId"].Visible = false;
            dataGridView1.Columns.Add("ItemName", "Item");
            dataGridView1.Columns["ItemName"].Width = 220;
            dataGridView1.Columns.Add("Part", "Part");
            dataGridView1.Columns.Add("Pcs", "Pcs");
            dataGridView1.Columns.Add("Mtrs", "Mtrs");
            dataGridView1.Columns.Add("Rate", "Rate");
            dataGridView1.Columns.Add("Amount", "Amount");
        }

        /// <summary>The process accounts (group GrpProcessM), as the list's process filter shows them.</summary>
        public void Fill_ComboProcess()
        {
            cmbProcess.Items.Clear();
            // Accounts of the GrpProcessM group.
            List<ABM6_Account.Account> LstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpProcessM.ToString(), "", "", "");
            for (int I = 0; I < LstAccount.Count; I++)
            {
                // Each item keeps the account's name and id. Set_DataObject and
                // Fill_ControlsWithData read the item's Value as the account id.
                cmbProcess.Items.Add(new AmisysItem(LstAccount[I].Name__AM_AccName.ToString(), LstAccount[I].Id__AM_AccId, LstAccount[I].Type__AM_Type, 0));
            }
            // The first account is preselected, so Save finds a process whenever any account
            // exists.
            if (cmbProcess.Items.Count > 0)
                cmbProcess.SelectedIndex = 0;
        }

        /// <summary>
        /// SaveFlag, EditId and the process selection are not reset here.
        /// </summary>
        public void Clear_Controls()
        {
            ObjInvoice = new Jobwork();
            txtPrefix.Text = "JO";
            // The next free number for the JO prefix.
            txtInvNo.Text = ObjJobworkDL.GetInvNoTypeWise(txtPrefix.Text, "", "", "").ToString();
            dtpEntryDate.Value = DateTime.Now;
            alstCustParty.SelId = 0;
            alstCustParty.SelText = "";
            alstFinishItem.SelId = 0;
            alstFinishItem.SelText = "";
            txtLotNo.Text = "";
            txtChallanNo.Text = "";
            txtRemarks.Text = "";
            dataGridView1.Rows.Clear();
            Clear_GridTextBoxes();
            Calculate_Total();
        }

        /// <summary>
        /// Resets the line entry below the grid, with the part back to the first in the list.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            alstItem.SelId = 0;
            alstItem.SelText = "";
            if (cmbPart.Items.Count > 0)
                cmbPart.SelectedIndex = 0;
            txtPcs.Text = "0";
            txtMtrs.Text = "0";
            txtRate.Text = "0";
        }

        /// <summary>Adds the part entered below the grid as a line; its amount is Pcs x rate.</summary>
        public void AddItem()
        {
            if (alstItem.SelText == "")
            {
                MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstItem.Focus();
                return;
            }
            // Metres and rate that are empty or non-numeric become 0, but pieces must be positive.
            double Pcs = 0, Mtrs = 0, Rate = 0;
            double.TryParse(txtPcs.Text, out Pcs);
            double.TryParse(txtMtrs.Text, out Mtrs);
            double.TryParse(txtRate.Text, out Rate);
            if (Pcs <= 0)
            {
                MessageBox.Show("Please Enter Pcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPcs.Focus();
                return;
            }
            // For example, 10 pieces at 45.5 give an amount of 455.
            dataGridView1.Rows.Add(alstItem.SelId, alstItem.SelText, cmbPart.Text, Pcs, Mtrs, Rate, Math.Round(Pcs * Rate, 2));
            Clear_GridTextBoxes();
            Calculate_Total();
            alstItem.Focus();
        }

        /// <summary>
        /// Sums the stored cell values. A cell with a value that cannot convert throws here.
        /// </summary>
        public void Calculate_Total()
        {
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

        /// <summary>
        /// Keeps the totals in step when lines are removed from the grid.
        /// </summary>
        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            Calculate_Total();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                //Check Date
                String session = "";
                // The entry date is checked first, and the message to show comes back through
                // session.
                if (MyString.Validate_Date_License(dtpEntryDate.Value, ref session) == false)
                {
                    MessageBox.Show(session, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEntryDate.Focus();
                    return;
                }
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                if (cmbProcess.SelectedItem == null)
                {
                    MessageBox.Show("Please Select Process", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbProcess.Focus();
                    return;
                }
                if (alstFinishItem.SelText == "")
                {
                    MessageBox.Show("Please Select Finished Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstFinishItem.Focus();
                    return;
                }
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

                long Id = Set_DataObject();
                if (Id > 0)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // An edit closes the form. A new entry clears the form for the next one with a
                    // fresh number.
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
        /// Fills the entry from the controls and saves it with its lines through
        /// JobworkDL.SaveProcessManufacturingP2. Returns the entry's Id, or 0 when nothing was saved.
        /// </summary>
        public long Set_DataObject()
        {
            try
            {
                // A new entry starts from a fresh object, so nothing from a previous save in this
                // session carries over.
                if (SaveFlag == "New")
                {
                    ObjInvoice = new Jobwork();
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                else
                {
                    // The loaded prefix is kept before the prefix is overwritten from txtPrefix,
                    // so this step has to come first.
                    ObjInvoice.OldPrefix = ObjInvoice.Prefix__IM_Prefix;
                }
                ObjInvoice.SaveFlag = SaveFlag;
                // For an edit this targets the loaded record's Id.
                ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // A non-numeric number throws here. The catch then returns 0, so the user sees
                // both the error and "Record Not Saved".
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.Date__IM_Date = dtpEntryDate.Value.Date;
                ObjInvoice.CustomerId__IM_CustId = alstCustParty.SelId;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(((AmisysItem)cmbProcess.SelectedItem).Value);
                // The list and the readers join IM_AgentId to items: it holds the finished item.
                ObjInvoice.AgentId__IM_AgentId = (int)alstFinishItem.SelId;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtLotNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                // Totals are read from the text boxes, so they are only as current as the last
                // Calculate_Total.
                ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(txtTotalPcs.Text);
                ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(txtTotalMtrs.Text);
                // The pieces sent: the list's pending is this less what the in entries received.
                ObjInvoice.PackinCharges__IM_PackingCharges = ObjInvoice.Pcs__IM_Pcs;
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtBillAmt.Text);

                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    JobworkTransaction ObjItem = new JobworkTransaction();
                    // Serial numbers follow grid order, from 1 to n.
                    ObjItem.SrNo__IT_SrNo = i + 1;
                    ObjItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1["ItemId", i].Value);
                    ObjItem.RMItemId__IT_RMItemId = ObjItem.ItemId__IT_ItemId;
                    // The list's process filter matches the part here.
                    ObjItem.Desc4__IT_Desc4 = Convert.ToString(dataGridView1["Part", i].Value);
                    ObjItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1["Pcs", i].Value);
                    ObjItem.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1["Mtrs", i].Value);
                    // Stock is counted in pieces.
                    ObjItem.StockQty__IT_StockQty = ObjItem.Pcs__IT_Pcs;
                    ObjItem.Rate__IT_Rate = Convert.ToDouble(dataGridView1["Rate", i].Value);
                    ObjItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1["Amount", i].Value);
                    ObjInvoice.InvoiceItemDetail.Add(ObjItem);
                }
                // Returns whatever Id the data layer gives for the saved entry.
                return ObjJobworkDL.SaveProcessManufacturingP2(ObjInvoice);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>Loads entry EditId (JobworkDL.Read_JobworkProcess1_Manufacturing) and its lines for edit or view.</summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                Jobwork head = ObjJobworkDL.Read_JobworkProcess1_Manufacturing(EditId);
                if (head == null || head.Id__IM_Id == 0)
                    return;
                // The stored entry becomes the one Set_DataObject updates, keeping its Id and
                // other stored fields.
                ObjInvoice = head;
                txtPrefix.Text = head.Prefix__IM_Prefix;
                txtInvNo.Text = head.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = head.InvoiceNumber__IM_InvoiceNo;
                dtpEntryDate.Value = head.Date__IM_Date;
                alstCustParty.SelId = head.CustomerId__IM_CustId;
                alstCustParty.SelText = head.CustName;
                alstFinishItem.SelId = head.AgentId__IM_AgentId;
                alstFinishItem.SelText = head.AgentName;
                // When no account matches, the combo keeps its previous selection.
                for (int i = 0; i < cmbProcess.Items.Count; i++)
                {
                    if (Convert.ToInt64(((AmisysItem)cmbProcess.Items[i]).Value) == head.SalesAccId__IM_SalesAccId)
                        cmbProcess.SelectedIndex = i;
                }
                txtLotNo.Text = head.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = head.ChallanNo__IM_ChallanNo;
                txtRemarks.Text = head.Remarks1__IM_Remarks1;

                // The stored lines are read and replace any rows in the grid.
                List<JobworkTransaction> lines = ObjJobworkDL.Read_Transaction_Item_Cutting(EditId);
                dataGridView1.Rows.Clear();
                for (int i = 0; i < lines.Count; i++)
                {
                    dataGridView1.Rows.Add(lines[i].ItemId__IT_ItemId, lines[i].ItemName, lines[i].Desc4__IT_Desc4, lines[i].Pcs__IT_Pcs, lines[i].Mtrs__IT_Mtrs, lines[i].Rate__IT_Rate, lines[i].SubTotal__IT_SubTotal);
                }
                Calculate_Total();
                // View disables Save, but the fields can still be changed on screen.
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
            long.TryParse(txtInvNo.Text, out No);
            // Rebuilds the displayed invoice number from the numeric one. Text that does not parse
            // is treated as 0.
            txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(No);
        }

        private void frmProcess2ManufacturingNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter moves to the next control like Tab, except in the grid.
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
            // Places the worker popup relative to the work group box and limits it to accounts of
            // the GrpProcess group.
            alstCustParty.X_Axis = gbWork.Location.X + 130;
            alstCustParty.Y_Axis = gbWork.Location.Y + 110;
            alstCustParty.W_Width = 500;
            alstCustParty.H_Height = 350;
            alstCustParty.objCmp = Program.MyCmp2;
            alstCustParty.GrpNo = Program.oGlobal.GrpProcess.ToString();
        }

        private void alstFinishItem_ShowList()
        {
            alstFinishItem.X_Axis = gbWork.Location.X + 130;
            alstFinishItem.Y_Axis = gbWork.Location.Y + 170;
            alstFinishItem.objCmp = Program.MyCmp2;
            // The item search mode comes from the company INI key ItemFilter in section Common,
            // with "false" when the key is absent.
            alstFinishItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstItem_ShowList()
        {
            // The line item popup opens lower, near the line entry, with the same search mode as
            // the finished item popup.
            alstItem.X_Axis = gbWork.Location.X + 15;
            alstItem.Y_Axis = gbWork.Location.Y + 260;
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }
    }
}

/*
 * Builds a bank deposit slip from a bank chosen among the bank-group accounts and grid rows whose
 * customer comes from the customer-group accounts. Load fills both lists, so Fill_ControlsWithData
 * has to run after Load; otherwise no bank or customer can match and those fields stay empty.
 * Fill_ControlsWithData sets SaveFlag and GvId, and btnSave_Click reads them to decide between
 * editing a stored slip and creating one. Show_Total keeps the total label current after each cell
 * edit and supplies the total that is saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Utilites;
using ABM6_Utilites.DateLayer;
using Weldano;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// A bank deposit slip: the bank it is paid into, the date, and one line per cheque (customer,
    /// drawn on, branch, cheque number and date, amount). Saving goes through RecieptMasterDL, which
    /// also posts the bank receipt vouchers; frmBankSlipList opens a saved slip here for editing.
    /// </summary>
    public partial class frmBankSlip_New : Form
    {
        RecieptMasterDL ObjRecieptDL = new RecieptMasterDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Either "New" or "Edit"; it is passed to Save and decides whether the form closes or
        /// clears after a successful save.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Id of the slip being edited; stays 0 for a new slip.
        /// </summary>
        public long GvId = 0;

        public frmBankSlip_New()
        {
            InitializeComponent();
        }

        private void frmBankSlip_New_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            cmbBank.Items.Clear();
            foreach (AmisysItem item in Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString()))
                cmbBank.Items.Add(item);
            colCustomer.Items.Clear();
            // With these members a customer cell shows the account name but holds the account id,
            // which is why the edit fill writes item.Value and the save converts the cell value to
            // Int64.
            colCustomer.DisplayMember = "Text";
            colCustomer.ValueMember = "Value";
            foreach (AmisysItem item in Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpCustomer.ToString()))
                colCustomer.Items.Add(item);
            // Defaults a fresh slip to the first type, "Cheque"; an edit later overwrites it from
            // the stored slip.
            if (cmbDepositeType.SelectedIndex < 0)
                cmbDepositeType.SelectedIndex = 0;
        }

        /// <summary>Shows a saved slip for editing.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            Reciept_Master Obj = ObjRecieptDL.Read_Print(Id);
            // When nothing comes back, the form stays in "New" mode with its current contents.
            if (Obj == null)
                return;
            SaveFlag = "Edit";
            GvId = Id;
            dtpDate.Value = Obj.Date__RM_Date;
            // If no bank matches the stored id, the bank stays unselected and the save asks for
            // one.
            for (int i = 0; i < cmbBank.Items.Count; i++)
                if (((AmisysItem)cmbBank.Items[i]).Value == Obj.BankId__RM_BankId)
                    cmbBank.SelectedIndex = i;
            cmbDepositeType.Text = Obj.DepositeType__RM_DepositeType;
            txtRemarks.Text = Obj.Remarks__RM_Remarks;
            dgvCheque.Rows.Clear();
            for (int i = 0; i < Obj.RecieptDetail.Count; i++)
            {
                Reciept_Transaction T = Obj.RecieptDetail[i];
                int r = dgvCheque.Rows.Add();
                // A stored customer that is no longer in the list leaves the cell empty, and the
                // save then drops that row.
                foreach (AmisysItem item in colCustomer.Items)
                    if (item.Value == T.CustId__RT_CustId)
                        dgvCheque["colCustomer", r].Value = item.Value;
                dgvCheque["colDrawnOn", r].Value = T.DrawnOn__RT_DrawnOn;
                dgvCheque["colBranch", r].Value = T.Branch__RT_BranchName;
                dgvCheque["colChqNo", r].Value = T.ChqNO__RT_ChqNo;
                // The cheque date goes into a text cell; the save reads it back with
                // DateTime.TryParse and leaves the row's cheque date unset when that fails.
                dgvCheque["colChqDate", r].Value = T.ChqDate__RT_ChqDate.ToString("dd/MM/yyyy");
                dgvCheque["colAmt", r].Value = T.Amt__RT_Amt;
                dgvCheque["colRemarks", r].Value = T.Remarks__RT_Remarks;
            }
            Show_Total();
        }

        /// <summary>
        /// Adds every amount that parses and ignores the new row and empty or non-numeric cells;
        /// for example 1500, "abc" and 250.5 give 1750.50.
        /// </summary>
        private double Show_Total()
        {
            double Total = 0, Amt;
            foreach (DataGridViewRow row in dgvCheque.Rows)
                if (!row.IsNewRow && row.Cells["colAmt"].Value != null && double.TryParse(row.Cells["colAmt"].Value.ToString(), out Amt))
                    Total += Amt;
            lblTotal.Text = Total.ToString("0.00");
            return Total;
        }

        /// <summary>F4 in the cheque grid opens (or closes) the customer cell's list, before the main
        /// window's F4 item (Agent New) takes the key.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The key is handled only on a combo cell that is already editing, or that can be put
            // into edit mode while the grid has focus; returning true keeps F4 from reaching the
            // base handler.
            if (keyData == Keys.F4 && dgvCheque.CurrentCell is DataGridViewComboBoxCell && (dgvCheque.IsCurrentCellInEditMode || (dgvCheque.ContainsFocus && dgvCheque.BeginEdit(true))))
            {
                ComboBox combo = dgvCheque.EditingControl as ComboBox;
                if (combo != null)
                    combo.DroppedDown = !combo.DroppedDown;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void dgvCheque_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Show_Total();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A bank is required before anything is built.
            if (cmbBank.SelectedItem == null)
            {
                MessageBox.Show("Please select the bank");
                cmbBank.Focus();
                return;
            }
            AmisysItem Bank = (AmisysItem)cmbBank.SelectedItem;
            // An edit keeps the slip's id, machine and record ids, which the save writes back.
            Reciept_Master Obj = SaveFlag == "Edit" ? ObjRecieptDL.Read(GvId) : new Reciept_Master();
            Obj.Date__RM_Date = dtpDate.Value.Date;
            Obj.BankId__RM_BankId = Bank.Value;
            Obj.BankName__RM_BankName = Bank.Text;
            Obj.AccName__RM_AccoutName = Program.CmpName;
            // The bank's account number comes from its first contact-person field; when no account
            // details come back, the number and address fields are left as they were.
            ABM6_Account.baseAccount ObjBank = ObjRecieptDL.ReadAccountNo(Bank.Value);
            if (ObjBank != null)
            {
                Obj.BankAccNo__RM_BankAccNo = ObjBank.AccDetails.ContactPerson1__AD_CtPerson1;
                Obj.BankAdd1__RM_Add1 = ObjBank.AccDetails.Address1__AD_Address1;
                Obj.BankAdd2__RM_Add2 = ObjBank.AccDetails.Address2__AD_Address2;
                Obj.BankAdd3__RM_Add3 = ObjBank.AccDetails.Address3__AD_Address3;
            }
            Obj.DepositeType__RM_DepositeType = cmbDepositeType.Text;
            Obj.Remarks__RM_Remarks = txtRemarks.Text;
            // The saved total is recomputed here rather than taken from the label text.
            Obj.TotalAmt__RM_TotalAmt = Show_Total();
            Obj.AmtInWord__RM_AmtInWords = AmiGridView.CurrencyToWord(Obj.TotalAmt__RM_TotalAmt, "");
            Obj.RecieptDetail = new List<Reciept_Transaction>();
            foreach (DataGridViewRow row in dgvCheque.Rows)
            {
                // Rows without a customer are skipped, so SrNo below counts only kept rows, from 1
                // with no gaps.
                if (row.IsNewRow || row.Cells["colCustomer"].Value == null)
                    continue;
                Reciept_Transaction T = new Reciept_Transaction();
                T.SrNo__RT_SrNo = Obj.RecieptDetail.Count + 1;
                T.CustId__RT_CustId = Convert.ToInt64(row.Cells["colCustomer"].Value);
                foreach (AmisysItem item in colCustomer.Items)
                    if (item.Value == T.CustId__RT_CustId)
                        T.Customer__RT_CustName = item.Text;
                T.DrawnOn__RT_DrawnOn = Convert.ToString(row.Cells["colDrawnOn"].Value);
                T.Branch__RT_BranchName = Convert.ToString(row.Cells["colBranch"].Value);
                T.ChqNO__RT_ChqNo = Convert.ToString(row.Cells["colChqNo"].Value);
                DateTime ChqDate;
                if (DateTime.TryParse(Convert.ToString(row.Cells["colChqDate"].Value), out ChqDate))
                    T.ChqDate__RT_ChqDate = ChqDate;
                double Amt;
                // An amount that does not parse is stored as 0.
                double.TryParse(Convert.ToString(row.Cells["colAmt"].Value), out Amt);
                T.Amt__RT_Amt = Amt;
                T.Remarks__RT_Remarks = Convert.ToString(row.Cells["colRemarks"].Value);
                T.CurrentYear = Program.CurrentYear;
                T.UserId = Program.UserId;
                Obj.RecieptDetail.Add(T);
            }
            // A slip needs at least one cheque line before Save is called.
            if (Obj.RecieptDetail.Count == 0)
            {
                MessageBox.Show("Please enter the cheque details");
                return;
            }
            long Id = ObjRecieptDL.Save(Obj, SaveFlag, GvId);
            // Only a positive id counts as saved; any other result shows nothing and keeps the
            // form as it is.
            if (Id > 0)
            {
                MessageBox.Show("Record Saved Successfully");
                if (SaveFlag == "Edit")
                {
                    Close();
                    return;
                }
                // After a new slip the date, bank and deposit type are kept for the next one,
                // while the lines and remarks are cleared.
                dgvCheque.Rows.Clear();
                txtRemarks.Text = "";
                Show_Total();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

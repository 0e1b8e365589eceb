/*
 * Shows one process-in entry in a grid, one row per job-out line, where only pieces in and damaged
 * pieces can be typed. Load builds the columns and the account list, and Fill_ControlsWithData
 * then reads the header, the lines and any saved photo kept in each row's Tag. Each cell edit runs
 * Calculate_Row, which caps a line at its pending pieces and then updates the totals.
 * btnImage_Click replaces the current row's photo in memory only. btnSave_Click checks the date,
 * worker, number, duplicates and a non-zero total before Set_DataObject builds a new line list
 * from the grid and saves it. A positive Id closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// Jobwork in (DALLALIA): a process 3 receipt ("P3", an account of Process3InAcc) of the pieces a
    /// worker sends back against a job out. frmjobworkInListDALLALIA's and frmjobworkInList1's Edit and
    /// View open it on an entry and call Fill_ControlsWithData; each line takes the pieces received, the damaged pieces
    /// and a photo, and the entry is saved through JobworkDL.SaveToJobInP3_DALLALIA, which keeps the
    /// photos, books the received pieces into stock and clears the job out's lines.
    /// </summary>
    public partial class frmjobworkInNewDALLALIA : Form
    {
        String LogMessage;

        /// <summary>
        /// SaveFlag takes the values "New", "Edit" or "View". It must be set before the form loads,
        /// because Load uses it to enable Save, and before saving, because Set_DataObject uses it
        /// to choose between insert and edit.
        /// </summary>
        public string SaveFlag = "New", Flag = "N";

        /// <summary>The entry the list opens.</summary>
        public long ItemId = 0;

        /// <summary>
        /// One data-layer object serves the reads, the number formatting, the duplicate check and
        /// the save.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// It holds the loaded header between Fill_ControlsWithData and Set_DataObject, so header
        /// fields that are not on screen, such as RefId, are saved unchanged.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();

        public frmjobworkInNewDALLALIA()
        {
            InitializeComponent();
        }

        private void frmjobworkInNewDALLALIA_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            this.CancelButton = btnCancel;
            Program.oGlobal.UserStatus(this, Program.LstUserRights);
            AddColumns();
            // The account list must be filled before Fill_ControlsWithData, which selects the
            // entry's account from it; Load guarantees this only if Fill is called after the form
            // is shown.
            fill_comboSales();
            // View mode only blocks saving here; the editable grid cells stay open.
            btnSave.Enabled = SaveFlag != "View";
        }

        /// <summary>The process 3 in accounts; each one's contact person is the entry prefix.</summary>
        public void fill_comboSales()
        {
            cmbsales.Items.Clear();
            List<ABM6_Account.Account> lstAccount = Program.ObjAccountDL.ReadAccountAll(Program.oGlobal.Process3InAcc.ToString());
            for (int i = 0; i < lstAccount.Count; i++)
            {
                // Each item carries the account Id as its Value, which Fill_ControlsWithData
                // matches and Set_DataObject saves.
                cmbsales.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId, lstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0.0));
            }
        }

        public void AddColumns()
        {
            dataGridView1.Columns.Clear();
            // There are twelve columns, and their order must match the Rows.Add call in
            // Fill_ControlsWithData, which fills cells by position.
            dataGridView1.Columns.Add("ItemId", "ItemId");
            dataGridView1.Columns.Add("RMItemId", "RMItemId");
            dataGridView1.Columns.Add("SrNo", "SrNo");
            dataGridView1.Columns.Add("ItemName", "Item");
            dataGridView1.Columns["ItemName"].Width = 220;
            dataGridView1.Columns.Add("Mtrs", "Mtrs");
            dataGridView1.Columns.Add("OutPcs", "Out Pcs");
            dataGridView1.Columns.Add("InvQty", "Rcvd Before");
            dataGridView1.Columns.Add("PcsIn", "Pcs In");
            dataGridView1.Columns.Add("Damaged", "Damaged");
            dataGridView1.Columns.Add("Total", "Total");
            dataGridView1.Columns.Add("Rate", "Rate");
            dataGridView1.Columns.Add("Amount", "Amount");
            foreach (DataGridViewColumn col in dataGridView1.Columns)
                col.ReadOnly = col.Name != "PcsIn" && col.Name != "Damaged";
            // The hidden ItemId, RMItemId and SrNo columns carry each line's keys through to
            // Set_DataObject.
            dataGridView1.Columns["ItemId"].Visible = false;
            dataGridView1.Columns["RMItemId"].Visible = false;
            dataGridView1.Columns["SrNo"].Visible = false;
        }

        /// <summary>
        /// Fills the form from entry Id: the header, the job out it answers (From, BaleNo, ChallanNo,
        /// ChallanDate) and one grid line per item with its photo, when one was kept.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjJobworkDL.Read_JobworkInNew(Id);
                // OldPrefix records the prefix as it was read, before the controls or a save can
                // change it.
                ObjInvoice.OldPrefix = ObjInvoice.Prefix__IM_Prefix;
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    // The loop has no break, so if several items match the account Id, the last
                    // one stays selected.
                    if (((AmisysItem)cmbsales.Items[i]).Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                        cmbsales.SelectedIndex = i;
                }
                // An entry of another process in account (frmjobworkInList1 lists Process1InAcc's) keeps its own.
                if (cmbsales.SelectedIndex < 0)
                    cmbsales.SelectedIndex = cmbsales.Items.Add(new AmisysItem(ObjInvoice.SalesAccName, ObjInvoice.SalesAccId__IM_SalesAccId, ObjInvoice.Prefix__IM_Prefix, 0.0));
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix;
                // Setting this text fires txtInvNo_TextChanged, which writes a generated number
                // into txtInvoiceNo. The next line must come after it so that the stored invoice
                // number replaces the generated one.
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                alstWorker.SelId = ObjInvoice.CustomerId__IM_CustId;
                alstWorker.SelText = ObjInvoice.CustName;
                alstSupp.SelId = ObjInvoice.SuppId__IM_SuppId;
                alstSupp.SelText = ObjInvoice.SuppName;
                txtprefixji.Text = ObjInvoice.From__IM_From;
                txtInvNojo.Text = ObjInvoice.BaleNo__IM_BaleNo;
                txtInvoiceNumJo.Text = ObjInvoice.ChallanNo__IM_ChallanNo;
                // These fields show the job out this entry answers; they cannot be edited and are
                // copied back as they are on save.
                dtpjobworkOut.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                dataGridView1.Rows.Clear();
                List<JobworkTransaction> LstDetails = ObjJobworkDL.Read_Transaction_ItemForEdit_AMI(Id);
                for (int i = 0; i < LstDetails.Count; i++)
                {
                    JobworkTransaction oT = LstDetails[i];
                    // Pcs, the pieces sent out, goes into OutPcs, and InvQty, the pieces received
                    // before this entry, goes into "Rcvd Before"; Calculate_Row relies on both.
                    int row = dataGridView1.Rows.Add(oT.ItemId__IT_ItemId, oT.RMItemId__IT_RMItemId, oT.SrNo__IT_SrNo, oT.ItemName, oT.Mtrs__IT_Mtrs, oT.Pcs__IT_Pcs, oT.InvQty__IT_InvQty,
                        oT.RcvdPcs__IT_RcvdPcs, oT.DamagedPCS__IT_DamagedPCS, oT.TotalPCS__IT_TotalPCS, oT.Rate__IT_Rate, oT.SubTotal__IT_SubTotal);
                    string strFile = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode + "\\ProcessIn\\" + Id.ToString() + "\\" + oT.SrNo__IT_SrNo.ToString() + ".Jpeg";
                    if (File.Exists(strFile))
                        dataGridView1.Rows[row].Tag = Load_Image(strFile);
                }
                Calculate_Total();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>A copy of the picture in File, so the file is not kept locked.</summary>
        Image Load_Image(string File)
        {
            using (Image image = Image.FromFile(File))
            {
                // The Bitmap copy is what stays in the row's Tag after the file image is disposed.
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// Works out line Row again: pieces in and damaged may not pass what is still pending on the
        /// job out's line (out pieces less those received before this entry); the cell edited last
        /// is emptied when they do. Total = pieces in + damaged, amount = pieces in x rate.
        /// </summary>
        public void Calculate_Row(int Row)
        {
            double OutPcs = Convert.ToDouble(dataGridView1["OutPcs", Row].Value);
            double InvQty = Convert.ToDouble(dataGridView1["InvQty", Row].Value);
            double PcsIn = 0, Damaged = 0;
            double.TryParse(Convert.ToString(dataGridView1["PcsIn", Row].Value), out PcsIn);
            double.TryParse(Convert.ToString(dataGridView1["Damaged", Row].Value), out Damaged);
            // For example, with 10 pieces out and 4 received before, 6 are pending. Entering 5 in
            // and 2 damaged (7 > 6) shows the warning and resets whichever of the two cells is
            // current, leaving 5 + 0 or 0 + 2.
            if (PcsIn + Damaged > OutPcs - InvQty)
            {
                MessageBox.Show("Pcs can not be more than Pending Pcs : " + (OutPcs - InvQty), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (dataGridView1.CurrentCell != null && dataGridView1.CurrentCell.OwningColumn.Name == "Damaged")
                    Damaged = 0;
                else
                    PcsIn = 0;
            }
            // Writing both values back as numbers turns blank or invalid cells into 0, so
            // Calculate_Total and Set_DataObject can convert them without failing.
            dataGridView1["PcsIn", Row].Value = PcsIn;
            dataGridView1["Damaged", Row].Value = Damaged;
            dataGridView1["Total", Row].Value = PcsIn + Damaged;
            // Only received pieces are charged. For example, 5 in at rate 12.5 gives 62.5, and the
            // damaged pieces add nothing.
            dataGridView1["Amount", Row].Value = Math.Round(PcsIn * Convert.ToDouble(dataGridView1["Rate", Row].Value), 2);
            Calculate_Total();
        }

        public void Calculate_Total()
        {
            double TotalPcs = 0, TotalAmt = 0;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // The piece total counts damaged pieces too, because it sums the Total column;
                // btnSave_Click refuses to save when this total is 0.
                TotalPcs += Convert.ToDouble(dataGridView1["Total", i].Value);
                TotalAmt += Convert.ToDouble(dataGridView1["Amount", i].Value);
            }
            txtTotalPcs.Text = TotalPcs.ToString();
            txtBillAmt.Text = TotalAmt.ToString("0.00");
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Calculate_Row(e.RowIndex);
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            // Moving to a row with no photo clears the picture box.
            pictureBox1.Image = dataGridView1.CurrentRow == null ? null : dataGridView1.CurrentRow.Tag as Image;
        }

        /// <summary>Takes a photo for the current line; it is kept when the entry is saved.</summary>
        private void btnImage_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null)
                return;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp";
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            // The photo is only held in the row until Save; cancelling the form drops it.
            dataGridView1.CurrentRow.Tag = Load_Image(dlg.FileName);
            pictureBox1.Image = (Image)dataGridView1.CurrentRow.Tag;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                //Check Date
                String session = "";
                // The checks run in order, and the first one that fails shows its message, focuses
                // its control where one is named, and stops the save.
                if (MyString.Validate_Date_License(dtpDate.Value, ref session) == false)
                {
                    MessageBox.Show(session, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                if (alstWorker.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstWorker.Focus();
                    return;
                }
                if (txtInvNo.Text == "" || txtInvNo.Text == "0")
                {
                    MessageBox.Show("Enter InvNO ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The number, prefix and suffix are checked along with the loaded entry's Id,
                // which is 0 for a new entry.
                if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(), txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), "", "", ObjInvoice.Id__IM_Id))
                {
                    MessageBox.Show("This Jobwork No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // This text comes from Calculate_Total, so an entry whose lines are all 0 in and 0
                // damaged cannot be saved.
                if (Convert.ToDouble(txtTotalPcs.Text) == 0)
                {
                    MessageBox.Show("You can not save this Record.. enter first PcsIn", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                long Id = Set_DataObject();
                if (Id > 0)
                {
                    // The message differs only by SaveFlag; both cases close the form once the
                    // data layer returns a positive Id.
                    LogMessage = SaveFlag == "Edit" ? "Record Update Successfully." : "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    this.Close();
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
        /// Fills the entry from the controls, one line a grid row (pieces in go to stock, pieces in +
        /// damaged count against the job out's line), and saves it through
        /// JobworkDL.SaveToJobInP3_DALLALIA. Returns the entry's Id, or 0 when nothing was saved.
        /// </summary>
        public long Set_DataObject()
        {
            try
            {
                // The entry date is set only for a new entry; an edit keeps the one that was read.
                if (SaveFlag == "New")
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                ObjInvoice.SaveFlag = SaveFlag;
                // An edit updates the row selected by IM_Id, while a new entry passes an empty
                // condition.
                ObjInvoice.WhereCondition = SaveFlag == "Edit" ? "IM_Id=" + ObjInvoice.Id__IM_Id : "";
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;
                // If no account is selected, this line throws, and the catch below shows the error
                // and returns 0.
                ObjInvoice.SalesAccId__IM_SalesAccId = (int)((AmisysItem)cmbsales.SelectedItem).Value;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The number was checked only for blank or "0"; a non-numeric value throws here
                // and the save returns 0.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.From__IM_From = txtprefixji.Text;
                ObjInvoice.BaleNo__IM_BaleNo = txtInvNojo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtInvoiceNumJo.Text;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpjobworkOut.Value.Date;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtBillAmt.Text);

                // The line list is rebuilt from the grid on each call, so a repeated save does not
                // duplicate lines.
                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    JobworkTransaction obj = new JobworkTransaction();
                    obj.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1["SrNo", i].Value);
                    // RefSrNo equals SrNo, which ties each line to the job-out line with the same
                    // serial.
                    obj.RefSrNo__IT_RefSrNo = obj.SrNo__IT_SrNo;
                    obj.ItemId__IT_ItemId = Convert.ToInt64(dataGridView1["ItemId", i].Value);
                    obj.RMItemId__IT_RMItemId = Convert.ToInt64(dataGridView1["RMItemId", i].Value);
                    obj.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1["Mtrs", i].Value);
                    // Pcs keeps the pieces sent out, not the pieces received.
                    obj.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1["OutPcs", i].Value);
                    obj.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1["InvQty", i].Value);
                    obj.RcvdPcs__IT_RcvdPcs = Convert.ToDouble(dataGridView1["PcsIn", i].Value);
                    obj.DamagedPCS__IT_DamagedPCS = Convert.ToDouble(dataGridView1["Damaged", i].Value);
                    obj.TotalPCS__IT_TotalPCS = Convert.ToDouble(dataGridView1["Total", i].Value);
                    // Only received pieces count as stock quantity; damaged pieces are not added.
                    obj.StockQty__IT_StockQty = obj.RcvdPcs__IT_RcvdPcs;
                    obj.Rate__IT_Rate = Convert.ToDouble(dataGridView1["Rate", i].Value);
                    obj.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1["Amount", i].Value);
                    // Every line points to the job out through the header's RefId, which
                    // Fill_ControlsWithData loaded.
                    obj.RefId__IT_refId = ObjInvoice.RefId__IM_RefId;
                    // A row without a photo passes a null Image.
                    obj.Image = dataGridView1.Rows[i].Tag as Image;
                    ObjInvoice.InvoiceItemDetail.Add(obj);
                }
                return ObjJobworkDL.SaveToJobInP3_DALLALIA(ObjInvoice);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            long No = 0;
            long.TryParse(txtInvNo.Text, out No);
            // A blank or non-numeric number is passed as 0 to get the formatted invoice number.
            txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(No);
        }

        private void frmjobworkInNewDALLALIA_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter acts like Tab and moves to the next control, except inside the grid.
            if (e.KeyChar == (char)13 && !(ActiveControl is DataGridView))
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void alstWorker_ShowList()
        {
            // The lookup popup is placed relative to the group box, lined up with the worker
            // field.
            alstWorker.X_Axis = gbWork.Location.X + 130;
            alstWorker.Y_Axis = gbWork.Location.Y + 110;
            alstWorker.W_Width = 420;
            alstWorker.H_Height = 350;
            alstWorker.objCmp = Program.MyCmp2;
            alstWorker.strSectionName = "UserAccountList12";
            // The worker lookup lists accounts of group WrpGrp3Acc, while the supplier lookup
            // below uses GrpSupplier.
            alstWorker.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
        }

        private void alstSupp_ShowList()
        {
            // The supplier popup opens 30 pixels lower than the worker's, to match its row on the
            // form.
            alstSupp.X_Axis = gbWork.Location.X + 130;
            alstSupp.Y_Axis = gbWork.Location.Y + 140;
            alstSupp.W_Width = 420;
            alstSupp.H_Height = 350;
            alstSupp.objCmp = Program.MyCmp2;
            alstSupp.strSectionName = "UserAccountList12";
            alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
        }
    }
}

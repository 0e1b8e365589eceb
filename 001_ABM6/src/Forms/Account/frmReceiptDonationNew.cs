/*
 * Enters or edits one donation receipt. SaveFlag and ReceiptId are the shared state that decides
 * whether Save inserts a new row or updates an existing one. New mode fills a blank form with the
 * next receipt number. Edit mode depends on Fill_ControlsWithData to read the stored row into the
 * controls. Save checks the donor name and amount, copies every control into a ReceiptMaster, and
 * passes it to Save_Receipt. A new receipt then clears the form for the next entry, while an edit
 * closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// Donation receipt entry: one row of receip_master (ABM6_Account.ReceiptMaster), saved through
    /// AccountDL.Save_Receipt. New receipts take the next number from AccountDL.GetNo_Receipt; the
    /// list (frmReceiptDonotList) opens this form with SaveFlag "Edit" and ReceiptId set.
    /// </summary>
    public partial class frmReceiptDonationNew : Form
    {
        /// <summary>
        /// "New" inserts a row and "Edit" updates row ReceiptId. Clear_Controls resets this to
        /// "New", and Fill_ControlsWithData sets it to "Edit" only when the row is found.
        /// </summary>
        public string SaveFlag = "New";
        public long ReceiptId = 0;
        string LogMessage;

        public frmReceiptDonationNew()
        {
            InitializeComponent();
        }

        private void frmReceiptDonationNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // In Edit mode Load fills nothing, so the record must come from a call to
                // Fill_ControlsWithData. Skipping Clear_Controls here keeps the values that call
                // has already put into the controls.
                if (SaveFlag == "New")
                {
                    Clear_Controls();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_Controls()
        {
            SaveFlag = "New";
            ReceiptId = 0;
            // A fresh number is fetched every time the form is cleared, including after each saved
            // new receipt. txtNumber starts as a copy of it and can be edited separately.
            txtNo.Text = Program.ObjAccountDL.GetNo_Receipt();
            txtNumber.Text = txtNo.Text;
            dtpDate.Value = DateTime.Now;
            txtDonorName.Text = "";
            txtAddress1.Text = "";
            txtArea.Text = "";
            txtCity.Text = "";
            txtPin.Text = "";
            txtState.Text = "";
            txtPrintingAddress.Text = "";
            txtPhone.Text = "";
            // Because the amount starts at "0", Save refuses the form until a positive amount is
            // entered.
            txtAmount.Text = "0";
            txtRupees.Text = "";
            txtPurpose.Text = "";
            cmbBankCash.Text = "Cash";
            txtChqNo.Text = "";
            dtpChqDate.Value = DateTime.Now;
            txtBranch.Text = "";
            txtBank.Text = "";
            txtRemarks.Text = "";
            txtDonorName.Focus();
        }

        /// <summary>Loads receipt ReceiptId into the controls for editing.</summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                DataTable dt = new DataTable();
                // Passes ReceiptId as the last argument and uses only the first row returned.
                Program.ObjAccountDL.ReadAllReceipt_DataTable(ref dt, "", "", -1, -1, ReceiptId);
                // With no row found, the method returns quietly, and SaveFlag and the controls
                // keep their earlier values.
                if (dt.Rows.Count == 0)
                {
                    return;
                }
                DataRow r = dt.Rows[0];
                SaveFlag = "Edit";
                txtNo.Text = r["R_No"].ToString();
                txtNumber.Text = r["R_Number"].ToString();
                // A null date leaves the picker at its earlier value, here and for the cheque date
                // below.
                if (r["R_Date"] != DBNull.Value) dtpDate.Value = Convert.ToDateTime(r["R_Date"]);
                txtDonorName.Text = r["R_DonorName"].ToString();
                txtAddress1.Text = r["R_Address1"].ToString();
                txtArea.Text = r["R_Area"].ToString();
                txtCity.Text = r["R_City"].ToString();
                txtPin.Text = r["R_Pin"].ToString();
                txtState.Text = r["R_State"].ToString();
                txtPrintingAddress.Text = r["R_PrintingAddress"].ToString();
                txtPhone.Text = r["R_Phone"].ToString();
                txtAmount.Text = r["R_Amont"].ToString();
                txtRupees.Text = r["R_Rupees"].ToString();
                txtPurpose.Text = r["R_Purpose"].ToString();
                cmbBankCash.Text = r["R_BankCash"].ToString();
                txtChqNo.Text = r["R_ChqNo"].ToString();
                if (r["R_ChqDate"] != DBNull.Value) dtpChqDate.Value = Convert.ToDateTime(r["R_ChqDate"]);
                txtBranch.Text = r["R_Branch"].ToString();
                txtBank.Text = r["R_bank"].ToString();
                txtRemarks.Text = r["R_Remarks"].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Trim makes a name made only of spaces count as empty.
                if (txtDonorName.Text.Trim() == "")
                {
                    MessageBox.Show("Please Enter Donor Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDonorName.Focus();
                    return;
                }
                double Amt;
                // For example, "0", "-5" and "abc" are refused, while "150.50" passes with Amt =
                // 150.5. Parsing follows the current culture.
                if (!double.TryParse(txtAmount.Text, out Amt) || Amt <= 0)
                {
                    MessageBox.Show("Please Enter Amount", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtAmount.Focus();
                    return;
                }
                ReceiptMaster ObjReceipt = new ReceiptMaster();
                ObjReceipt.SaveFlag = SaveFlag;
                if (SaveFlag == "Edit")
                {
                    ObjReceipt.Id__R_Id = ReceiptId;
                    // For example, ReceiptId 42 gives "R_Id = 42". In New mode neither the Id nor
                    // the condition is set.
                    ObjReceipt.WhereCondition = "R_Id = " + ReceiptId;
                }
                long No;
                // A number that fails to parse is stored as 0; it does not stop the save.
                long.TryParse(txtNo.Text, out No);
                ObjReceipt.No__R_No = No;
                ObjReceipt.Number__R_Number = txtNumber.Text;
                // The picker's full value is stored, including the time of day.
                ObjReceipt.Date__R_Date = dtpDate.Value;
                ObjReceipt.DonorName__R_DonorName = txtDonorName.Text;
                ObjReceipt.Address1__R_Address1 = txtAddress1.Text;
                ObjReceipt.Area__R_Area = txtArea.Text;
                ObjReceipt.City__R_City = txtCity.Text;
                ObjReceipt.Pin__R_Pin = txtPin.Text;
                ObjReceipt.State__R_State = txtState.Text;
                ObjReceipt.PrintingAddress__R_PrintingAddress = txtPrintingAddress.Text;
                ObjReceipt.Phone__R_Phone = txtPhone.Text;
                ObjReceipt.Amont__R_Amont = Amt;
                ObjReceipt.Rupees__R_Rupees = txtRupees.Text;
                ObjReceipt.Purpose__R_Purpose = txtPurpose.Text;
                ObjReceipt.BankCash__R_BankCash = cmbBankCash.Text;
                ObjReceipt.ChqNo__R_ChqNo = txtChqNo.Text;
                ObjReceipt.ChqDate__R_ChqDate = dtpChqDate.Value;
                ObjReceipt.Branch__R_Branch = txtBranch.Text;
                ObjReceipt.bank__R_bank = txtBank.Text;
                ObjReceipt.Remarks__R_Remarks = txtRemarks.Text;

                long Id = Program.ObjAccountDL.Save_Receipt(ObjReceipt);
                // If Id is 0 or less, nothing is shown and the form is left as it is.
                if (Id > 0)
                {
                    MessageBox.Show("Record Saved Successfully", "Save", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (SaveFlag == "Edit")
                    {
                        this.Close();
                    }
                    else
                    {
                        Clear_Controls();
                    }
                }
            }
            catch (Exception ex)
            {
                // The input stays in the controls, so the user can correct it and save again.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving, and anything entered is discarded.
            this.Close();
        }
    }
}

/*
 * Fills a read-only grid with one account's open bills, once, when the form loads. The caller sets
 * the public fields before showing the form. Load then reads the pending references for CustomerId
 * and Flag, adds one row per bill, and ends with a coloured total row. Any error during loading is
 * shown to the user and written to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_reference;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The open bills of one account (CustomerId, named CustName): each bill with its amount,
    /// what has come against it and what is still pending. Flag "I" reads the sales side
    /// (customers) and "P" the purchase side (suppliers); Type names the voucher the bills wait
    /// for ("RCPT" or "PYMT") and Opening is the opening balance shown in the header.
    /// </summary>
    public partial class frmCustomerPendingBills : Form
    {
        /// <summary>
        /// These fields are read only in Load, so changing them after the form is shown has no
        /// effect.
        /// </summary>
        public long CustomerId = 0;
        public string Flag = "I";
        /// <summary>
        /// In this form Type only picks the window title; it is not passed to the read.
        /// </summary>
        public string Type = "RCPT";
        public string CustName = "";
        public string Opening = "";
        private string LogMessage;

        public frmCustomerPendingBills()
        {
            InitializeComponent();
        }

        private void frmCustomerPendingBills_Load(object sender, EventArgs e)
        {
            try
            {
                lblCustName.Text = CustName;
                lblOpening.Text = "Opening : " + Opening;
                this.Text = (Type == "PYMT" ? "Pending Bills for Payment" : "Pending Bills for Receipt");

                referenceM objRef = new referenceM(Program.MyCmp2, Program.oGlobal);
                List<referenceM> lstRef = objRef.Read_Pending_references_RCPTPYMT_New_July_18(CustomerId, Flag, "", "");
                // The grid is cleared first, so running Load again does not double the rows.
                dataGridView1.Rows.Clear();
                double dblAmt = 0, dblRcvd = 0;
                // With a null list only the total row is added, with all three sums at 0.00.
                if (lstRef != null)
                {
                    for (int i = 0; i < lstRef.Count; i++)
                    {
                        // A bill of 1500 with 600 received shows 900.00 pending.
                        double dblPending = lstRef[i].Amount__R_Amt - lstRef[i].TotalAmountRcvd;
                        dataGridView1.Rows.Add(i + 1, lstRef[i].No__R_No, lstRef[i].Date__R_Date.ToString("dd/MM/yyyy"), lstRef[i].Type__R_Type,
                            lstRef[i].Amount__R_Amt.ToString("0.00"), lstRef[i].TotalAmountRcvd.ToString("0.00"), dblPending.ToString("0.00"), lstRef[i].AgentName);
                        dblAmt += lstRef[i].Amount__R_Amt;
                        dblRcvd += lstRef[i].TotalAmountRcvd;
                    }
                }
                // Total pending is worked out from the two sums, not by adding the pending column:
                // totals of 2000 and 600 give 1400.00.
                int r = dataGridView1.Rows.Add("", "Total", "", "", dblAmt.ToString("0.00"), dblRcvd.ToString("0.00"), (dblAmt - dblRcvd).ToString("0.00"), "");
                // r is the index of the total row just added.
                dataGridView1.Rows[r].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[r].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                // Rows added before the failure stay in the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private System.ComponentModel.IContainer components = null;
        private Label lblCustName;
        private Label lblOpening;
        private DataGridView dataGridView1;
        private Button btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblCustName = new Label();
            this.lblOpening = new Label();
            this.dataGridView1 = new DataGridView();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            //
            // lblCustName, lblOpening
            //
            this.lblCustName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblCustName.Location = new System.Drawing.Point(8, 8);
            this.lblCustName.Size = new System.Drawing.Size(420, 20);
            this.lblOpening.Location = new System.Drawing.Point(440, 8);
            this.lblOpening.Size = new System.Drawing.Size(220, 20);
            //
            // dataGridView1
            //
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Location = new System.Drawing.Point(8, 32);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(720, 360);
            this.dataGridView1.Columns.Add("SrNo", "Sr.");
            this.dataGridView1.Columns.Add("BillNo", "Bill No");
            this.dataGridView1.Columns.Add("Date", "Date");
            this.dataGridView1.Columns.Add("Type", "Type");
            this.dataGridView1.Columns.Add("Amount", "Amount");
            this.dataGridView1.Columns.Add("Received", "Received");
            this.dataGridView1.Columns.Add("Pending", "Pending");
            this.dataGridView1.Columns.Add("Agent", "Agent");
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(648, 400);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 26);
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            //
            // frmCustomerPendingBills
            //
            this.ClientSize = new System.Drawing.Size(736, 434);
            this.Controls.Add(this.lblCustName);
            this.Controls.Add(this.lblOpening);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.btnClose);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmCustomerPendingBills";
            this.Text = "Pending Bills";
            this.Load += new EventHandler(this.frmCustomerPendingBills_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

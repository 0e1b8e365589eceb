/*
 * Edits the list of opening bills for one account in a grid and returns them to the caller through
 * public fields. Load copies objOpeningRef into rows and keeps each object in its row's Tag, and
 * editing a cell refreshes the shown total. OK checks every row, updates or creates one referenceM
 * per row, and only then replaces objOpeningRef and dblTotalOpening before closing. Cancel only
 * sets CancelFlag, so the caller's list and total stay as they came in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_reference;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The bill-wise opening of a customer or supplier: one row a bill (number, date, amount and
    /// Dr/Cr sign). objOpeningRef comes in with the account's opening references (or null) and
    /// goes back with the rows of the grid; dblTotalOpening is the total of their amounts.
    /// CustSuppFlag is the reference type the rows are kept under ("IO" for a customer, "PO" for
    /// a supplier) and strFlag the side ("I" sales, "P" purchase) that gives a new row its sign.
    /// CancelFlag is "N" after OK and "Y" after Cancel.
    /// </summary>
    public partial class frmOpening : Form
    {
        public string strFlag = "I";
        public string SaveFlag = "New";
        public string CustSuppFlag = "IO";
        /// <summary>
        /// Only Cancel sets "Y". Any other close, including the window's own close box, leaves the
        /// value it had.
        /// </summary>
        public string CancelFlag = "N";
        /// <summary>
        /// Set only by OK, as the plain sum of the row amounts without regard to sign.
        /// </summary>
        public double dblTotalOpening = 0;
        public List<referenceM> objOpeningRef;
        private string LogMessage;

        public frmOpening()
        {
            InitializeComponent();
        }

        private void frmOpening_Load(object sender, EventArgs e)
        {
            try
            {
                // Added before the rows are filled, so the sign values written below are among the
                // column's items.
                colSign.Items.AddRange(new object[] { "D", "C" });
                dataGridView1.Rows.Clear();
                if (objOpeningRef != null)
                {
                    for (int i = 0; i < objOpeningRef.Count; i++)
                    {
                        int r = dataGridView1.Rows.Add();
                        dataGridView1["colBillNo", r].Value = objOpeningRef[i].No__R_No;
                        // Written in dd/MM/yyyy, the same pattern btnOk_Click parses with, so a
                        // stored date round-trips unchanged.
                        dataGridView1["colDate", r].Value = objOpeningRef[i].Date__R_Date.ToString("dd/MM/yyyy");
                        dataGridView1["colAmount", r].Value = objOpeningRef[i].Amount__R_Amt.ToString();
                        dataGridView1["colSign", r].Value = objOpeningRef[i].Sign__R_Sign.ToString();
                        // The Tag keeps the incoming referenceM, so OK updates that object instead
                        // of creating a new one.
                        dataGridView1.Rows[r].Tag = objOpeningRef[i];
                    }
                }
                Show_Total();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // A new row defaults to the day before Program.FromDate and to the sign of the side in
            // strFlag: C for "P", D otherwise.
            e.Row.Cells["colDate"].Value = Program.FromDate.AddDays(-1).ToString("dd/MM/yyyy");
            e.Row.Cells["colSign"].Value = strFlag == "P" ? "C" : "D";
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Show_Total();
        }

        private void Show_Total()
        {
            // Adds every amount that parses and skips the empty new row. Signs are ignored, so 100
            // D and 40 C show 140.00, and text that does not parse counts as zero.
            double dblTotal = 0;
            double dblAmt;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].IsNewRow)
                    continue;
                if (double.TryParse(Convert.ToString(dataGridView1["colAmount", i].Value), out dblAmt))
                    dblTotal += dblAmt;
            }
            lblTotal.Text = dblTotal.ToString("0.00");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                List<referenceM> lstRef = new List<referenceM>();
                double dblTotal = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].IsNewRow)
                        continue;
                    string strNo = Convert.ToString(dataGridView1["colBillNo", i].Value).Trim();
                    double dblAmt;
                    DateTime dtDate;
                    // Rows are checked top to bottom. The first bad one stops OK, moves the
                    // current cell there and keeps the form open with objOpeningRef unchanged.
                    if (strNo == "")
                    {
                        MessageBox.Show("Enter Bill No", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dataGridView1.CurrentCell = dataGridView1["colBillNo", i];
                        return;
                    }
                    // An amount of zero is refused as well as one that does not parse.
                    if (!double.TryParse(Convert.ToString(dataGridView1["colAmount", i].Value), out dblAmt) || dblAmt == 0)
                    {
                        MessageBox.Show("Enter Valid Amount", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dataGridView1.CurrentCell = dataGridView1["colAmount", i];
                        return;
                    }
                    if (!DateTime.TryParseExact(Convert.ToString(dataGridView1["colDate", i].Value), "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out dtDate))
                    {
                        MessageBox.Show("Enter Valid Date (dd/MM/yyyy)", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dataGridView1.CurrentCell = dataGridView1["colDate", i];
                        return;
                    }
                    referenceM objRef = dataGridView1.Rows[i].Tag as referenceM;
                    // A row without a Tag was typed here. It becomes a new reference with RefType
                    // "Z", Clear "F" and the current year, fields that existing references keep as
                    // they were.
                    if (objRef == null)
                    {
                        objRef = new referenceM(Program.MyCmp2, Program.oGlobal);
                        objRef.Year__R_Year = Program.CurrentYear;
                        objRef.RefType__R_RefType = "Z";
                        objRef.Clear__R_Clear = "F";
                    }
                    // These fields are written on new and existing references alike, so a
                    // reference that came in under another type leaves under CustSuppFlag.
                    objRef.Type__R_Type = CustSuppFlag;
                    objRef.UserId__R_UserId = Program.UserId;
                    objRef.No__R_No = strNo;
                    objRef.Date__R_Date = dtDate;
                    objRef.Amount__R_Amt = dblAmt;
                    string strSign = Convert.ToString(dataGridView1["colSign", i].Value);
                    // Only the first character of the cell is kept. A blank sign falls back to C
                    // for strFlag "P" and to D otherwise.
                    objRef.Sign__R_Sign = strSign == "" ? (strFlag == "P" ? 'C' : 'D') : strSign[0];
                    lstRef.Add(objRef);
                    dblTotal += dblAmt;
                }
                // The caller's list is replaced only here, after every row has passed.
                objOpeningRef = lstRef;
                dblTotalOpening = dblTotal;
                CancelFlag = "N";
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelFlag = "Y";
            Close();
        }

        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn colBillNo;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colAmount;
        private DataGridViewComboBoxColumn colSign;
        private Label lblTotalCaption;
        private Label lblTotal;
        private Button btnOk;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the grid and buttons and wires DefaultValuesNeeded and CellEndEdit. The column
        /// names set here are the keys the handlers use to index cells.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.colBillNo = new DataGridViewTextBoxColumn();
            this.colDate = new DataGridViewTextBoxColumn();
            this.colAmount = new DataGridViewTextBoxColumn();
            this.colSign = new DataGridViewComboBoxColumn();
            this.lblTotalCaption = new Label();
            this.lblTotal = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            //
            // dataGridView1
            //
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.colBillNo, this.colDate, this.colAmount, this.colSign });
            this.dataGridView1.Location = new System.Drawing.Point(8, 8);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(476, 260);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.DefaultValuesNeeded += new DataGridViewRowEventHandler(this.dataGridView1_DefaultValuesNeeded);
            this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.colBillNo.HeaderText = "Bill No";
            this.colBillNo.Name = "colBillNo";
            this.colBillNo.Width = 120;
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.Width = 100;
            this.colAmount.HeaderText = "Amount";
            this.colAmount.Name = "colAmount";
            this.colAmount.Width = 120;
            this.colSign.HeaderText = "Dr/Cr";
            this.colSign.Name = "colSign";
            this.colSign.Width = 70;
            //
            // lblTotalCaption, lblTotal
            //
            this.lblTotalCaption.Location = new System.Drawing.Point(8, 280);
            this.lblTotalCaption.Size = new System.Drawing.Size(60, 20);
            this.lblTotalCaption.Text = "Total :";
            this.lblTotal.Location = new System.Drawing.Point(70, 280);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(120, 20);
            //
            // btnOk, btnCancel
            //
            this.btnOk.Location = new System.Drawing.Point(318, 276);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(80, 26);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(404, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // frmOpening
            //
            this.ClientSize = new System.Drawing.Size(492, 310);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblTotalCaption);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmOpening";
            this.Text = "Opening Bills";
            this.Load += new EventHandler(this.frmOpening_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Lists ledger transactions in a read-only grid and lets the user limit them by an amount range
 * and narrow them with a search box. Each time the form is activated, it rebuilds the grid columns
 * through AmiGridView, and then FillGV reads the rows through LedgerDL into the shared table dt.
 * The search handlers filter and rebind the grid from that same table. The Filter button and the
 * Enter key rerun FillGV with the current bounds, and the two amount boxes accept only digits,
 * backspace and one decimal point. The isBusy flag keeps Activated from starting again while a
 * load or one of its message boxes is in progress.
 */
namespace ABM_6.Reports.Ledger
{
    using Weldano;
    using System;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using ABM6_Reports.DataLayer;

    public partial class frmvouchers : Form
    {
        #region Variable(s)
        /// <summary>
        /// Holds the text of the latest error. Each catch block builds it from the form name, the
        /// method name found by reflection, and the exception message and source, then shows it and
        /// writes it to the exception log.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Data access object created once per form instance and used by every read in FillGV.
        /// </summary>
        private LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// FillGV replaces this with a fresh table on each read, and the search handlers filter or
        /// rebind the grid from whichever table is current.
        /// </summary>
        private DataTable dt = new DataTable();
        /// <summary>
        /// Set while Activated or FillGV is running. Only Activated checks it, returning at once
        /// when it is set.
        /// </summary>
        private bool isBusy = false;
        #endregion




        public frmvouchers()
        {
            InitializeComponent();
        }

        private void frmvouchers_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Setting CancelButton lets the Escape key close the form through btnCancel_Click.
                this.CancelButton = this.btnCancel;

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void frmvouchers_Activated(object sender, EventArgs e)
        {
            // A modal message box raised during the load deactivates the form, and closing it
            // raises Activated again. Returning here stops that second event from clearing and
            // reloading the grid.
            if (this.isBusy) return;
            this.isBusy = true;
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // AddColumns must run before FillGV. It rebuilds the columns and turns off
                // AutoGenerateColumns, so binding dt afterwards shows only those columns. Every
                // activation, such as switching back from another window, repeats both steps and
                // rereads the data with the current amount bounds.
                this.AddColumns();
                this.FillGV();
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
            finally
            {
                // Clearing the flag in finally lets later activations reload even after an
                // exception.
                this.isBusy = false;
            }
        }

        public void AddColumns()
        {
            try
            {
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Columns come from the grid layout named here. AllowUserToAddRows is true, so the
                // grid keeps a placeholder row that FillGV skips when it colors the last row.
                AmiGridView.SetGridViewList("DBTransactionList", ref this.dataGridView1, "T");
                this.dataGridView1.AllowUserToDeleteRows = false;
                this.dataGridView1.AutoGenerateColumns = false;
                this.dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void FillGV()
        {
            // Restores the caller's state afterwards. When called from Activated, the flag stays
            // set until Activated's own finally runs. When called from Filter or Enter, it goes
            // back to false.
            bool wasBusy = this.isBusy;
            this.isBusy = true;
            try
            {
                // -1 stands for an empty bound. For example, From "100" with To empty gives start
                // 100 and end -1, while From "100" with To "50" shows the message, focuses From
                // and returns, so the grid keeps its previous rows.
                double startamount = -1;
                double endamount = -1;
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".") { startamount = -1; }
                    else
                    {
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            startamount = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0) { startamount = Convert.ToDouble(txtAmountFrom.Text.ToString()); }
                    else
                        startamount = -1;
                }

                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    // This repeats the checks above for the upper bound, so a lone "." leaves
                    // both bounds at -1 together.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".") { endamount = -1; }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            endamount = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0) { endamount = Convert.ToDouble(txtAmountTo.Text.ToString()); }
                    else
                        endamount = -1;
                }
                // A fresh table on each call keeps rows from an earlier read from carrying over,
                // and it is passed by ref to ReadAllVoucher.
                dt = new DataTable();
                // A bound of -1 means no limit on that side. When From is greater than To, the
                // message box is shown and this read is skipped.
                ObjLedgerDL.ReadAllVoucher(ref dt, startamount, endamount);

                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = dt;

                // AllowUserToAddRows is set to true in AddColumns, so the grid ends with an empty
                // new-row placeholder. The colors go to the last data row before it.
                int lastRow = this.dataGridView1.Rows.Count - (this.dataGridView1.AllowUserToAddRows ? 2 : 1);
                // For example, 10 data rows give Rows.Count 11 and lastRow 9. An empty result
                // gives Count 1 and lastRow -1, so no row is colored.
                if (lastRow >= 0)
                {
                    this.dataGridView1.Rows[lastRow].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    this.dataGridView1.Rows[lastRow].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
            finally
            {
                this.isBusy = wasBusy;
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            // When the user leaves an empty search box, a prompt text is put back and the grid is
            // rebound to a new DataView over dt. That view carries no row filter, so all rows of
            // the last read show again.
            if (txtSerch.Text.Length.Equals(0))
            {
                txtSerch.Text = "TYPE WHAT YOU LOOKING";
                DataView dv = new DataView(dt);
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = dv;
            }

        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Each change to the search box passes the grid, the box and dt by ref to
            // AmiGridView.Serch_New, unless the text equals the literal compared here.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref this.dataGridView1, ref this.txtSerch, ref dt);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // Rereads the rows with the current bounds but, unlike Activated, does not rebuild the
            // columns.
            FillGV();
        }

        private void frmvouchers_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is set on the form, so Enter pressed in any child control reaches this
            // handler first and reloads the grid.
            if(e.KeyChar == '\r')
            {
                FillGV();
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and backspace always pass. A '.' passes only while the box holds none yet, so
            // typed text keeps at most one decimal point. Every other character is swallowed by
            // setting Handled to true.
            if (txtAmountFrom.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ('\b')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ('\b')) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Applies the same character rules as txtAmountFrom_KeyPress to the upper bound box.
            if (txtAmountTo.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ('\b')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ('\b')) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            // Passes the grid by ref to AmiGridView.CopyDataGridData.
            AmiGridView.CopyDataGridData(ref dataGridView1);
        }
    }
}

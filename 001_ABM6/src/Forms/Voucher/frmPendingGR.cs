/*
 * Lets the user pick a sales-return document for the customer in CustId and allocate its amount
 * against that customer's pending invoices. FillGV loads the return list into dataGridView1.
 * Double-clicking a row copies its id, record id, number, date and bill amount into fields and
 * txtTotal, then Fill_PendingBill_Edit rebuilds DataGridView2: a hidden row 0, "Total On A/c." in
 * row 1, "On A/c." in row 2, invoice rows marked "I" in column 0, and a last row the code reads as
 * the total. Clicking column 1 of an invoice row ticks it and writes an allocation into column 11;
 * while blnGridChanged is true, CellValueChanged recalculates the grid and copies the total into
 * txtRecAmt. Saving turns every invoice row with a positive allocation into a referenceM, passes
 * the list to Save_SalesReturn_Receipt and reloads the selected return.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Collections.Generic;
using ABM6_reference;
using Weldano;

namespace ABM_6.Forms.Voucher
{
    public partial class frmPendingGR : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the last error text; every catch block builds it, shows it in a message box and
        /// writes it to the exception log.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Public so it can be set before the form loads. FillGV passes it to the list query,
        /// Set_TransactionData stores it as the account, and Fill_PendingBill_Edit loads nothing
        /// unless it is greater than zero.
        /// </summary>
        public long CustId = 0;
        /// <summary>
        /// Gates DataGridView2_CellValueChanged. Code that writes several cells in a row turns it
        /// off first so the grid is not recalculated after each write, then turns it back on.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set to true by the catch blocks of Set_TransactionData and
        /// Set_reference_transactionData; btnSave_Click checks it and stops before saving a list
        /// that was only partly built.
        /// </summary>
        bool blnTransDataErr = false;

        /// <summary>
        /// EditId, RecId, SrNo and dtpdate are copied from the selected row of dataGridView1 by the
        /// double-click handler. Save uses them and they become fields of each referenceM, so they
        /// must be set before Save is pressed.
        /// </summary>
        long EditId = 0;
        int RecId = 0;
        string SrNo = "";
        DateTime dtpdate = DateTime.Now;
        /// <summary>
        /// Replaced with a new table on every FillGV call and bound as the list grid's data source.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// Cleared and rebuilt by Set_TransactionData on each save, then passed whole to
        /// Save_SalesReturn_Receipt.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();

        /// <summary>
        /// Designer container; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmPendingGR()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Rebuilds the list grid's columns from the layout named "PendingGRList".
        /// AutoGenerateColumns is false, so when FillGV binds the table only these predefined
        /// columns appear. It must run before FillGV because it clears all columns.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("PendingGRList", ref dataGridView1, "N");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                // The message joins the form name, the name of the running method from reflection,
                // and the exception's message and source. The same pattern repeats in every
                // handler below.
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Load order matters: theme and user rights are applied first, the allocation area is
        /// locked, then the list columns are built before the list is filled.
        /// </summary>
        private void frmPendingGR_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " +
                   System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // groupBox1 holds DataGridView2 and btnSave, so the allocation grid cannot be
                // edited or saved until a return row has been double-clicked.
                groupBox1.Enabled = false;
                this.CancelButton = btnCancel;

                AddColumn();
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Called on load and whenever "Show All GR" is toggled. The data layer fills a fresh table
        /// through the ref parameter, using CustId and the checkbox state as filters, and the table
        /// is then bound to the upper grid.
        /// </summary>
        public void FillGV()
        {
            try
            {


                dt = new DataTable();

                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable_Receipt(ref dt, CustId, chkSelectAll.Checked);


                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                dataGridView1.Focus();
                // The last grid row gets the program-wide last-row colours so it stands apart from
                // the data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// btnCancel also has DialogResult.Cancel and is the form's CancelButton, so the Escape key
        /// reaches this same close path.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With Enter on the list grid, the form closes only when column 1 of the current row holds
        /// a value; a row with an empty column 1 leaves the form open.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    DataGridViewRow RowWithCurrentCell = new DataGridViewRow();
                    RowWithCurrentCell = dataGridView1.CurrentRow;
                    int i = RowWithCurrentCell.Index;


                    if (dataGridView1[1, i].Value != null)
                    {
                        this.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is true, so the form sees key presses before its controls. The Escape key
        /// char is 27, the same number as Keys.Escape, which makes this comparison work. It
        /// re-points CancelButton at btnCancel, as Load already did.
        /// </summary>
        private void frmPendingGR_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((int)e.KeyChar == (int)Keys.Escape)
                {
                    this.CancelButton = btnCancel;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the chosen return into the allocation grid. Columns are read by name, so the
        /// PendingGRList layout must contain IM_Id, IM_RecId, IM_InvoiceNo, IM_Date and IM_BillAmt.
        /// It is also called after a save to reload the same row.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow RowWithCurrentCell = new DataGridViewRow();
                RowWithCurrentCell = dataGridView1.CurrentRow;
                int RowCurrentIndex = RowWithCurrentCell.Index;

                // A row with no IM_Id, such as an empty row, locks the allocation area again
                // instead of loading.
                if (dataGridView1["IM_Id", RowCurrentIndex].Value != null)
                {
                    EditId = Convert.ToInt64(dataGridView1["IM_Id", RowCurrentIndex].Value.ToString());
                    RecId = Convert.ToInt32(dataGridView1["IM_RecId", RowCurrentIndex].Value.ToString());
                    SrNo = dataGridView1["IM_InvoiceNo", RowCurrentIndex].Value.ToString();
                    dtpdate = Convert.ToDateTime(dataGridView1["IM_Date", RowCurrentIndex].Value.ToString());
                    // Setting txtTotal raises txtTotal_TextChanged when the text changes. That
                    // handler writes into the grid that is still showing, before
                    // Fill_PendingBill_Edit below clears and rebuilds it.
                    txtTotal.Text = dataGridView1["IM_BillAmt", RowCurrentIndex].Value.ToString();
                    Fill_PendingBill_Edit(EditId);
                    groupBox1.Enabled = true;
                }
                else
                {
                    groupBox1.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggles an invoice row's tick and sets its allocation. Only rows after the three header
        /// rows and before the last row count, and only clicks on column 1. The tick is set here in
        /// code because DataGridView2_CellEnter makes column 1 read-only to the user.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string ItemInc = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double Inv = 0;
                        double Pending = 0;
                        double TransAmt = 0;
                        double realisedAmt = 0;

                        // Inv is the return's total from row 1, column 11. Pending is the
                        // unallocated amount in row 2, column 11. TransAmt is column 20 of the
                        // clicked row. realisedAmt is the total row's column 11.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            Inv = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            Pending = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }

                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            TransAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }

                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            realisedAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When more is already allocated than the return's total, the clicked row
                        // is cleared and unticked with recalculation switched off. Recalculation
                        // is then run once by calling the value-changed handler directly, and no
                        // toggle happens.
                        if (realisedAmt > Inv)
                        {
                            blnGridChanged = false;

                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // The tick cell may hold the strings "0" and "1" as well as booleans.
                        // Convert.ToBoolean on a string accepts only "True" or "False", so "0" and
                        // "1" are tested before any conversion.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // An unticked row with nothing left pending stays unticked and keeps
                            // its column 11 value.
                            if (Pending == 0)
                            {
                                return;
                            }

                            DataGridView2[1, e.RowIndex].Value = true;
                            ItemInc = "T";
                        }
                        else
                        
                            if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                            {
                                if (Pending == 0)
                                {
                                    return;
                                }

                                DataGridView2[1, e.RowIndex].Value = true;
                                ItemInc = "T";
                            }

                                else
                                {
                                    if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                                   {
                                    DataGridView2[1, e.RowIndex].Value = false;
                                    ItemInc = "F";
                                   }
                                   else if(Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                                   {
                                       DataGridView2[1, e.RowIndex].Value = false;
                                       ItemInc = "F";
                                   }


                             }

                        // A newly ticked row gets the smaller of the pending amount and its own
                        // column 20 amount. For example, Pending 500 and TransAmt 800 give 500,
                        // while Pending 1000 and TransAmt 800 give 800. An unticked row is set to
                        // 0. Either write raises CellValueChanged, which recalculates the totals.
                        if (ItemInc == "T")
                        {
                            if (Pending >= TransAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = TransAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = Pending.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides editability on every cell entry by switching ReadOnly for the whole grid. The
        /// header rows 0 to 2, the last row, columns 0 to 10 and the last column are locked, so
        /// only columns 11 to the second-to-last on invoice rows can be typed into.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgvCC = DataGridView2.CurrentCell;
                int RNo = DataGridView2.Rows.Count;

                int ColIndex = dgvCC.ColumnIndex;
                int RowIndex = dgvCC.RowIndex;

                if (RowIndex == 0 || RowIndex == 1 || RowIndex == 2 || RowIndex == RNo - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }

                if (ColIndex <= 10 || ColIndex == DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                DataGridView2.ReadOnly = false;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Also fires for values written by code, which is why callers switch blnGridChanged off
        /// around bulk writes. RcptPymtGridCalculate updates the grid in place, and the total row's
        /// column 11 is then shown as the received amount.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);

                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the header rows in step with the return's bill amount. Tot and Rec are read from
        /// the two disabled text boxes, and an empty box counts as 0.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double Tot = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString()!="")
                {
                    Tot = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double Rec = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    Rec = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                // If the amount already received exceeds the new total, every invoice allocation
                // is reset. For example, Tot 1000 and Rec 1200 zero and untick each "I" row that
                // has a column 11 value, then rows 1 and 2 are both set to 1000.
                if (Rec > Tot)
                {
                    if (Rec > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Recalculation is off while the rows are reset, so the grid is
                            // recalculated only once. Turning it back on before the header writes
                            // below lets those writes trigger the recalculation.
                            blnGridChanged = false;
                           
                                // The loop starts at row 1 and stops before the total row. Rows 1
                                // and 2 hold 0 in column 0, so the "I" test skips them.
                                for (int j = 1; j < DataGridView2.Rows.Count - 1; j++)
                                {
                                    if (DataGridView2[0, j].Value.ToString() == "I")
                                    {
                                        if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                                        {
                                            DataGridView2[11, j].Value = "0";
                                            DataGridView2[1, j].Value = false;

                                        }
                                    }
                                }
                            
                             blnGridChanged = true;
                            DataGridView2[11, 1].Value = Tot.ToString();
                            DataGridView2[11, 2].Value = Tot.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = Tot.ToString();
                        DataGridView2[11, 2].Value = Tot.ToString();
                    }
                }

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds ObjreferenceMLst from the grid for saving. It walks only invoice rows, from index
        /// 3 up to the row before the total. A row is kept only when its column 11 allocation is
        /// greater than 0; an empty cell counts as 0.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                blnTransDataErr = false;
                ObjreferenceMLst.Clear();
                int TotalRows = DataGridView2.Rows.Count;


                for (int i = 3; i < TotalRows - 1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double cls = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            cls = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }

                        if (cls > 0)
                        {

                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);


                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();

                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId numbers the invoice rows by grid position, so the first
                            // invoice row, at index 3, gets 1.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();


                            ObjreferenceM.No__R_No = SrNo;
                          
                            // Taking only the date part drops the time
                            // part of the return's date.
                            ObjreferenceM.Date__R_Date = dtpdate.Date;

                            ObjreferenceM.AccId__R_AccId = CustId;
                            // The saved amount and its words come from column 19, not from column
                            // 11, which decides whether the row is saved at all.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";


                            // The reference is marked cleared when the bill amount in column 8
                            // equals column 9 plus column 19. For example, a bill of 1000 with 600
                            // received and 400 in column 19 gives "T". If column 9 or column 19 is
                            // empty, total stays 0, so only a zero bill is cleared.
                            double total = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                {
                                    total = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }
                            }
                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null )
                            {
                                // Both sides are compared as decimals, so a double sum such as 0.1
                                // plus 0.2 is converted to decimal before it is checked against
                                // the bill amount.
                                if (Convert.ToDecimal(DataGridView2[8, i].Value.ToString()) == Convert.ToDecimal(total))
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else { ObjreferenceM.Clear__R_Clear = "F"; }
                            // The detail lines must be added before the object joins the list. Any
                            // exception in either step sets blnTransDataErr, and btnSave_Click
                            // then stops the save.
                            Set_reference_transactionData(ref ObjreferenceM, i);

                            ObjreferenceMLst.Add(ObjreferenceM);

                        }

                    }
                }



            }
            catch (Exception ex)
            {
                blnTransDataErr = true;
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Adds one credit detail line to ObjreferenceM for each amount column from 11 to 18 on
        /// grid row i. The cell text is compared, so only an empty cell or exactly "0" is skipped.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                        ObjreferenceT.Type__R_Type = "SR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        // SrNo numbers the detail by its column: column 11 gives 1 and column 18
                        // gives 8. Every line posts to the global cash account with sign "C".
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "SR";
                        if (DataGridView2[j, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else { ObjreferenceT.Amt__R_Amt = 0.0; };
                        ObjreferenceT.Sign__R_Sign = "C";

                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                    }
                }
            }
            catch (Exception ex)
            {
                blnTransDataErr = true;
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds the transaction list from the grid and saves it against the selected return's
        /// EditId and RecId. Only a return value of 1 shows the success message. The reload through
        /// the double-click handler runs whatever the result, and reads the list grid's current row
        /// again.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Set_TransactionData();
                if (blnTransDataErr) return;

                long i = Program.ObjInvoiceDL.Save_SalesReturn_Receipt(EditId,RecId,"New",ObjreferenceMLst,false);
                if (i == 1)
                {
                    MessageBox.Show("Save Successfully");
                }
                dataGridView1_DoubleClick(sender, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the allocation grid for return Id and does nothing when CustId is not positive.
        /// Pending references for the customer are read with the fixed arguments "I", "" and "SR".
        /// </summary>
        public void Fill_PendingBill_Edit(long Id)
        {
            try
            {
                if (CustId > 0)
                {
                    List<referenceM> Objreferencelst = new List<referenceM>();
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);



                    Objreferencelst = ObjreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18(CustId, "I", Id, "", "SR");


                    int count = Objreferencelst.Count;

                    // Set_DataGridView clears the grid and turns blnGridChanged on, so each cell
                    // written below raises a recalculation.
                    Set_DataGridView();

                    // The return's total goes into row 1, column 11, or 0 when txtTotal is empty;
                    // this is the Inv value later read by CellClick.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text); else DataGridView2[11, 1].Value = 0;



                    for (int i = 0; i < count; i++)
                    {

                        // Each reference is inserted just above the last row, so invoices stay in
                        // read order and the total row stays last. With the four layout rows, the
                        // first insert lands at index 3 and pushes "Total" down.
                        int RCount = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(RCount, 1);
                        DataGridView2[0, RCount].Value = "I";
                        DataGridViewCheckBoxCell chkCell = new DataGridViewCheckBoxCell();
                        // Column 1 gets a fresh checkbox cell that starts unticked. Columns 2 to
                        // 10 take the reference's id, type, number, date, amount, amount received
                        // and amount pending, with columns 5 and 7 left blank.
                        DataGridView2.Rows[RCount].Cells[1] = chkCell;
                        DataGridView2[1, RCount].Value = false;
                        DataGridView2[2, RCount].Value = Objreferencelst[i].Id__R_Id;
                        DataGridView2[3, RCount].Value = Objreferencelst[i].Type__R_Type;
                        DataGridView2[4, RCount].Value = Objreferencelst[i].No__R_No;
                        DataGridView2[5, RCount].Value = "";
                        DataGridView2[6, RCount].Value = Objreferencelst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, RCount].Value = "";
                        DataGridView2[8, RCount].Value = Objreferencelst[i].Amount__R_Amt;
                        DataGridView2[9, RCount].Value = Objreferencelst[i].TotalAmountRcvd;
                        DataGridView2[10, RCount].Value = Objreferencelst[i].AmountPending;
                        DataGridView2.Rows[RCount].DefaultCellStyle.BackColor = Color.Pink;

                        // Any existing detail ticks the row and writes its amount to column 11.
                        // With several details only the last amount remains: details of 200 and
                        // then 300 leave 300.
                        for (int j = 0; j < Objreferencelst[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[11, RCount].Value = Objreferencelst[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, RCount].Value = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets DataGridView2 to the layout named "selesReturnBillNew". The code expects that
        /// layout to hold at least four rows. Column 0 is 0 on these rows, which tells them apart
        /// from the "I" invoice rows, and their labels go in column 4.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();

                // With no user-added row, the last row is always the layout's own total row, which
                // the insert logic in Fill_PendingBill_Edit depends on.
                DataGridView2.AllowUserToAddRows = false;

                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                DataGridView2.Rows[0].Visible = true;

                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";

                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";

                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";

                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";

                // Row 0 is written while visible, then hidden, so the first visible row is "Total
                // On A/c.".
                DataGridView2.Rows[0].Visible = false;

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                                        System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                                        ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the list whenever the checkbox changes, because its state is one of the query
        /// filters in FillGV.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            FillGV();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.DataGridView2 = new System.Windows.Forms.DataGridView();
            this.txtRecAmt = new System.Windows.Forms.TextBox();
            this.txtTotal = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(871, 541);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(61, 24);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(112, 3);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(661, 200);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // DataGridView2
            // 
            this.DataGridView2.AllowUserToDeleteRows = false;
            this.DataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView2.Location = new System.Drawing.Point(7, 19);
            this.DataGridView2.MultiSelect = false;
            this.DataGridView2.Name = "DataGridView2";
            this.DataGridView2.ReadOnly = true;
            this.DataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGridView2.Size = new System.Drawing.Size(914, 267);
            this.DataGridView2.TabIndex = 7;
            this.DataGridView2.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2_CellValueChanged);
            this.DataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2_CellClick);
            this.DataGridView2.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView2_CellEnter);
            // 
            // txtRecAmt
            // 
            this.txtRecAmt.Enabled = false;
            this.txtRecAmt.Location = new System.Drawing.Point(831, 165);
            this.txtRecAmt.Name = "txtRecAmt";
            this.txtRecAmt.Size = new System.Drawing.Size(101, 20);
            this.txtRecAmt.TabIndex = 179;
            // 
            // txtTotal
            // 
            this.txtTotal.Enabled = false;
            this.txtTotal.Location = new System.Drawing.Point(831, 136);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(101, 20);
            this.txtTotal.TabIndex = 178;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotal.TextChanged += new System.EventHandler(this.txtTotal_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.DataGridView2);
            this.groupBox1.Location = new System.Drawing.Point(5, 209);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(927, 326);
            this.groupBox1.TabIndex = 180;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pending Bill";
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(408, 295);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(12, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(97, 21);
            this.chkSelectAll.TabIndex = 181;
            this.chkSelectAll.Text = "Show All GR";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // frmPendingGR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(944, 569);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtRecAmt);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "frmPendingGR";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pending GR";
            this.Load += new System.EventHandler(this.frmPendingGR_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPendingGR_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Upper list of sales returns, read-only with one row selectable at a time; double-click
        /// loads the selected row below.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        /// <summary>
        /// Allocation grid inside groupBox1. Its ReadOnly state is switched per cell by
        /// DataGridView2_CellEnter.
        /// </summary>
        private System.Windows.Forms.DataGridView DataGridView2;
        /// <summary>
        /// Disabled, so only code sets it: CellValueChanged copies the total row's column 11 here,
        /// and txtTotal_TextChanged compares it with the total.
        /// </summary>
        private System.Windows.Forms.TextBox txtRecAmt;
        /// <summary>
        /// Disabled and filled from IM_BillAmt on double-click; its TextChanged handler pushes the
        /// value into header rows 1 and 2.
        /// </summary>
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox chkSelectAll;
    }
}

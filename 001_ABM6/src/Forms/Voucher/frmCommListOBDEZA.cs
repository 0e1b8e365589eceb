/*
 * Lists commission vouchers for a chosen period, entry-number range and supplier in a grid, and
 * lets the user tick rows to delete or print them. On the first activation the form builds the
 * grid columns from a named layout, creates the payment data layer and calls FillGV. FillGV
 * queries the vouchers and writes a total into the last row; Filter, Enter and a supplier pick
 * each call FillGV again. Column 0 holds the tick state and column 2 the voucher id, and the loops
 * that tick, select or print rows stop one row short so the total row is left out. Deleting passes
 * the target through the GvId and intRow fields, and Print_Report fills report tables stored under
 * this machine's id before it opens a viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using Weldano;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM_6.Forms.Invoice;


namespace ABM_6.Forms.Voucher
{
    public partial class frmCommListOBDEZA : Form
    {
        public frmCommListOBDEZA()
        {
            InitializeComponent();
        }

        #region Variable

        /// <summary>
        /// Public settings that callers can set on the form; none of the methods below read them.
        /// </summary>
        public String SaveFlag = "Edit";
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Hold the period last queried by FillGV, as yyyy-MM-dd text, so other code can read the
        /// range that produced the grid.
        /// </summary>
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// The one check column instance for the grid; AddColumns clears the columns before adding
        /// it again, so the instance is never present twice.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Index of the row to delete. btnDelete_Click sets it from the current row, or
        /// Get_Selected_Invoices sets it from a ticked row, and DELETE_Function removes that row
        /// after the database delete.
        /// </summary>
        public int intRow;
        /// <summary>
        /// Voucher id taken from column 2 of the delete target; it is set together with intRow and
        /// passed to Delete_TypeComm.
        /// </summary>
        public long GvId;

        private string LogMessage;
        /// <summary>
        /// Becomes true on the first Activated event, so the columns, the default period and the
        /// first load happen only once for each form instance.
        /// </summary>
        private bool blnInitDone = false;
        /// <summary>
        /// Created on first activation and used by FillGV, so FillGV must not run before that
        /// point.
        /// </summary>
        private PaymentDL ObjPaymentDL;
        #endregion

        #region RegionGridview
        /// <summary>
        /// Rebuilds the grid with the check column first. The remaining columns come from the
        /// "PaymentListOBDEZA" layout, and column indexes used elsewhere depend on that layout's
        /// order.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Rows are cleared before columns so that no row is left holding cells for columns
                // that are being removed.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                this.dataGridView1.Columns.Add(Ochk);

                // Full-row selection makes CurrentRow follow any clicked cell, which the delete,
                // print and double-click handlers depend on.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // Adds the layout's columns after the check column, so the layout's first column
                // lands at index 1.
                Weldano.AmiGridView.SetGridViewList("PaymentListOBDEZA", ref dataGridView1);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets the grid look: white rows with pink alternate rows, and blue selection with white
        /// text in whole-row mode.
        /// </summary>
        public void SetGv()
        {
            try
            {
                this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                this.dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                this.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                this.dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                this.dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid from the database using the period control, the entry-number box, the
        /// supplier list and the hidden voucher-number box as filters, then writes the sum of
        /// column 9 into the last row.
        /// </summary>
        public void FillGV(long Id)
        {
            this.dataGridView1.Rows.Clear();
            try
            {
                double totalamt = 0.0;

                dataGridView1.Rows.Clear();
                // The voucher-number box is hidden, so its text is whatever code has put into it;
                // it is sent to the query as it stands.
                string InvNo = txtInvNo.Text.ToString();
                int empid = 0;
                List<Payment> li;

                DateTime fromDate = amPeriod.FromDate;
                strSDate = fromDate.ToString("yyyy-MM-dd");
                DateTime toDate = amPeriod.ToDate;
                strEDate = toDate.ToString("yyyy-MM-dd");
                // SelId from the supplier list is passed as the supplier filter; the designer
                // starts it at 0 before any pick.
                empid = alstSupplier.SelId;
                string sVchNoFrom = "0";
                string sVchNoTo = "0";
                string strVchNoFrom = "";
                string strVchNoTo = "";
                // The entry-number box accepts one number or a range "a-b". An empty box sends
                // empty bounds to the query.
                if (txtEntNo.Text.ToString() != "")
                {
                    string fromtono = txtEntNo.Text.ToString();
                    if (fromtono.Contains("-"))
                    {
                        int fromtonolen = fromtono.Length;
                        // Position of the first dash. The text before it is the lower bound and
                        // the text after it the upper bound; a side left empty keeps its "0"
                        // default.
                        int lastindex = fromtono.IndexOf("-");

                        if (lastindex > 0)
                            sVchNoFrom = fromtono.Substring(0, lastindex);

                        if (!(fromtonolen == (lastindex + 1)))
                            sVchNoTo = fromtono.Substring((lastindex + 1));
                        string temp = "";
                        // Puts the bounds in ascending order. For example "30-12" becomes 12 to
                        // 30, "-7" becomes 0 to 7, and "7-" first yields 7 and 0 and is then
                        // swapped to 0 to 7. Text that is not a number makes Parse throw, and the
                        // catch below shows and logs the error.
                        if (long.Parse(sVchNoFrom) > int.Parse(sVchNoTo))
                        {
                            temp = sVchNoFrom;
                            sVchNoFrom = sVchNoTo;
                            sVchNoTo = temp;
                        }
                        strVchNoFrom = sVchNoFrom.ToString();
                        strVchNoTo = sVchNoTo.ToString();
                    }
                    else
                    {
                        // A single number is used as both bounds, so "15" matches only entry 15.
                        sVchNoFrom = txtEntNo.Text;
                        sVchNoTo = txtEntNo.Text;
                        strVchNoFrom = sVchNoFrom.ToString();
                        strVchNoTo = sVchNoTo.ToString();
                    }
                }
                else
                {
                    strVchNoFrom = "";
                    strVchNoTo = "";
                }

                li = ObjPaymentDL.ReadAll_PaymentOBDEZA(strSDate, strEDate, empid, strVchNoFrom, strVchNoTo, InvNo);
                
                // Fills columns by fixed index: 0 tick, 1 serial, 2 id, 3 date, 4 voucher number,
                // 5 and 6 supplier id and name, 7 and 8 the two extra fields, 9 amount, 10
                // remarks. Changing the layout order breaks this mapping and every reader of these
                // indexes.
                for (int i = 0; i < li.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    // The tick starts as the integer 0; CellClick later stores 1 or 0 and Select
                    // All stores true or false, and Convert.ToBoolean reads all of these.
                    dataGridView1[0, i].Value = 0;

                    dataGridView1[1, i].Value = i + 1;
                    // The serial cell shows the position in the list while its tooltip shows the
                    // voucher id.
                    dataGridView1.Rows[i].Cells[1].ToolTipText = li[i].ID__V_Id.ToString();
                    dataGridView1[2, i].Value = Convert.ToInt64(li[i].ID__V_Id.ToString());
                    dataGridView1[3, i].Value = li[i].VoucherDate__V_Date.ToShortDateString();
                    dataGridView1[4, i].Value = li[i].VoucherNo__V_VoucherNo;
                    dataGridView1[5, i].Value = li[i].SupplierAccountId;
                    dataGridView1[6, i].Value = li[i].SupplierAccountName;
                    dataGridView1[7, i].Value = li[i].Extra1__V_Extra1;
                    dataGridView1[8, i].Value = li[i].Extra2__V_Extra2;
                    dataGridView1[9, i].Value = li[i].Amount__V_Amt;
                    totalamt += li[i].Amount__V_Amt;
                    dataGridView1[10, i].Value = li[i].Remarks__V_Remarks;
                }


                // The last row of the grid receives the total; it gets only a "Total" label in
                // column 4 and the sum in column 9, so its column 2 stays empty.
                int ro = dataGridView1.Rows.Count - 1;
                dataGridView1[4, ro].Value = "Total";
                dataGridView1[9, ro].Value = totalamt;


                // The total row is given the program-wide last-row colors so it stands apart from
                // the data rows.
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }

            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// After a search hides rows, renumbers the visible data rows from 1, clears their ticks to
        /// 0, and writes the sums of columns 9 to 14 and 18 over visible rows into the last row.
        /// </summary>
        public void Calculate_GridTotal()
        {
            try
            {
                // The last row is the total row, so the loop stops before it and the totals are
                // written into it.
                int grdcnt = dataGridView1.Rows.Count - 1;
                int cnts = 0;
                double totalnetpackpur = 0;
                double totaldisAmt = 0;
                double totcn = 0;
                double totdeb = 0;
                double totsalman = 0;
                double totagnt = 0;
                double diff = 0;

                for (int j = 0; j < grdcnt; j++)
                {
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        // Serial numbers count only visible rows; with rows 0 and 2 visible and
                        // row 1 hidden, they get serials 1 and 2.
                        dataGridView1[1, j].Value = (cnts + 1);
                        // Ticks on visible rows are reset, so a search always leaves the visible
                        // rows unticked.
                        dataGridView1[0, j].Value = 0;
                        if (dataGridView1[9, j].Value != null)
                            totalnetpackpur = totalnetpackpur + double.Parse(dataGridView1[9, j].Value.ToString());

                        double cnVal;
                        // TryParse is used here because FillGV puts remarks text in column 10, and
                        // a value that is not a number is left out of this total.
                        if (dataGridView1[10, j].Value != null && double.TryParse(dataGridView1[10, j].Value.ToString(), out cnVal))
                            totcn = totcn + cnVal;

                        if (dataGridView1[11, j].Value != null)
                            totdeb = totdeb + double.Parse(dataGridView1[11, j].Value.ToString());

                        if (dataGridView1[12, j].Value != null)
                            totaldisAmt = totaldisAmt + double.Parse(dataGridView1[12, j].Value.ToString());

                        if (dataGridView1[13, j].Value != null)
                            totsalman = totsalman + double.Parse(dataGridView1[13, j].Value.ToString());

                        if (dataGridView1[14, j].Value != null)
                            totagnt = totagnt + double.Parse(dataGridView1[14, j].Value.ToString());

                        if (dataGridView1[18, j].Value != null)
                            diff = diff + double.Parse(dataGridView1[18, j].Value.ToString());

                        cnts++;

                    }
                }

                dataGridView1[4, grdcnt].Value = "Total";
                dataGridView1[9, grdcnt].Value = totalnetpackpur;
                dataGridView1[10, grdcnt].Value = totcn;
                dataGridView1[11, grdcnt].Value = totdeb;
                dataGridView1[12, grdcnt].Value = totaldisAmt;
                dataGridView1[13, grdcnt].Value = totsalman;
                dataGridView1[14, grdcnt].Value = totagnt;
                dataGridView1[18, grdcnt].Value = diff;
                // Any exception below is swallowed, so when one occurs the grid keeps whatever
                // numbering and totals were already written.
                this.dataGridView1.Focus();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region

        /// <summary>
        /// On load, applies the theme and the current user's rights to the controls; the grid
        /// itself is first built in the Activated handler.
        /// </summary>
        private void frmCommListOBDEZA_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Finds the one voucher to delete, asks for confirmation and calls DELETE_Function. When
        /// CurrentRowFlag is "T" the target must be the only ticked row; otherwise it is the
        /// current row, as long as that is not the total row.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int SelectIndex = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices stops counting at 2, so SelectIndex is 0, 1 or 2, and
                    // anything but 1 is refused.
                    Get_Selected_Invoices(ref SelectIndex, ref GvId);
                    if (SelectIndex > 1 || SelectIndex == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // On refusal every tick, including the total row's check cell, is set back
                        // to 0 so that the user starts again from a clear grid.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // CurrentRow must be set here; when it is null the exception is caught and
                        // shown like any other error.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    // Choosing the total row, the last row, as current makes the delete do
                    // nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                        return;
                }

                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Deletes the voucher in GvId through the voucher data layer and then removes the grid row
        /// at intRow. Both fields must refer to the same row before this is called.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjVoucherDL.Delete_TypeComm(GvId, "C");

                // The row is removed only after the database call returns, so a failed delete
                // leaves the grid as it was.
                dataGridView1.Rows.RemoveAt(intRow);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills the print-type list and selects the first entry. btnPrint_Click and Print_List
        /// compare these exact strings, so renaming one item means changing those comparisons too.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("PrintList");
                cmbPrintList.Items.Add("PrintList-Broker");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Activated fires every time the form regains focus, not only once. The first activation
        /// builds the columns, sets the period to four days back through tomorrow and loads the
        /// grid; later ones keep the filters and ticks and only re-bind the shared context menu.
        /// </summary>
        private void frmCommListOBDEZA_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                if (!blnInitDone)
                {
                blnInitDone = true;
                // Esc closes the form through btnCancel because it is set as the form's
                // CancelButton.
                this.CancelButton = btnCancel;
                Fill_ComboPrint();

                AddColumns();

                // Switches the period control from the designer's month mode to date mode, so the
                // From and To dates set next apply directly.
                amPeriod.Period = "DATEWISE";

                // Default window: four days before now through one day after now. Today at noon,
                // for example, gives from four days ago at noon to tomorrow at noon.
                amPeriod.FromDate = System.DateTime.Now.AddDays(-4);
                amPeriod.ToDate = System.DateTime.Now.AddDays(1);

                // The data layer must exist before FillGV, which runs on the next line.
                ObjPaymentDL = new PaymentDL(Program.MyCmp2, Program.oGlobal);

                this.FillGV(0);
                amPeriod.Focus();
                }

                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new System.EventHandler(this.btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new System.EventHandler(this.btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // The grid is read-only, so clicks only select; ticks change through CellClick and
                // Select All, which set cell values in code.
                dataGridView1.ReadOnly = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Closes the form; FormClosed then resets the global selections.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys typed in any child control. Enter refills the grid
        /// from the current filters, and Esc sets btnCancel as CancelButton.
        /// </summary>
        private void frmCommListOBDEZA_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    this.CancelButton = btnCancel;
                }
                if ((e.KeyChar == 13))
                {
                    FillGV(0);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Runs when the supplier list opens: places its popup relative to the lower group box,
        /// then loads the accounts of the global supplier group as name and id pairs.
        /// </summary>
        private void alstSupplier_ShowList()
        {
            try
            {
                // The popup is placed 695 pixels right of and 25 pixels above the lower group box,
                // at 300 by 350 pixels.
                alstSupplier.X_Axis = gbWork1.Location.X + 695;
                alstSupplier.Y_Axis = gbWork1.Location.Y - 25;
                alstSupplier.W_Width = 300;
                alstSupplier.H_Height = 350;

                List<ABM6_Account.Account> li = new List<ABM6_Account.Account>();
                // An empty second argument is passed as is, so the list holds whatever the data
                // layer returns for the group with that filter.
                li = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpSupplier, "");

                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i < li.Count; i++)
                {
                    // Each item carries the account id, which the list later exposes as SelId for
                    // FillGV's supplier filter.
                    list.Add(new AmisysItem(li[i].Name__AM_AccName, li[i].Id__AM_AccId));
                }

                alstSupplier.Items = list;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Picking a supplier reloads the grid at once, with no need to press Filter.
        /// </summary>
        private void alstSupplier_SelIndexChanged()
        {
            try
            {
                FillGV(0);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV(0);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Clears the voucher list report table, copies every ticked visible data row into it and
        /// opens the PaymentList report with this machine's id as its first item. btnPrint_Click
        /// reaches it when the print type is "VouchersList".
        /// </summary>
        private void btnvoucher_Click(object sender, EventArgs e)
        {
            try
            {
                int result = Program.ObjVoucherDL.Delete_rpt_voucherslist();

                int gridrowscount = dataGridView1.Rows.Count - 1;
                List<RptvouchersList> objrpt = new List<RptvouchersList>();

                // The total row, the last one, is left out, and a ticked row counts only when it
                // is still visible after a search.
                for (int i = 0; i < gridrowscount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            RptvouchersList objitemDAOUR = new RptvouchersList();
                            objitemDAOUR.MacId__V_MacId = int.Parse(Program.oGlobal.MacId.ToString());
                            objitemDAOUR.Id__V_Id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            objitemDAOUR.Date__V_Date = Convert.ToDateTime(dataGridView1[3, i].Value.ToString());
                            objitemDAOUR.vouchersNo__V_vouchersNo = dataGridView1[4, i].Value.ToString();
                            // Reads columns 5 to 12, 18, 23 and 24 by index and converts them; an
                            // empty cell in any of them makes ToString or Convert throw, and the
                            // catch shows the error before anything is saved.
                            objitemDAOUR.CreditAccId__V_CreditAccId = Convert.ToInt64(dataGridView1[5, i].Value.ToString());
                            objitemDAOUR.CreditAC__V_CreditAC = dataGridView1[6, i].Value.ToString();
                            objitemDAOUR.DebitAccId__V_DebitAccId = Convert.ToInt64(dataGridView1[7, i].Value.ToString());
                            objitemDAOUR.DebitAC__V_DebitAC = dataGridView1[8, i].Value.ToString();
                            objitemDAOUR.CreditAmt__V_CreditAmt = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                            objitemDAOUR.Amt1__V_Amt1 = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                            objitemDAOUR.Amt2__V_Amt2 = Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                            objitemDAOUR.Amt3__V_Amt3 = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                            // The With Address option becomes flag "Y" on every row, and Without
                            // Address becomes "N".
                            if (rbtnWithAdd.Checked == true)
                            {
                                objitemDAOUR.Flag__V_Flag = "Y";
                            }
                            else
                            {
                                objitemDAOUR.Flag__V_Flag = "N";
                            }

                            objitemDAOUR.Amt__V_Amt = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                            objitemDAOUR.Extra1__V_Extra1 = dataGridView1[24, i].Value.ToString();
                            // The second extra field is set only when column 23 holds non-empty
                            // text; otherwise the object keeps its default for that field.
                            if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                            {
                                objitemDAOUR.Extra2__V_Extra2 = dataGridView1[23, i].Value.ToString();
                            }
                            objrpt.Add(objitemDAOUR);
                        }
                    }
                }

                Program.ObjVoucherDL.SaveIntoRptVoucherList(objrpt);

                rptViewerCustomer newfrm = new rptViewerCustomer();
                newfrm.ReportName = "PaymentList.rpt";
                newfrm.ReportPath = Program.oGlobal.RptPath;
                newfrm.ParameterFieldCount = 3;
                newfrm.item[0] = Program.oGlobal.MacId.ToString();
                newfrm.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints according to the print-type list: "Print" runs Print_Report, while "PrintList"
        /// and "PrintList-Broker" both run Print_List, which picks the report from the same text.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow RPTOrder = new DataGridViewRow();
                RPTOrder = dataGridView1.CurrentRow;

                // The total row has no id in column 2, so nothing is printed while it is the
                // current row; a null CurrentRow throws and is caught.
                if (dataGridView1[2, RPTOrder.Index].Value == null)
                {
                    return;
                }

                string item = cmbPrintList.Text.ToString();
                if (item == "Print")
                {
                    Print_Report();
                }
                if (item == "PrintList")
                {
                    Print_List();
                }
                if (item == "PrintList-Broker")
                {
                    Print_List();
                }
                else if (item == "VouchersList")
                {
                    btnvoucher_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints the detail list for exactly one ticked visible row. The voucher id from column 2
        /// and the value from column 7 go to the report as comma-separated parameters.
        /// </summary>
        private void Print_List()
        {
            try
            {
                int gridrowscount = dataGridView1.Rows.Count - 1;
                Int32 cnt = 0;
                long id = 0;
                string grsids = "";
                string grsnos = "";
                for (int i = 0; i < gridrowscount; i++)
                {
                    // Each row starts at id 0, so an unticked or hidden row adds nothing to the
                    // lists.
                    id = 0;

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            id = long.Parse(dataGridView1[2, i].Value.ToString());
                            // A comma is added after each value, and the last one is trimmed
                            // below. For example ids 41 and 57 would build "41,57," and become
                            // "41,57", although the count check lets only one through.
                            grsids = grsids + id.ToString() + ",";
                            grsnos = grsnos + dataGridView1[7, i].Value.ToString() + ",";
                            cnt++;
                        }
                    }
                }
                if (cnt == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (cnt > 1)
                {
                    MessageBox.Show("Select Only One Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (grsids.Length > 0)
                {
                    grsids = grsids.Substring(0, grsids.Length - 1);
                    grsnos = grsnos.Substring(0, grsnos.Length - 1);
                }

                string rptname = "CommisionVoucherListDetail.Rpt";
                // The broker variant uses a separate report file; any other list text keeps the
                // default detail report.
                if (cmbPrintList.Text == "PrintList-Broker")
                {
                    rptname = "CommisionVoucherListBrokerDetail.Rpt";
                }

                rptViewer newfrm = new rptViewer();
                newfrm.ReportName = rptname.ToString();
                newfrm.ReportPath = Program.oGlobal.RptPath;
                // "F" is passed as the viewer's DirectPrint setting.
                newfrm.DirectPrint = "F";

                // The address option becomes the HeaderVisible parameter: "Y" with address, "N"
                // without.
                string headervisible = "N";
                if (rbtnWithAdd.Checked == true)
                {
                    headervisible = "Y";
                }

                List<AmisysItem> lst = new List<AmisysItem>();
                lst.Add(new AmisysItem("HeaderVisible", 0, headervisible, 0));
                lst.Add(new AmisysItem("strVchIds", 0, grsids, 0));
                lst.Add(new AmisysItem("strPymtIds", 0, grsnos, 0));

                newfrm.ParameterList = lst;


                newfrm.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the commission voucher report for all ticked visible rows: it clears this
        /// machine's voucher report rows, inserts each chosen id with the "Comm" type and the
        /// address flag, then opens CommVoucher.rpt with the machine id as its first item.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                long id = 0;
                List<long> li = new List<long>();
                int gridrowscount = dataGridView1.Rows.Count - 1;
                // The last row is the total and is left out. The else branch reads column 2 of
                // each unticked row, so an empty id cell there throws even though the value is
                // never used.
                for (int i = 0; i < gridrowscount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            li.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                    }
                    else
                    {
                        id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                    }
                }

                // With nothing ticked no report table is touched, so an earlier print's data for
                // this machine stays as it was.
                if (li.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }

                // The delete runs before the inserts, so the report shows only the current
                // selection and no rows from an earlier print.
                int result = Program.ObjVoucherDL.Delete_rpt_vouchers((long)Program.oGlobal.MacId);

                char vouchers_flags = 'Y';
                // Without Address gives flag 'N'; otherwise the flag stays 'Y'.
                if (rbtnWithoutAdd.Checked == true)
                {
                    vouchers_flags = 'N';
                }

                for (int i = 0; i < li.Count; i++)
                {
                    long vouchers_Id = long.Parse(li[i].ToString());

                    Program.ObjVoucherDL.InsertData_In_RPTVoucher_OBDEZA(vouchers_Id, "Comm", vouchers_flags);
                }

                string rptname = "CommVoucher.rpt";

                rptname = "CommVoucher.rpt";
                rptViewerCustomer newfrm = new rptViewerCustomer();
                newfrm.ReportName = rptname.ToString();
                newfrm.ReportPath = Program.oGlobal.RptPath;
                newfrm.ParameterFieldCount = 3;
                newfrm.item[0] = Program.oGlobal.MacId.ToString();

                newfrm.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Sets every data row's tick to true or false to match Select All, leaving out the total
        /// row; hidden rows are ticked too, but the print loops skip them.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int gridrowscount = 0;
                if (chkSelectAll.Checked == true)
                {
                    gridrowscount = dataGridView1.Rows.Count;

                    for (int i = 0; i < gridrowscount - 1; i++)
                    {
                        dataGridView1[0, i].Value = true;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    gridrowscount = dataGridView1.Rows.Count;

                    for (int i = 0; i < gridrowscount - 1; i++)
                    {
                        dataGridView1[0, i].Value = false;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Toggles the check cell of the clicked row between 1 and 0 on any cell click. The total
        /// row is ignored. A row ticked as boolean true by Select All reads as "True" and counts as
        /// ticked, so the first click stores 0.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A header click has a negative row index and is ignored.
                if (e.RowIndex < 0)
                {
                    return;
                }

                // The toggle uses CurrentCell, which the click has already moved to the clicked
                // row, not the index in the event arguments.
                DataGridViewCell cell = this.dataGridView1.CurrentCell;
                int gridrowscount = this.dataGridView1.Rows.Count;
                int cellindex = cell.ColumnIndex;
                int rowindex = cell.RowIndex;

                if (rowindex == gridrowscount - 1)
                {
                    return;
                }

                // A null check cell is left as it is; FillGV always stores 0, so this matters only
                // for rows added in other ways.
                if (dataGridView1[0, cell.RowIndex].Value != null)
                {
                    if (dataGridView1[0, cell.RowIndex].Value.ToString() == "1" || dataGridView1[0, cell.RowIndex].Value.ToString() == "True")
                    {
                        dataGridView1[0, cell.RowIndex].Value = 0;
                        return;
                    }
                    // Any other value, such as 0 or false, is stored as 1.
                    dataGridView1[0, cell.RowIndex].Value = 1;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void button5_Click(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }


        /// <summary>
        /// Builds the beneficiary payment report from ticked visible rows: it clears this machine's
        /// voucher report rows, inserts each id with the "PAYMENT" type and the address flag, and
        /// opens PaymentBeneficiary.rpt with the machine id.
        /// </summary>
        private void btnBeneficiary_Click(object sender, EventArgs e)
        {
            try
            {
                // The report rows are cleared before the selection is checked, so they are cleared
                // even when nothing turns out to be ticked.
                Program.ObjVoucherDL.Delete_rpt_vouchers((long)Program.oGlobal.MacId);

                RPTvouchers objrpt = new RPTvouchers(Program.MyCmp2, Program.oGlobal);
                char vouchers_flags = 'Y';
                if (rbtnWithoutAdd.Checked == true)
                {
                    vouchers_flags = 'N';
                }

                List<long> t4 = new List<long>();
                long id = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Turns the integer ticks 1 and 0 into true and false in the cells, so the
                    // Convert.ToBoolean call on the cell text below sees "True" or "False" and not
                    // "1" or "0", which it cannot read.
                    if (dataGridView1[0, i].Value.ToString() == "1")
                    {
                        dataGridView1[0, i].Value = true;
                    }
                    else if (dataGridView1[0, i].Value.ToString() == "0")
                    {
                        dataGridView1[0, i].Value = false;
                    }

                    // Only visible rows are collected, so rows hidden by a search are never
                    // printed even when ticked.
                    if (dataGridView1.Rows[i].Visible == true && Convert.ToBoolean(dataGridView1[0, i].Value.ToString()))
                    {
                        t4.Add(Convert.ToInt64(dataGridView1[2, i].Value.ToString()));
                    }
                    else
                    {
                    }
                }

                if (t4.Count == 0)
                {
                    MessageBox.Show("Please Select Any Payment To print ");
                    return;
                }
                for (int i = 0; t4.Count > i; i++)
                {
                    id = t4[i];
                    Program.ObjVoucherDL.InsertData_Into_RPTVoucherForFactory(id, "PAYMENT", vouchers_flags);
                }

                string rptname = "Payment.rpt";
                rptname = "PaymentBeneficiary.rpt";
                rptViewerCustomer newfrm = new rptViewerCustomer();
                newfrm.ReportName = rptname.ToString();
                newfrm.ReportPath = Program.oGlobal.RptPath;
                newfrm.item[0] = Program.oGlobal.MacId.ToString();
                newfrm.ParameterFieldCount = 3;
                newfrm.item[0] = Program.oGlobal.MacId.ToString();

                newfrm.Show();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Lets only digits, backspace and one dash be typed into the entry-number box: once the
        /// text has a dash, a second one is blocked. This keeps the text in the one-number or "a-b"
        /// form that FillGV splits.
        /// </summary>
        private void txtEntNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtEntNo.Text.Contains("-"))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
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
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b') && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On leaving the search box, filters the grid through AmiGridView.Serch and recomputes the
        /// serials and totals; an emptied box gets its hint text back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The hint text is what the box shows when empty, so it must not be searched for;
                // it has to match the text set below exactly.
                if (txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    // The search hides rows, so the totals and serials are rebuilt over the
                    // visible rows, and this also clears their ticks.
                    Calculate_GridTotal();
                }

                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the transaction form as a modal dialog for the current row, with the id, voucher
        /// number, date, account name and the value of column 18 as its amount.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction NewfrmInv = new frmTranaction();
                DataGridViewRow RPTOrder = new DataGridViewRow();
                RPTOrder = dataGridView1.CurrentRow;
                int introw = RPTOrder.Index;
                // This local GvId hides the field, so a double-click does not change the delete
                // target.
                long GvId = Convert.ToInt64(dataGridView1[2, introw].Value.ToString());

                NewfrmInv.Id = GvId;
                NewfrmInv.InvoiceNum = dataGridView1[4, introw].Value.ToString();
                NewfrmInv.InvDate = Convert.ToDateTime(dataGridView1[3, introw].Value.ToString());
                NewfrmInv.AccName = dataGridView1[6, introw].Value.ToString();
                NewfrmInv.Amt = dataGridView1[18, introw].Value.ToString();
                NewfrmInv.ListName = "PYMT";
                NewfrmInv.SectionName = "RcptPymtTransactionList";
                NewfrmInv.StartPosition = FormStartPosition.CenterParent;
                NewfrmInv.ShowDialog();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Counts ticked data rows and returns the id of the last one seen in intID, setting intRow
        /// to that row. It stops at the second tick, so with rows 2 and 5 ticked it returns count 2
        /// with row 5's id; rows after that are not checked.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int gridrowscount = dataGridView1.Rows.Count;
                // intID keeps its incoming value when nothing is ticked, so callers must check the
                // count before using it.
                intSelRecs = 0;

                for (int i = 0; i < gridrowscount - 1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections when the form closes.
        /// </summary>
        private void frmCommListOBDEZA_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Replaces the global reference with a fresh form, so the next open starts with
            // blnInitDone false and runs the first-activation setup again.
            Program.frmZPaymentCommList = new frmCommListOBDEZA();
        }


        #endregion
    }
}

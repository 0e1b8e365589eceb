/*
 * Shows the pending references of one account in a grid, lets the user tick rows to allot an
 * amount to each, and hands the chosen rows back through public fields. The caller sets CustId,
 * Amount, Sign, SaveFlag, EditId, RecordNo and any earlier selection in TempLstreferenceM before
 * showing the form. Load calls FillGv, which rebuilds the grid through Set_DataGridView and loads
 * one row per reference. Rows 0 to 2 and the last row are summary rows, and reference rows sit
 * between them. Ticking column 1 sets the row's amount in column 11, and blnGridChanged decides
 * whether edits rerun the grid calculation. OK rebuilds TempLstreferenceM and AdjustAmt, while
 * Cancel only sets CancelFlag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using MySql.Data.MySqlClient;
using ABM6_reference;
using LorraTor;
using ObbeNix;

namespace ABM_6.Forms.Voucher
{
    public partial class frmPendingreference : Form
    {
        string LogMessage;

        /// <summary>
        /// CustId must be above zero or FillGv loads nothing; it is also stamped into column 25 of
        /// each reference row. EditId is passed to the read only when SaveFlag is "Edit".
        /// </summary>
        public long CustId = 0, EditId = 0;
        public string CustName = "";
        public double Amount = 0;
        /// <summary>
        /// Sign "D" picks the "P"/"C" read arguments and gives returned rows sign 'C'; any other
        /// value picks "I"/"D" and gives sign 'D'.
        /// </summary>
        public string Sign = "";
        /// <summary>
        /// Gate for dataGridView1_CellValueChanged: it stays false until Set_DataGridView finishes,
        /// so the first grid setup runs no calculation, and CellClick clears it briefly to batch
        /// two writes into one recalculation.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set by Cancel and by a failure in Set_TransactionData; OK leaves it false.
        /// </summary>
        public bool CancelFlag = false;
        /// <summary>
        /// Serves as input and output: on entry its CurrentAmt values are copied into matching
        /// rows, and OK replaces it with the rows whose column 19 is above zero.
        /// </summary>
        public List<referenceM> TempLstreferenceM = new List<referenceM>();
        /// <summary>
        /// Written into column 26 of every loaded row and used as one of the four keys that match
        /// earlier selections.
        /// </summary>
        public int RecordNo = 0;
        public string SaveFlag = "";
        /// <summary>
        /// Set_TransactionData adds to this value and never resets it, so the caller should set it
        /// before showing the form.
        /// </summary>
        public double AdjustAmt = 0;
        DataTable dt = new DataTable();

        #region"Events"

        public frmPendingreference()
        {
            InitializeComponent();
        }

        private void frmPendingreference_Load(object sender, EventArgs e)
        {
            try
            {
                // Writes the start entry to the form log before any setup that can throw.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Escape now clicks btnCancel, so closing by keyboard also sets CancelFlag.
                this.CancelButton = btnCancel;
                
                // FillGv runs before the title is set; an exception in it is caught inside it, so
                // the title is still set.
                FillGv();
                // For example, Amount 1500 and Sign "D" give the title "Balance Amount  :   1500
                // D".
                this.Text = "Balance Amount  :   " + Amount + "  " + Sign;
                this.FormBorderStyle = FormBorderStyle.Fixed3D;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelFlag = true;
            this.Close();
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // "T" means the row was just ticked and gets an amount, and "F" means it was
                // unticked and its amount goes to 0.
                String ReturnFlag = "F";
                {
                    // Only reference rows respond: rows 0 to 2 are summary rows and the last row
                    // holds the totals.
                    if (e.RowIndex > 2 && dataGridView1.Rows.Count - 1 != e.RowIndex)
                    {
                        if (e.ColumnIndex == 1)
                        {
                            blnGridChanged = true;
                            double TGAmt1 = 0;

                            double AdjAmt = 0;
                            double AmtPding = 0;
                            double Amt = 0;

                            // Row 1, column 11 holds the amount on account, which FillGv sets from
                            // Amount.
                            if (dataGridView1[11, 1].Value != null && dataGridView1[11, 1].Value.ToString() != "")
                            {
                                TGAmt1 = Double.Parse(dataGridView1[11, 1].Value.ToString());
                            }
                            // Row 2, column 11 is the amount still free to allot; ticking a row is
                            // ignored while it is 0.
                            if (dataGridView1[11, 2].Value != null && dataGridView1[11, 2].Value.ToString() != "")
                            {
                                AdjAmt = Double.Parse(dataGridView1[11, 2].Value.ToString());
                            }
                            // The pending amount that caps the allotment comes from column 20 of
                            // the clicked row, not from column 10 where FillGv puts AmountPending.
                            if (dataGridView1[20, e.RowIndex].Value != null && dataGridView1[20, e.RowIndex].Value.ToString() != "")
                            {
                                AmtPding = Double.Parse(dataGridView1[20, e.RowIndex].Value.ToString());
                            }
                            // The last row's column 11 is the total allotted so far.
                            if (dataGridView1[11, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                            {
                                Amt = Double.Parse(dataGridView1[11, dataGridView1.Rows.Count - 1].Value.ToString());
                            }
                            // When the total already exceeds the amount on account, the clicked
                            // row is cleared and unticked whatever its current state, and no tick
                            // is applied.
                            if (Amt > TGAmt1)
                            {
                                // The flag is cleared so that the two writes below do not each
                                // start a calculation; one explicit call runs it after both.
                                blnGridChanged = false;
                                dataGridView1[11, e.RowIndex].Value = "0";
                                dataGridView1[1, e.RowIndex].Value = false;
                                blnGridChanged = true;
                                dataGridView1_CellValueChanged(sender, e);
                                return;
                            }
                            // A checkbox value may be stored as "0"/"1" or as a boolean, so the
                            // text is tested before Convert.ToBoolean, which cannot parse "0".
                            if (dataGridView1[1, e.RowIndex].Value.ToString() == "0")
                            {
                                if (AdjAmt == 0)
                                {
                                    return;
                                }
                                dataGridView1[1, e.RowIndex].Value = true;
                                ReturnFlag = "T";
                            }
                            else if (Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString()) == false)
                            {
                                if (AdjAmt == 0)
                                {
                                    return;
                                }
                                dataGridView1[1, e.RowIndex].Value = true;
                                ReturnFlag = "T";
                            }
                            else
                            {
                                if (dataGridView1[1, e.RowIndex].Value.ToString() == "1")
                                {
                                    dataGridView1[1, e.RowIndex].Value = false;
                                    ReturnFlag = "F";
                                }
                                else if (Convert.ToBoolean(dataGridView1[1, e.RowIndex].Value.ToString()) == true)
                                {
                                    dataGridView1[1, e.RowIndex].Value = false;
                                    ReturnFlag = "F";
                                }
                            }
                            // A ticked row gets the smaller of the free amount and its pending
                            // amount: with 500 free and 300 pending it gets 300, and with 200 free
                            // and 300 pending it gets 200.
                            if (ReturnFlag == "T")
                            {
                                if (AdjAmt >= AmtPding)
                                {
                                    dataGridView1[11, e.RowIndex].Value = AmtPding.ToString();
                                }
                                else
                                {
                                    dataGridView1[11, e.RowIndex].Value = AdjAmt.ToString();
                                }
                            }
                            else
                            {
                                // Each write to column 11 raises CellValueChanged, and with the
                                // flag set the totals are recalculated.
                                dataGridView1[11, e.RowIndex].Value = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // ReadOnly is switched for the whole grid each time a cell is entered, so it
                // always matches the cell that has focus.
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int TotalRowCount = dataGridView1.Rows.Count;
                int ColIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;
                // Summary rows 0 to 2 and the totals row can never be edited.
                if (RowIndex == 0 || RowIndex == 1 || RowIndex == 2 || (RowIndex == (TotalRowCount - 1)))
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                // Only the columns after column 10 can be edited, apart from the last column;
                // columns 0 to 10 show the data read for each reference.
                if (ColIndex > 10 && ColIndex != (dataGridView1.Columns.Count - 1))
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
                dataGridView1.ReadOnly = true;
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // While the flag is false, value changes are stored without recalculating.
                if (blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculate(ref dataGridView1);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                // The match is on the exact message text, and only errors from cells whose value
                // is null are kept from being rethrown.
                if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
                {
                    object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    if (value == null)
                    {
                        e.ThrowException = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The grid reuses its editing controls, so the handler is removed before it is
                // added again; otherwise each edit would attach it once more and keys would be
                // checked many times.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
              
        #endregion

        #region"Functions"

        public void Set_DataGridView()
        {
            try
            {
                // Rows and columns are both cleared, so the column layout is rebuilt from scratch
                // by AmiGridView.SetGridViewRcptPymt.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("ReceiptJVNew", ref dataGridView1);
                // These writes assume the helper created at least four rows; row 0 is hidden and
                // rows 1 to 3 get the summary labels.
                dataGridView1.Rows[0].Visible = false;
                // Column 0 is 0 on summary rows and "I" on reference rows; Set_TransactionData
                // reads only rows marked "I".
                dataGridView1[0, 0].Value = 0;
                dataGridView1[1, 0].Value = "";
                dataGridView1[0, 1].Value = 0;
                dataGridView1[4, 1].Value = "Total On A/c.";
                dataGridView1[0, 2].Value = 0;
                dataGridView1[4, 2].Value = "On A/c.";
                dataGridView1[0, 3].Value = 0;
                dataGridView1[4, 3].Value = "Total";
                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1[11, 1].Value = Amount;
                }
                // From here on any change to a cell value reruns the grid calculation, including
                // the writes FillGv makes while loading rows.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGv()
        {
            try
            {
                // With no account selected the grid is not even built, so only the designer's
                // empty grid is shown.
                if (CustId > 0)
                {
                    List<referenceM> TmpLstreferenceM = new List<referenceM>();
                    referenceM LstreferenceM1 = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Edit mode passes EditId and "JN" as well; both branches pass "P"/"C" for
                    // Sign "D" and "I"/"D" otherwise.
                    if (SaveFlag == "Edit")
                    {
                        if (this.Sign == "D")
                        {
                            TmpLstreferenceM = LstreferenceM1.Read_Pending_references_RCPTPYMT_Edit_July_18(CustId, "P", EditId,"C","JN");
                        }
                        else
                        {
                            TmpLstreferenceM = LstreferenceM1.Read_Pending_references_RCPTPYMT_Edit_July_18(CustId, "I", EditId,"D","JN");
                        }
                    }
                    else
                    {
                        if (this.Sign == "D")
                        {
                            TmpLstreferenceM = LstreferenceM1.Read_Pending_references_RCPTPYMT_New_July_18(CustId, "P","","C");
                        }
                        else
                        {
                            TmpLstreferenceM = LstreferenceM1.Read_Pending_references_RCPTPYMT_New_July_18(CustId, "I","","D");
                        }
                    }
                    int NoOfReferences;
                    NoOfReferences = TmpLstreferenceM.Count;
                    // The grid is rebuilt only after the read succeeds, so an exception during the
                    // read leaves the grid untouched.
                    Set_DataGridView();
                    dataGridView1[11, 1].Value = Amount;
                    int iRow = 0;
                    for (int i = 0; i < NoOfReferences; i++)
                    {
                        // Each row goes in just before the last row, so the totals row stays at
                        // the bottom and references keep the order of the list.
                        iRow = dataGridView1.Rows.Count - 1;
                        dataGridView1.Rows.Insert(iRow, 1);
                        dataGridView1[0, iRow].Value = "I";
                        // Column 1 gets a new checkbox cell on each reference row, leaving the
                        // summary rows as they are, and it starts unticked.
                        DataGridViewCheckBoxCell cbCell = new DataGridViewCheckBoxCell();
                        dataGridView1.Rows[iRow].Cells[1] = cbCell;
                        dataGridView1[1, iRow].Value = false;
                        dataGridView1[2, iRow].Value = TmpLstreferenceM[i].Id__R_Id;
                        dataGridView1[3, iRow].Value = TmpLstreferenceM[i].Type__R_Type;
                        dataGridView1[4, iRow].Value = TmpLstreferenceM[i].No__R_No;
                        dataGridView1[5, iRow].Value = "";
                        dataGridView1[6, iRow].Value = TmpLstreferenceM[i].Date__R_Date.ToShortDateString();
                        dataGridView1[7, iRow].Value = "";
                        dataGridView1[8, iRow].Value = TmpLstreferenceM[i].Amount__R_Amt;
                        dataGridView1[9, iRow].Value = TmpLstreferenceM[i].TotalAmountRcvd;
                        dataGridView1[10, iRow].Value = TmpLstreferenceM[i].AmountPending;
                        dataGridView1.Rows[iRow].DefaultCellStyle.BackColor = Color.Pink;

                        dataGridView1[21, iRow].Value = TmpLstreferenceM[i].AgentId__R_AgentId;
                        dataGridView1[22, iRow].Value = TmpLstreferenceM[i].AgentName;
                        dataGridView1[25, iRow].Value = CustId;
                        dataGridView1[26, iRow].Value = RecordNo;
                    }
                    // Reference rows begin at index 3; the upper bound skips the totals row.
                    iRow = 3;
                    for (int i = iRow; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        for (int j = 0; j < TempLstreferenceM.Count; j++)
                        {
                            // A row takes an earlier amount only when reference Id, type, account
                            // and record number all match; for example, a matching entry with
                            // CurrentAmt 250 sets column 11 to "250" while the checkbox stays
                            // unticked.
                            if (dataGridView1[2, i].Value.ToString() == TempLstreferenceM[j].Id__R_Id.ToString() &&
                                dataGridView1[3, i].Value.ToString() == TempLstreferenceM[j].Type__R_Type.ToString() &&
                                dataGridView1[25, i].Value.ToString() == TempLstreferenceM[j].AccId__R_AccId.ToString() &&
                                dataGridView1[26, i].Value.ToString() == TempLstreferenceM[j].RecordNo__R_RecordNo.ToString())
                            {
                                dataGridView1[11, i].Value = TempLstreferenceM[j].CurrentAmt.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Close always follows, even when Set_TransactionData fails; the failure then shows
            // only through CancelFlag.
            Set_TransactionData();
            this.Close();
        }

        public void Set_TransactionData()
        {
            try
            {
                // A new list is built so that rows unticked in this session are dropped from what
                // the caller receives, and a failure leaves the caller's list as it was.
                TempLstreferenceM = new List<referenceM>();
                int iTotalRows = dataGridView1.Rows.Count;
                // The loop skips the summary rows before index 3 and the totals row at the end, in
                // the same way as FillGv.
                for (int i = 3; i < iTotalRows - 1; i++)
                {
                    if (dataGridView1[0, i].Value.ToString() == "I")
                    {
                        double Chk = 0;
                        // This form never writes column 19 itself; rows with an empty column 19 or
                        // a value not above zero are left out of the result.
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            Chk = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                        }
                        if (Chk > 0)
                        {
                            referenceM LstreferenceM1 = new referenceM(Program.MyCmp2, Program.oGlobal);
                            LstreferenceM1.Id__R_Id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            LstreferenceM1.Type__R_Type = dataGridView1[3, i].Value.ToString();
                            LstreferenceM1.No__R_No = dataGridView1[4, i].Value.ToString();
                            LstreferenceM1.Date__R_Date = Convert.ToDateTime(dataGridView1[6, i].Value.ToString());
                            LstreferenceM1.Amount__R_Amt = Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                            LstreferenceM1.TotalAmountRcvd = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                            LstreferenceM1.AmountPending = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                            LstreferenceM1.AgentId__R_AgentId = Convert.ToInt64(dataGridView1[21, i].Value.ToString());
                            LstreferenceM1.AgentName = dataGridView1[22, i].Value.ToString();

                            LstreferenceM1.AccId__R_AccId = Convert.ToInt64(dataGridView1[25, i].Value.ToString());
                            LstreferenceM1.RecordNo__R_RecordNo = Convert.ToInt32(dataGridView1[26, i].Value.ToString());
                            // The amount allotted in column 11 becomes CurrentAmt, so FillGv can
                            // put it back the next time the form opens with this list.
                            LstreferenceM1.CurrentAmt = Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                            // For example, a starting AdjustAmt of 0 and rows of 300 and 200 give
                            // 500.
                            AdjustAmt = AdjustAmt + LstreferenceM1.CurrentAmt;
                            // Each returned reference takes the sign opposite to the form's Sign.
                            if (this.Sign == "D")
                            {
                                LstreferenceM1.Sign__R_Sign = 'C';
                            }
                            else
                            {
                                LstreferenceM1.Sign__R_Sign = 'D';
                            }
                            TempLstreferenceM.Add(LstreferenceM1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while reading rows sets CancelFlag, so the caller sees the same flag
                // as after Cancel.
                CancelFlag = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}

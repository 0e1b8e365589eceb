/*
 * Builds an invoice search filter from the form's controls, loads the matching invoices into
 * dataGridView1, and checks whether one selected invoice may be opened for editing.
 * Fill_InviceGridView reads the filter controls one by one, may rewrite the period through
 * GET_Date and the payment-days box, fills a new InvoiceFilter and passes it to FillGV. FillGV
 * reads the rows into the shared dt table, binds it to the grid and then calls
 * Set_Color_CalculateTotal. AddColumns builds the grid columns through
 * AmiGridView.SetGridViewList; because it turns AutoGenerateColumns off, rows only show in columns
 * it has built. btnEdit_Click selects one row, runs a chain of data-layer checks and opens
 * frmGInvoiceDressNew in edit or view mode.
 */
#region Using...

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

#endregion

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressView : Form
    {
        #region Methods...

        /// <summary>
        /// Creates a new ObjInvoiceFilter on every call. Any field not assigned on the path taken
        /// keeps whatever the InvoiceFilter constructor gives it. For example, only one of CustId,
        /// TransportId and HasteId is set per call.
        /// </summary>
        public void Fill_InviceGridView()
        {
            // A parse failure in any box (payment days, invoice number, amounts, sales id) jumps
            // to the catch before FillGV runs, so the grid keeps its previous rows.
            try
            {
                //Filters
                ObjInvoiceFilter = new InvoiceFilter();

                DateTime dtF, dtT;
                // This block writes the adjusted dates back into amPeriod itself. They stay on the
                // control after the search, but only when chkshowLastyer is checked and the period
                // is not DATEWISE.
                if (chkshowLastyer.Checked)
                {

                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtF = amPeriod.FromDate;
                        dtT = amPeriod.ToDate;

                        // GET_Date first resets both dates from amPeriod, and may then replace
                        // them with year bounds read from the company INI.
                        GET_Date(ref dtF, ref dtT);

                        // A payment-days value replaces the end date with the due date minus that
                        // many days. For example, a due date on day 40 of the year with 30 payment
                        // days gives an end on day 10.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            int I = int.Parse(txtPaymentDays.Text.ToString());
                            dtT = dtpDueDate.Value;
                            dtT = dtT.AddDays(-I);
                        }

                        amPeriod.FromDate = dtF;
                        amPeriod.ToDate = dtT;
                    }

                }


                // strSDate and strEDate are taken before the second payment-days shift, so
                // strEDate can differ from the ToDate that goes into the filter.
                DateTime StartDate = amPeriod.FromDate;
                strSDate = StartDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = StartDate;
                DateTime EndDate = amPeriod.ToDate;
                strEDate = EndDate.ToString("yyyy-MM-dd");
                // The filter's end date is shifted the same way whether or not the checkbox block
                // ran. When that block did run, amPeriod.ToDate already holds the shifted value,
                // so the result is the same.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int I = int.Parse(txtPaymentDays.Text.ToString());
                    EndDate = dtpDueDate.Value;
                    EndDate = EndDate.AddDays(-I);
                }
                ObjInvoiceFilter.ToDate = EndDate;

                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // The sort order comes from the DBSalesGInvoiceList/OrderFlag key of the company
                // INI, with "D" passed as the fallback argument.
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "OrderFlag", "D");

                // The literal text "User" means no user is chosen and maps to id 0. Otherwise the
                // selected item is cast to AmisysItem; if that cast fails, the catch handles it.
                if (this.CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)this.CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string InvoiceNo;
                string dt = "0";
                string ed = "0";

                // The invoice box takes either a single number or a range written as "from-to".
                // Both bounds must parse as long.
                if ((txtInvoiceNo.Text.ToString() != ""))
                {
                    string Suppinvno = txtInvoiceNo.Text.ToString();

                    if (Suppinvno.Contains("-"))
                    {
                        // Missing ends stay "0". "-50" leaves dt as "0" and sets ed to "50". "30-"
                        // has a length equal to idds+1, so ed stays "0", and the swap below turns
                        // the range into 0 to 30.
                        int sids = Suppinvno.Length;
                        int idds = Suppinvno.IndexOf("-");
                        if (idds > 0)
                            dt = Suppinvno.Substring(0, idds);

                        if (sids != idds + 1)
                            ed = Suppinvno.Substring(idds + 1);

                        string s = "";

                        // A reversed range is swapped, so "120-45" becomes dt "45" and ed "120".
                        if (long.Parse(dt) > long.Parse(ed))
                        {
                            s = dt;
                            dt = ed;
                            ed = s;
                        }

                        // InvoiceNo keeps the raw text, while the start and end numbers are both
                        // converted through GetInvoiceNumber.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(dt));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(ed));
                    }
                    else
                    {
                        // A single number is used as both the start and end bound.
                        dt = txtInvoiceNo.Text;
                        ed = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(dt));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(ed));
                    }
                }
                else
                {
                    InvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = InvoiceNo;
                }

                // The cmbFilter text decides which id receives alstFilter.SelId. Any text other
                // than Customer or Transport goes to HasteId.
                if (this.cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = (long)alstFilter.SelId;
                }
                else if (this.cmbFilter.Text == "Transport")
                {
                    ObjInvoiceFilter.TransportId = (long)alstFilter.SelId;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = (long)alstFilter.SelId;
                }
                // The agent id is set on every call, whatever the filter choice.
                ObjInvoiceFilter.AgentId = (long)alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                if (txtBaleNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.BaleNo = "";
                }

                // The "----All Bills----" entry maps to an empty BillType. Any other text is
                // passed through as it stands.
                if (this.cmbPaidType.Text.ToString() == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // The discount choice maps to "A", "T" or "F". Any other text leaves strDiscounted
                // as the constructor set it.
                if (this.cmbDiscount.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.strDiscounted = "A";
                }
                else if (this.cmbDiscount.Text == "With Discount")
                {
                    ObjInvoiceFilter.strDiscounted = "T";
                }
                else if (this.cmbDiscount.Text == "Without Disc")
                {
                    ObjInvoiceFilter.strDiscounted = "F";
                }
                #region GST Invoices

                // "--ALL--" maps to an empty GST invoice type. Otherwise the combo text is used
                // directly.
                if (this.cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }
                #endregion

                #region GST TCS

                // TCSFlag starts empty and becomes "Yes" or "No" only on an exact text match.
                ObjInvoiceFilter.TCSFlag = "";
                if (cmbTCS.Text.ToString() == "Yes")
                {
                    ObjInvoiceFilter.TCSFlag = "Yes";
                }
                else if (cmbTCS.Text.ToString() == "No")
                {
                    ObjInvoiceFilter.TCSFlag = "No";
                }

                #endregion
                // Local maps to "L" and OutStation to "O". Anything else becomes empty.
                if (this.cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (this.cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                {
                    ObjInvoiceFilter.LocalOutStation = "";
                }

                // "Generated" maps to "T" and "UnGenerate" to "F". Any other text becomes empty.
                if (this.cmbCommission.Text == "Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T";
                }
                else if (this.cmbCommission.Text == "UnGenerate")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }
                else
                {
                    ObjInvoiceFilter.CommFlag = "";
                }

                // The value -1 stands for a missing bound throughout these two blocks. A lone "."
                // in either box sets AmountFrom to -1. With From 500 and To 200, the message is
                // shown, focus moves to From, and the method returns without refilling the grid.
                if (this.txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not filled.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString())
                            > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");

                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom =
                                Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom =
                            Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // This repeats the From check for AmountTo; a reversed range has already
                // returned above.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) <
                            Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    // Only To is filled: it is parsed directly. An empty box gives -1.
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                // SalesId must come from a bound SelectedValue. A null value throws inside
                // ToString and ends in the catch.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }

                // chkSelectAll is cleared before the new rows are bound.
                chkSelectAll.Checked = false;

                // "Received Challan" maps to "Y" and "Not Received" to "N". Any other text becomes
                // empty.
                if (cmbyesno.Text == "Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (cmbyesno.Text == "Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
                {
                    ObjInvoiceFilter.ChallanRcvd = "";
                }

                // checkBox1 only sets the T/F flag. RFromDate and RToDate below are copied from
                // amisysPeriod1 on every call regardless.
                if (checkBox1.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;

                // Month name, month id and the global commission account are passed on every call.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                #region  EInvoices
                // "Generated/UnGenerated Invoices" maps to "F" and "Cancelled EInvoices" to "T".
                // Any other text becomes empty.
                if (this.cmbFilterByInvoices.Text == "Generated/UnGenerated Invoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "F";
                }
                else if (this.cmbFilterByInvoices.Text == "Cancelled EInvoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "T";
                }
                else
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "";
                }

                #endregion

                // FillGV runs only after every control has been read without an exception or an
                // early return.
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form ~ method() : message Source : source". It
                // is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  "
                    + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The incoming values of both refs are always overwritten with amPeriod's dates. They are
        /// replaced by year bounds only when chkshowLastyer is checked and the INI Common/Year
        /// value is not 1. GET_Date has no handler of its own, so its exceptions reach the caller's
        /// catch.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;

            if (chkshowLastyer.Checked)
            {
                // int.Parse throws when the stored value is not a number, including the "F"
                // fallback passed when the key is absent.
                int YCalc = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (YCalc == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string YearFromDate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string YearToDate = Program.CurrentYear;
                    // The from-year is the first four characters of Year1, and the to-year is the
                    // four characters starting at index 5 of Program.CurrentYear. Shorter strings
                    // throw ArgumentOutOfRangeException.
                    YearFromDate = YearFromDate.Substring(0, 4);
                    YearToDate = YearToDate.Substring(5, 4);

                    // The bounds run from 1 April of the from-year to 31 March of the to-year.
                    dtF = Convert.ToDateTime(YearFromDate + "-04-01");
                    dtT = Convert.ToDateTime(YearToDate + "-03-31");
                }
            }
        }

        /// <summary>
        /// Clears the existing columns first, so repeated calls rebuild the layout instead of
        /// adding to it. SetGridViewList then builds the columns for the DBSalesGInvoiceList layout
        /// on the grid passed by ref.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Keeping the new-row placeholder means the last row is not an invoice, which
                // btnEdit_Click relies on when it ignores the last index.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                    + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only the exact values "T" and "F" change ChkWithAddress. Any other value, including the
        /// empty fallback, leaves the checkbox as it was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string Address_Sts = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (Address_Sts.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (Address_Sts.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                    + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// MenuFlag starts as "Edit" and becomes "View" only when the user agrees to view a
        /// commission-linked record. The row is chosen by check marks or by the current row,
        /// depending on Program.oGlobal.CurrentRowFlag.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {

                string MenuFlag = "Edit";

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  "
                        + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + " ~   Start.");

                int Cnt = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices returns the count of marked rows and the id through
                    // its refs. Exactly one marked row is accepted.
                    Get_Selected_Invoices(ref Cnt, ref GvId);

                    if (Cnt > 1 || Cnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On a wrong count, column 0 of every row is set to 0, which clears all
                        // marks before focus returns to the grid.
                        for (int I = 0; I < this.dataGridView1.Rows.Count; I++)
                        {
                            dataGridView1[0, I].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        if (dataGridView1.CurrentRow != null) dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // Choosing the trailing new-row placeholder does nothing. Any other row
                    // supplies intRow and its IM_Id.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }


                // A row is refused when the background of its column 1 is LightYellow. The colours
                // are compared by their ToString text.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A positive AgentCommId blocks editing, and the user is offered view mode
                // instead. An empty cell makes Convert.ToInt64 throw into the catch.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {

                    switch (MessageBox.Show(
                        "You can not edit this Record."
                        + System.Environment.NewLine
                        + "  Want you view this record ?",
                        "Question",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.No:
                            return;

                        case DialogResult.Yes:
                            MenuFlag = "View";
                            break;
                    }
                }


                //Check for Bill Paid
                bool Results = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);

                // When the data layer reports an amount received, the user must confirm. This
                // check and the ones after it also run in view mode.
                if (Results)
                {
                    DialogResult dResults = MessageBox.Show(
                        "Amount Received against this bill."
                        + System.Environment.NewLine
                        + "  You Want Edit This Record",
                        "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    switch (dResults)
                    {
                        case DialogResult.No: return;
                    }
                }

                //Check for GST Invoice
                Results = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                // An invoice that the GST check flags cannot be edited or deleted here at all. The
                // user is pointed to the invoice list instead.
                if (Results)
                {
                    this.LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    this.LogMessage = this.LogMessage + " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    return;
                }

                //Check for Cancelled
                Results = Program.ObjInvoiceDL.Validate_InvoiceCancelled(GvId.ToString());
                // A cancelled invoice is refused outright.
                if (Results)
                {
                    this.LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    return;
                }

                // The invoice number string is read only so it can be written to the log.
                string strPrefix = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog
                    ("Edit Id : " + GvId + " and  InvNo : " + strPrefix);

                // The new form is given its mode and id, shown as a child of the same MDI parent,
                // and only then filled from GvId.
                frmGInvoiceDressNew f = new frmGInvoiceDressNew();
                f.SaveFlag = MenuFlag;
                f.Flag = "N";
                f.GvId = Convert.ToInt64(GvId.ToString());
                f.MdiParent = this.MdiParent;
                f.Show();
                f.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog
                  (this.Name + " ~  "
                        + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + " ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                    + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing is the only action; the catch logs any exception raised while the form closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                    + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region New Code For Filter

        /// <summary>
        /// Each call puts a new DataTable into the shared dt field. ReadAll_InvoiceList_GST fills
        /// it through its ref with 0 as the third argument, and the table replaces the grid's
        /// DataSource. Set_Color_CalculateTotal runs after binding, so it works on the new rows.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  "
                    + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}

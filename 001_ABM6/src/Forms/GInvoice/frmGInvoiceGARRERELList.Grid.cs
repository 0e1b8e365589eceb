/*
 * Builds this form's invoice list from its filter controls and handles editing a chosen row.
 * Fill_InviceGridView reads every filter control into the shared ObjInvoiceFilter, with GET_Date
 * supplying a financial-year range when last-year mode is on. It then hands the filter to FillGV,
 * which loads a DataTable through Program.ObjInvoiceDL, binds it to dataGridView1 and calls
 * Set_Color_CalculateTotal. AddColumns lays out the grid from the DBSalesGInvoiceList settings,
 * and btnEdit_Click runs a chain of checks on the chosen row before opening frmGInvoiceGARRERELNew
 * on it. Each method catches its own exceptions, shows them and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ExpandableGridView;
using System.Reflection;
using ClassLibrary1;
using System.Web;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELList : Form
    {
        /// <summary>
        /// Copies all filter controls into ObjInvoiceFilter and reloads the grid through FillGV.
        /// Empty text or an "--ALL--"-style choice becomes an empty string, and an unset number
        /// becomes -1 or 0, which the filter passes on as no condition. A parse error from any
        /// numeric box (payment days, invoice number, amount, discount) jumps to the catch, so
        /// FillGV is not reached and the grid keeps its previous rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtFromDate, dtToDate;
                int iCreditDays;

                // Last-year mode replaces the chosen period with the range from GET_Date, unless
                // the period is DATEWISE. The result is written back into amPeriod, so the control
                // shows the range that is queried.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtFromDate = amPeriod.FromDate;
                        dtToDate = amPeriod.ToDate;
                        GET_Date(ref dtFromDate, ref dtToDate);
                        // With payment days set, the end date is counted back from the due date:
                        // an entry of 30 gives the due date minus 30 days. A blank box or 0 keeps
                        // the period end.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            iCreditDays = Int32.Parse(txtPaymentDays.Text.ToString());
                            dtToDate = dtpDueDate.Value;
                            dtToDate = dtToDate.AddDays(-iCreditDays);
                        }
                        amPeriod.FromDate = dtFromDate;
                        amPeriod.ToDate = dtToDate;
                    }
                }

                // amPeriod is read again here, so both cases, last-year mode or not, go through
                // the same path. strSDate and strEDate keep the period dates as text in yyyy-MM-dd
                // form.
                dtFromDate = amPeriod.FromDate;
                strSDate = dtFromDate.ToString("yyyy-MM-dd");

                ObjInvoiceFilter.FromDate = dtFromDate;

                dtToDate = amPeriod.ToDate;
                strEDate = dtToDate.ToString("yyyy-MM-dd");

                // Applies the same payment-days shift as above, to the filter only. In last-year
                // mode it repeats the value already stored in amPeriod, so the result is the same.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    iCreditDays = Int32.Parse(txtPaymentDays.Text.ToString());
                    dtToDate = dtpDueDate.Value;
                    dtToDate = dtToDate.AddDays(-iCreditDays);
                }


                ObjInvoiceFilter.ToDate = dtToDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                ObjInvoiceFilter.MSME = cmbMSME.Text.ToString();


                // The sort order comes from the company INI file, with D used when the key is
                // absent.
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "OrderFlag", "D");

                // "User" is the combo's placeholder text; it maps to user id 0, meaning no user
                // filter.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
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
                if (txtState.Text != "")
                {
                    ObjInvoiceFilter.State = txtState.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.State = "";
                }
                string strStartNum;
                string strLastNum = "0", strFirstNum = "0";

                // The invoice box takes one number or a range written as A-B. Both ends are
                // converted with GetInvoiceNumber into the stored invoice-number form, and the raw
                // text is also kept in InvoiceNo.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string inum = txtInvoiceNo.Text.ToString()
;
                    if (inum.Contains("-"))
                    {
                        // A missing end defaults to 0. For example, "-50" gives 0 to 50, and "50-"
                        // leaves the upper end at 0, which the swap below turns into 0 to 50.
                        int strlen = inum.Length;
                        int startpos = inum.IndexOf("-");
                        if (startpos > 0)
                            strLastNum = inum.Substring(0, startpos);

                        if (strlen != startpos + 1)
                            strFirstNum = inum.Substring(startpos + 1).ToString();

                        string temp = "";
                        // Puts the smaller number in strLastNum, which feeds strStartNum, so
                        // "120-100" becomes start 100 and end 120.
                        if (Int64.Parse(strLastNum) > int.Parse(strFirstNum))
                        {
                            temp = strLastNum;
                            strLastNum = strFirstNum;
                            strFirstNum = temp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strLastNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strFirstNum));
                    }
                    else
                    {
                        // A single number is used as both start and end, so the range holds just
                        // that invoice.
                        strFirstNum = txtInvoiceNo.Text;
                        strLastNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strLastNum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(strFirstNum));
                    }
                }
                else
                {
                    strStartNum = "";
                    ObjInvoiceFilter.InvoiceNo = strStartNum;
                }

                // The one picker, alstFilter, serves as the customer or the haste selector
                // depending on cmbFilter. Only the matching id is written in this call.
                if (cmbFilter.Text == "Customer")
                {
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = alstFilter.SelId;
                }
                ObjInvoiceFilter.AgentId = alstagent.SelId;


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

                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {

                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }


                if (cmbinvoicetype.Text == "--ALL--")
                {
                    ObjInvoiceFilter.InvoiceType = "";
                }
                else
                {

                    ObjInvoiceFilter.InvoiceType = cmbinvoicetype.Text.ToString();
                }

                if (cmbCustomerType.Text == "--ALL--")
                {
                    ObjInvoiceFilter.CustomerType = "";
                }
                else
                {

                    ObjInvoiceFilter.CustomerType = cmbCustomerType.Text.ToString();
                }


                // The location and commission choices are reduced to one-letter codes (L/O and
                // T/F); any other text means no filter.
                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                {
                    ObjInvoiceFilter.LocalOutStation = "";
                }

                ObjInvoiceFilter.AccSubType = txtAccSubType.Text.ToString();


                if (cmbCommission.Text == "Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T";
                }
                else if (cmbCommission.Text == "UnGenerate")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }
                else
                {
                    ObjInvoiceFilter.CommFlag = "";
                }

                if (cmbCategory.Text != "---ALL---")
                {
                    ObjInvoiceFilter.Category = cmbCategory.Text;
                }
                else
                {
                    ObjInvoiceFilter.Category = "";
                }

                ObjInvoiceFilter.AmountFieldType = cmbFieldType.Text.ToString();
                // Amount bounds: a lone "." in either box, or an empty box, yields -1 for that
                // bound. When both are given and From is larger, a message is shown, focus moves
                // to From, and the method returns before the grid is reloaded.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                    {
                        MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                        txtAmountFrom.Focus();
                        return;
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                }
                else
                {
                    // When only one box is filled, that bound is set and the other stays -1. For
                    // example, From 500 with To empty gives 500 and -1.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // The upper bound follows the same rules as the lower one: "." or an empty box
                // gives -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                    {
                        MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                        txtAmountTo.Focus();
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                // SalesId comes from the bound SelectedValue of cmbsales and is parsed as a
                // number.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                if (txtSalesType.Text.Length > 0)
                {
                    ObjInvoiceFilter.Note1 = txtSalesType.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.Note1 = "";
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

                // Select-all is cleared because the rows it covered are about to be replaced.
                chkSelectAll.Checked = false;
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


                // checkBox1 sets LastYearFlagRcvdDate to T or F. The received-date range from
                // amisysPeriod1 is passed either way.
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

                // The month name and id from amPeriod are passed along with the dates. CommAccId
                // takes the commission account from the global settings.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;


                // A blank discount box gives -1. The compare sign from cmbDiscountSign is sent
                // either way.
                if (txtDiscount.Text.ToString().Trim().Length > 0)
                {
                    ObjInvoiceFilter.Discper = Convert.ToDouble(txtDiscount.Text.ToString());
                }
                else
                {
                    ObjInvoiceFilter.Discper = -1;
                }
                ObjInvoiceFilter.DiscSign = cmbDiscountSign.Text.ToString();



                // SubSalesManId is parsed from the SelectedValue of cmbItemCategory.
                ObjInvoiceFilter.SubSalesManId = Int64.Parse(cmbItemCategory.SelectedValue.ToString());

                // E-invoice filter: F for generated and ungenerated invoices, T for cancelled
                // ones, and an empty string for any other choice.
                if (cmbFilterByInvoices.Text == "Generated/UnGenerated Invoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "F";
                }
                else if (cmbFilterByInvoices.Text == "Cancelled EInvoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "T";
                }
                else
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "";
                }

                FillGV(ObjInvoiceFilter);
            }

            catch (Exception exc)
            {
                // The message takes the form "Err ~ form ~ method() : text Source : source". It is
                // shown to the user and also written to the exception log; the other catch blocks
                // here use the same format.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets dtF and dtT to the amPeriod range. In last-year mode, when the Year count in the
        /// Common INI section is not 1, it widens them to a financial year. The start is 1 April of
        /// the year in the first four characters of Year1. The end is 31 March of the year in
        /// characters 5 to 8 of Program.CurrentYear, so CurrentYear is read as a year pair of the
        /// form YYYY-YYYY.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked == true)
            {
                int cnt = Int32.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                // A count of 1 keeps the chosen period unchanged.
                if (cnt == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string newYr, currYr;
                    newYr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    currYr = Program.CurrentYear;
                    newYr = newYr.Substring(0, 4);
                    currYr = currYr.Substring(5, 4);
                    dtF = Convert.ToDateTime(newYr + "-" + "04" + "-" + "01");
                    dtT = Convert.ToDateTime(currYr + "-" + "03" + "-" + "31");
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid's columns from the DBSalesGInvoiceList layout through
        /// AmiGridView.SetGridViewList, with full-row selection. AutoGenerateColumns is off, so
        /// binding a DataTable in FillGV fills only the laid-out columns. AllowUserToAddRows leaves
        /// a blank new row at the end, which btnEdit_Click skips.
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
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                    er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets ChkWithAddress from the WithAddress key: T checks it and F clears it. Any other
        /// value, including the empty default, leaves it as it is.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string withAdd = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (withAdd.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (withAdd.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                     ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the chosen invoice in frmGInvoiceGARRERELNew for editing after a series of checks.
        /// Each failed check shows a message and returns without opening anything. Start and End
        /// are logged around the run.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                int cnt = 0;

                // With CurrentRowFlag set to T, rows are picked through the check column:
                // Get_Selected_Invoices counts them into cnt and sets GvId. Anything other than
                // exactly one clears column 0 on every row and moves the current cell back to that
                // column.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cnt, ref GvId);
                    if (cnt > 1 || cnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Otherwise the current row is used. The last row is the grid's new-row
                    // placeholder and holds no invoice, so it is ignored. IM_Id supplies the
                    // invoice id.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }


                // A row whose second cell has a light yellow back colour is locked against
                // editing, and so is a row whose agent commission id is above 0.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                if (System.Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // If Validate_InvoiceEdit reports money received against the bill, the user must
                // answer Yes to go on.
                bool flag = Program.ObjInvoiceDL.Validate_InvoiceEdit(long.Parse(GvId.ToString()));
                if (flag)
                {
                    System.Windows.Forms.DialogResult deletconfirm = MessageBox.Show("Amount Received against this bill." + Environment.NewLine +
                                                            "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (deletconfirm == System.Windows.Forms.DialogResult.No)
                        return;
                }

                // An invoice flagged by Validate_InvoiceDelete_IsGST can't be changed from this
                // list. The message names the list to use instead and is also logged.
                flag = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(long.Parse(GvId.ToString()));

                if (flag)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                // When EInvoiceDeleteValidation is T, a row with a non-empty IM_EInvoiceIRN needs
                // the password stored under CancelEInvoicePassword, and a wrong entry returns. The
                // column check avoids an error when the layout lacks that column.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "EInvoiceDeleteValidation", "F") == "T")
                {
                    if (dataGridView1.Columns.Contains("IM_EInvoiceIRN") == true)
                    {
                        if (dataGridView1["IM_EInvoiceIRN", intRow].Value != null && dataGridView1["IM_EInvoiceIRN", intRow].Value.ToString() != "")
                        {
                            LogMessage = "User can not delete this record as EInvoice generated. Please entry password to continue";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            ABM_6.Forms.Account.frmPassword frmP = new ABM_6.Forms.Account.frmPassword();
                            frmP.ShowDialog();
                            if (frmP.StrPassword != INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CancelEInvoicePassword", ""))
                            {
                                return;
                            }
                        }
                    }
                }


                string strInvoiceNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvoiceNo);

                // The edit form gets its mode and id and becomes a child of the same MDI parent.
                // It is shown before Fill_ControlsWithData loads the invoice into it.
                frmGInvoiceGARRERELNew frmGInvoice = new frmGInvoiceGARRERELNew();

                frmGInvoice.SaveFlag = "Edit";
                frmGInvoice.Flag = "N";
                
                
                frmGInvoice.GvId = Convert.ToInt64(GvId.ToString());
                frmGInvoice.MdiParent = this.MdiParent;
                frmGInvoice.Show();
                frmGInvoice.Fill_ControlsWithData(GvId);
                
                
                
                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                   er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the invoices for the given filter into a new DataTable held in dt and binds it to
        /// dataGridView1. It then calls Set_Color_CalculateTotal, which runs after binding so it
        /// works on the new rows. The third argument to ReadAll_InvoiceList_GST is 0 here. If the
        /// read throws, the grid keeps its previous binding and the error is shown and logged.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                 



                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                                er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}

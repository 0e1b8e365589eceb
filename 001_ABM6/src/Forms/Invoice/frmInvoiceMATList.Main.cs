// The rest of frmInvoiceMATList that none of its pieces holds (its opening, the filter that fills
// the list, the print choices and the grid layout), as its twin list frmInvoiceMDSList has it, and
// the fields its pieces share, as the twin frmInvoiceGARRERELList declares them.
#region USING DIRECTVES...

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using ClassLibrary1;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATList : Form
    {
        #region DECLARATIONS....

        /// <summary>
        /// One filter object is reused by every Fill_InviceGridView call; each call reassigns most
        /// of its properties, but strStartNum and strEndNum are only written when an invoice number
        /// is typed, so otherwise they keep whatever an earlier fill left.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// "T" makes the next Activated run the full setup (columns, combos, default period) before
        /// filling the grid; any other value skips setup for exactly one activation, which then
        /// resets it to "T" and only refills the grid.
        /// </summary>
        public string UpdateAFlag = "T";
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" at the start of each Activated that does not refresh a single row; the
        /// full-setup path sets it back to "T" only after the first grid fill. A refill-only
        /// activation leaves it at "F".
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// A single checkbox column instance that AddColumns re-adds after clearing the columns, so
        /// it always sits at index 0. Calculate_BillTotal relies on that when it writes 0 to column
        /// 0 of each visible row.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        #endregion

        #region FORM_LOAD....

        public frmInvoiceMATList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user-rights state when the form is first loaded. Grid setup
        /// and combo filling happen in Activated, not here.
        /// </summary>
        private void frmInvoiceMATList_Load(object sender, EventArgs e)
        {
            try
            {
                //------------------
                Program.oGlobal.objLog.WriteFormLog((this.Name) + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "() ~   Start.");
                AmiTheme2016.ApplyTheme((Form)this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog((this.Name) + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "() ~   End.");

            }
            //-------- Exception -------------
            catch (Exception ex)
            {
                // Every catch block in this form builds the same "Err ~ form ~ method() : message
                // Source : source" text, shows it and writes it to the exception log, so a failure
                // never leaves the form.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //----------

        public void Calculate_BillTotal()
        {
            // Sums the visible data rows into the last grid row, which acts as the totals row, and
            // renumbers the visible rows from 1. Any exception is swallowed with no message, so
            // the totals are only partly written if a cell holds text that double.Parse rejects.
            try
            {
                //---------
                int i = dataGridView1.Rows.Count;
                // Only these seven columns (17, 19, 20, 21, 22, 26, 28) are totalled; every other
                // column of the totals row is left as it was.
                double Gr_Amt = 0, VchAmt = 0, TotalTax = 0, TaxableAmt = 0, excemptAmt = 0, NetAmt = 0, myLRAmt = 0;
                int RowCount = 0;

                //-------- Bill Total -------
                for (int r = 0; r < i - 1; r = r + 1)
                {
                    // Hidden rows, such as those filtered out by FillGV_ByRadioButton, add nothing
                    // to the totals and get no serial number. Example: with five rows (four data
                    // rows plus totals) and data row 1 hidden, rows 0, 2 and 3 get serials 1, 2
                    // and 3.
                    if (dataGridView1.Rows[r].Visible == true)
                    {
                        // Column 0 is the Ochk checkbox column, so writing 0 clears any tick on
                        // every visible row.
                        dataGridView1[0, r].Value = 0;
                        dataGridView1[1, r].Value = RowCount + 1;

                        //-------- GrAMt ---------
                        if (dataGridView1[17, r].Value != null)
                        {
                            // A null cell is skipped, but a cell holding an empty string reaches
                            // double.Parse and throws, which ends the whole method in its empty
                            // catch.
                            Gr_Amt = Gr_Amt + double.Parse(dataGridView1[17, r].Value.ToString());
                        }

                        //-------- VchAmt ---------
                        if (dataGridView1[19, r].Value != null)
                        {
                            VchAmt = VchAmt + double.Parse(dataGridView1[19, r].Value.ToString());
                        }

                        //-------- TotalTax ---------
                        if (dataGridView1[20, r].Value != null)
                        {
                            TotalTax = TotalTax + double.Parse(dataGridView1[20, r].Value.ToString());
                        }

                        //-------- TaxableAmt ---------
                        if (dataGridView1[21, r].Value != null)
                        {
                            TaxableAmt = TaxableAmt + double.Parse(dataGridView1[21, r].Value.ToString());
                        }

                        //-------- excemptAmt ---------
                        if (dataGridView1[22, r].Value != null)
                        {
                            excemptAmt = excemptAmt + double.Parse(dataGridView1[22, r].Value.ToString());
                        }

                        //-------- NetAmt ---------
                        if (dataGridView1[26, r].Value != null)
                        {
                            NetAmt = NetAmt + double.Parse(dataGridView1[26, r].Value.ToString());
                        }

                        //-------- myLRAmt ---------
                        if (dataGridView1[28, r].Value != null)
                        {
                            myLRAmt = myLRAmt + double.Parse(dataGridView1[28, r].Value.ToString());
                        }

                        RowCount++;
                    }
                }

                //-------- Bind ------------
                dataGridView1[17, i - 1].Value = Gr_Amt.ToString();
                dataGridView1[19, i - 1].Value = VchAmt.ToString();
                dataGridView1[20, i - 1].Value = TotalTax.ToString();
                dataGridView1[21, i - 1].Value = TaxableAmt.ToString();
                dataGridView1[22, i - 1].Value = excemptAmt.ToString();
                dataGridView1[26, i - 1].Value = NetAmt.ToString();
                dataGridView1[28, i - 1].Value = myLRAmt.ToString();



                dataGridView1.Focus();
                // The row at Count - 1 is the totals row, the same row that received the sums
                // above; it gets the shared totals-row colours from Program.
                dataGridView1.Rows[(dataGridView1.Rows.Count - 1)].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[(dataGridView1.Rows.Count - 1)].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            //-------- Exception -------------
            catch (Exception)
            {
            }
        }

        //-------

        public void Fill_ComboPrint()
        {
            // Clearing first keeps the list from doubling, because Activated calls this on each
            // full setup. The first entry, "Invoice", becomes the selected report.
            try
            {
                //----- 
                cmbPrintList.Items.Clear();

                //-------- Fill Combo --------
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Delivery Challan New");
                cmbPrintList.Items.Add("Packing Slip New");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            //-------- Exception -------------
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //---------

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads PrintPreview from the company INI section SalesInvoiceList, defaulting to
                // an empty string. Only "T" or "F" changes the checkbox, so a missing or other
                // value leaves it as it is.
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            //-------- Exception -------------
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        //--------

        public void fill_comboSales()
        {
            // Fills the sales-account combo with "---All---" followed by every account of the
            // sales group except the goods-return account, and preselects the configured sales
            // account.
            try
            {
                //--------Sales
                cmbsales.Items.Clear();
                string AccCode = Program.oGlobal.SalesAcc.ToString(); ;
                Int64 SalesAcc = Convert.ToInt64(AccCode.ToString());
                int SalesAccId = 0;
                List<ABM6_Account.Account> LstAccount = new List<ABM6_Account.Account>();
                // The three empty strings are passed as they stand; the accounts come back in the
                // order the data layer returns them, and that order is kept in the combo.
                LstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbsales.Items.Add(new AmisysItem("---All---", 0));


                //-------- Row Count ------
                if (LstAccount.Count > 0)
                {
                    // j counts only the accounts actually added, so it matches an account's
                    // position in the combo minus one.
                    int j = 0;

                    for (int i = 0; i < LstAccount.Count; i++)
                    {
                        // The goods-return account is skipped and does not advance j.
                        if (LstAccount[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            if (SalesAcc == LstAccount[i].Id__AM_AccId)
                            {
                                // Example: if the list holds A, a goods-return account, and then
                                // the sales account, j is 1 when the sales account is reached, so
                                // SalesAccId becomes 1 and the combo shows item 2.
                                SalesAccId = j;
                            }

                            cmbsales.Items.Add(new AmisysItem(LstAccount[i].Name__AM_AccName.ToString(), LstAccount[i].Id__AM_AccId));
                            j = j + 1;
                        }
                    }

                    //------ Set --------
                    cmbsales.Text = cmbsales.Items[SalesAccId + 1].ToString();

                    //----------
                }
            }
            //-------- Exception -------------
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //---------

        private void frmInvoiceMATList_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, including return from an edit form. GvId and intRow select
            // between refreshing a single row and setting up or refilling the whole grid.
            try
            {
                //------
                Program.oGlobal.objLog.WriteFormLog((this.Name) + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "() ~   Start.");

                //------ 
                btnPrintNew.Visible = true;
                if ((GvId != 0) && intRow >= 0)
                {
                    // When a caller has left a nonzero GvId and a row index of 0 or more, only
                    // that row is refreshed. Resetting GvId to 0 afterwards makes the next
                    // activation take the full path again.
                    Update_Fill_GridView(GvId, intRow);
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    //------
                    if (UpdateAFlag == "T")
                    {
                        //-------- Form Themes --------
                        AmiTheme2016.ApplyTheme((Form)this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Columns are rebuilt before any combo is filled, because
                        // Fill_InviceGridView below fills rows into this layout.
                        AddColumns();

                        //-------- Fill Combo --------
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        // Must run before Fill_InviceGridView, since it builds the invoice-type
                        // combo that the grid fill may read.
                        Fill_InvoiceType();

                        //-------Fill Print Combo's 
                        Fill_ComboPrint();

                        // Fills CmbUser; Fill_InviceGridView reads its selected item whenever its
                        // text is not "User".
                        Fill_ComboUser();

                        //----------
                        With_Address_CheckBox();

                        //-------
                        CancelButton = btnCancel;

                        //-------- Date Apply Type Code --------//
                        string DateApplyType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                        // int.Parse throws on a non-numeric PeriodDays value. The catch then shows
                        // the error, and every step after this one in this activation is skipped,
                        // including the grid fill and the context menu.
                        int DateApplyDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));

                        // "M" sets both dates to today and leaves the period in "MONTHWISE" mode,
                        // the last value assigned. Any other value uses a date range that ends
                        // today.
                        if (DateApplyType == "M")
                        {
                            //-------- Fill Amounts ------
                            amPeriod.FromDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            //-------- Fill Month-Year ------
                            string Month = System.DateTime.Now.Month.ToString();
                            string Year = System.DateTime.Now.Year.ToString();
                            int day = System.DateTime.Now.Day;

                            string FromDate;
                            // Example with PeriodDays 7: on day 20 of the month the range starts
                            // on day 13; on day 5 it starts on day 01. The start date never goes
                            // back into the previous month.
                            if (day > DateApplyDays)
                            {
                                FromDate = (day - DateApplyDays) + "/" + Month + "/" + Year;
                            }
                            else
                            {
                                FromDate = "01/" + Month + "/" + Year;
                            }

                            // The day/month/year string is parsed with Convert.ToDateTime, so it
                            // is read by the current culture's date rules.
                            amPeriod.FromDate = System.Convert.ToDateTime(FromDate);
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        //-------- Fill Combo Box-------
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();
                        //-- set sms
                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();
                        //--

                        //-------- Fill Sales Account ---------
                        fill_comboSales();
                        //--------

                        //-------- Fill Combo Box-------
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        //-------- Fill Customer Gv -------
                        Fill_InviceGridView();
                        // Set only after the first fill, so FilterFlag is "F" while the combos
                        // above are being filled during setup.
                        FilterFlag = "T";

                        //-------- Print Preview --------//
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // This path skips all combo setup and keeps the user's current filters,
                        // refilling the grid from them.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }

                // Runs on every activation path, including the single-row refresh, so the "all"
                // radio option is always checked again when the form regains focus.
                rdall.Checked = true;
                amPeriod.Focus();

                // The context menu strip is shared through Program.oGlobal, so it is cleared and
                // rebuilt with this form's handlers on each activation. Otherwise another form's
                // items or duplicates of these would remain.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, this.BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, this.btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, this.btnRCVD_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, this.btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, this.btnUpdateLRNo_Click);
                
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, this.btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                //----------
                Program.oGlobal.objLog.WriteLog((this.Name) + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "() ~   End.");
            }
            //-------- Exception -------------
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region CUSTOM_METHODS....

        /// <summary>
        /// Shows or hides data rows by comparing the back colour of cell 11 with a colour picked
        /// from the radio buttons, then recomputes the totals row for the rows left visible.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                // Count - 1 excludes the last row, the totals row, which is never hidden here.
                int RowCount = dataGridView1.Rows.Count - 1;
                int i;

                for (i = 0; i < RowCount; i++)
                {
                    // LightPink means neither of the two radio buttons is checked; in that case
                    // every data row is shown.
                    Color color = Color.LightPink;

                    if (rdwogeneomm.Checked)
                    {
                        color = Color.LightGreen;
                    }
                    else if (rdgeneomm.Checked)
                    {
                        color = Color.Green;
                    }

                    if (color != Color.LightPink)
                    {
                        // A row stays visible only when its cell 11 colour equals the chosen
                        // colour exactly: LightGreen for one radio option, Green for the other.
                        if (dataGridView1.Rows[i].Cells[11].Style.BackColor != color)
                        {
                            dataGridView1.Rows[i].Visible = false;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Visible = true;
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }

                }
                // Totals are recomputed after the visibility changes, because Calculate_BillTotal
                // sums only visible rows.
                Calculate_BillTotal();
            }
            //-------- Exception -------------
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //--

        public void Fill_InviceGridView()
        {
            // Copies every filter control into ObjInvoiceFilter and passes it to FillGV. The only
            // early exit is the amount check, when From is greater than To; then the grid keeps
            // its current rows.
            try
            {
                //-------- Filter User ------- 
                if (CmbUser.Text != "User")
                {
                    // Assumes CmbUser has a selected AmisysItem whenever its text is not "User"; a
                    // null selection throws, and the catch shows the error.
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                //-------- Date Range -------
                System.DateTime SDate = amPeriod.FromDate;
                // strSDate and strEDate are kept in yyyy-MM-dd form in public fields. strEDate is
                // taken from the period before any payment-days shift, so it can differ from
                // ObjInvoiceFilter.ToDate.
                strSDate = SDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = SDate;


                //-------- Todate ---------
                System.DateTime EDate = amPeriod.ToDate;
                strEDate = EDate.ToString("yyyy-MM-dd");


                //Payment Days Logic
                if ((txtPaymentDays.Text != "") && (txtPaymentDays.Text.ToString() != "0"))
                {
                    // With payment days entered, the end date comes from the due-date picker and
                    // not from the period. Example: a due date on the 30th with 10 payment days
                    // gives a ToDate of the 20th.
                    int PayDays = Int32.Parse(txtPaymentDays.Text.ToString());
                    EDate = dtpDueDate.Value;
                    EDate = EDate.AddDays(-PayDays);
                }

                ObjInvoiceFilter.ToDate = EDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                //-------- City ------
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                //--------- InvNo -----------
                string Collection = "0";
                string startColumn = "0";
                string endColumn = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string str = txtInvoiceNo.Text.ToString();
                    if (str.Contains("-"))
                    {

                        
                        int len = str.Length;
                        // The text is split at the first "-". An empty side keeps "0": "-50" gives
                        // a range of 0 to 0, and "50-" gives 50 to 0, which the swap below turns
                        // into 0 to 50.
                        int rPos = str.IndexOf("-");

                        if (rPos > 0) startColumn = str.Substring(0, rPos);
                        if (len != (rPos + 1)) endColumn = str.Substring(rPos + 1);
                        string chn = "";
                        // Reversed ranges are swapped, so "120-100" is looked up as 100 to 120.
                        // int.Parse on the end number throws for values beyond int range, and any
                        // non-numeric text throws in either parse.
                        if (long.Parse(startColumn) > int.Parse(endColumn))
                          {
                           chn = startColumn;
                           startColumn = endColumn;
                           endColumn = chn;
                          }
                       
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Each typed number is turned into the stored invoice-number string
                        // through the data layer before it is placed on the filter.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(startColumn));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(endColumn));
                    }
                    else
                    {
                        // A single number is used as both ends of the range.
                        startColumn = txtInvoiceNo.Text;
                        endColumn = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(startColumn));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(endColumn));
                    }
                }
                else
                {
                    // With no invoice number typed, InvoiceNo becomes empty.
                    Collection = "";
                    ObjInvoiceFilter.InvoiceNo = Collection;
                }

                //-------- Select Customer, Hasta, Suspected ----
                string slsFilter = "";
                slsFilter = cmbFilter.Text.ToString();

                // Passes the combo text ("Customer" or "Haste") through unchanged as the
                // account-type filter.
                ObjInvoiceFilter.FilterAccType = slsFilter;
                //-------- Select Customer --------//

                Int64 DFilter = 0;
                // SelId from the customer list control is passed on as it is. The agent id just
                // below is read the same way.
                DFilter = alstFilter.SelId;
                ObjInvoiceFilter.CustId = DFilter;



                //-------- Select Agent --------

                ObjInvoiceFilter.AgentId = alstagent.SelId;

                //-------- LR No -------
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                //-------- Paid Type -------
                if (cmbPaidType.Text == "----All---")
                {
                    // The combo text is compared with this literal; otherwise the displayed text
                    // is passed on as the bill type.
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                //--------- AmountFrom --------
                if ((txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0))
                {
                    // A lone "." in either box sets the bound to -1, the same value that an empty
                    // box gets.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        if (System.Convert.ToDouble(txtAmountFrom.Text.ToString()) > System.Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            // Returning here skips FillGV and everything after it, so the grid is
                            // not refilled until the range is valid.
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                //----------- AmountTo ------------
                if ((txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0))
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (System.Convert.ToDouble(txtAmountTo.Text.ToString()) < System.Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            // Both bounds are filled only when both boxes hold text; with one box
                            // filled, only that bound is set and the other stays -1.
                            ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }


                //-------- Transportor ------
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                //-------- Cash Credit ---------
                if ((cmbCashCredit.Text == "Cash"))
                {
                    // The combo's "Cash/Credit" entry, or any other text, maps to an empty
                    // CashCredit.
                    ObjInvoiceFilter.CashCredit = "Cash";

                }
                else if ((cmbCashCredit.Text == "Credit"))
                {
                    ObjInvoiceFilter.CashCredit = "Credit";

                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }


                //--Reset select all cheeck box--
                chkSelectAll.Checked = false;

                if ((cmbyesno.Text == "Received Challan"))
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if ((cmbyesno.Text == "Not Received"))
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
                {
                    ObjInvoiceFilter.ChallanRcvd = "";
                }

                //--------- LastYear Flag ---------
                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // MonthName and MonthId from the period control are always passed, whichever
                // period mode is active.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                //---------
                FillGV(ObjInvoiceFilter);


                //----------
            }
            //-------- Exception -------------
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        //--------------

        public void AddColumns()
        {
            // Rebuilds the grid layout from scratch: clears rows and columns, adds the Ochk
            // checkbox column first so it becomes column 0, applies the stored "SalesInvoiceList"
            // layout, then appends two more columns.
            try
            {
               
                //-------
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                // Ochk must go in before SetGridViewList. The fixed indices used elsewhere (11, 17
                // to 28, 36, 38) count it as column 0.
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("SalesInvoiceList", ref dataGridView1);
                // These indices assume the stored layout yields at least 39 columns; fewer ends in
                // the catch before GrAmt and VchNo are added.
                dataGridView1.Columns[36].Visible = true;
                dataGridView1.Columns[38].Visible = false;
                // GrAmt and VchNo are appended after the stored layout, so their indices depend on
                // how many columns that layout has.
                dataGridView1.Columns.Add("GrAmt", "GrAmt");
                dataGridView1.Columns.Add("VchNo", "VchNo");
                dataGridView1.AllowUserToDeleteRows = false;
            }
            //-------- Exception -------------
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void With_Address_CheckBox()
        {
            try
            {
                // Reads WithAddress into a local that reuses the name PrintPreview. As with the
                // print-preview setting, only "T" or "F" changes the checkbox.
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (PrintPreview.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (PrintPreview.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            //-------- Exception -------------
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //-----------

        public void Fill_InvoiceType()
        {
            // Either hides the invoice-type controls or fills them from the INI file, depending on
            // InvTypeOption. A malformed entry ends in the catch, which leaves the combo only
            // partly filled.
            try
            {
                string str;
                // Only ten slots exist, so an InvoiceTypeCount above 10 throws once i reaches 10.
                string[] str3 = new string[10];
                string a, strValue;

                //-------- Invoice Option ---------
                string InvOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // "T" hides the controls and leaves the combo's items as they were. Any other
                // value, including a missing key, shows and refills them.
                if (InvOption.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;


                    //------- 
                    a = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();


                    //-----
                    for (int i = 0; i < (int.Parse(a.ToString())); i++)
                    {
                        //------- 
                        str = "InvoiceType" + i.ToString();
                        str3[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", str, "");

                        //-- str2 ------
                        strValue = str3[i].Substring(0, (str3[i].IndexOf(',')));
                        str3[i] = str3[i].Substring((str3[i].IndexOf(',') + 1), (str3[i].Length - strValue.Length - 1));

                        cmbInvoiceType.Items.Add(new AmisysItem(strValue, 0, str3[i],0));
                    }

                    //-------- Set --------
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            //-------- Exception -------------
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region FIELDS....

        public long InvoiceId;
        /// <summary>
        /// Set to a row's id to ask the next activation to refresh only that row; Activated resets
        /// it to 0 after use.
        /// </summary>
        public long GvId;
        public int UpdateId;
        /// <summary>
        /// The grid row index used with GvId on activation; a negative value makes Activated take
        /// the full refill path instead.
        /// </summary>
        public int intRow;
        public string Originaldup;

        public string[] itemType = new string[] { "Fabric", "Grey", "Yarn", "Trim" };

        public string[] ReportNameInvoice = new string[] { "ReportName", "pdf_subpath", "Extns" };

        private string LogMessage;

        public string strSDate = "";
        public string strEDate = "";

        #endregion
    }
}

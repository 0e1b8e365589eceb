using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM_6;
using ABM6_Invoice;
using ObbeNix;
using Weldano;
using ABM6_Account;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceBELSAREX : Form
    {
          #region Variables
        /// <summary>
        /// Read by the Activated handler. "T" makes activation rebuild the columns, combos and
        /// period before filling the grid. Any other value refills only the grid and then sets the
        /// flag back to "T", so the lighter path lasts for one activation.
        /// </summary>
        public string UpdateAFlag = "T";

        /// <summary>
        /// One filter object is reused by every fill, and Fill_InviceGridView overwrites its fields
        /// before passing it to FillGV. The fields set in only one branch, such as strStartNum and
        /// strEndNum, keep whatever an earlier fill stored when that branch is not taken.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" at the start of each activation that does not refresh a single row, and to
        /// "T" once the full setup has filled the grid. Only these two values are assigned here.
        /// </summary>
        public String FilterFlag = "F";
        /// <summary>
        /// Becomes column 0 of the grid in AddColumns. Calculate_BillTotal and btnEdit_Click write
        /// 0 into its cells to clear the row marks.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        #endregion Variables

        #region FormEvents
        public frmListInvoiceBELSAREX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the theme and user rights are applied here. Grid columns, combos, the period and
        /// the first fill are handled in the Activated handler, which repeats them whenever
        /// UpdateAFlag is "T".
        /// </summary>
        private void frmListInvoiceBELSAREX_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~ method() : message Source : source".
                // It is shown to the user and written to the exception log. Most methods in this
                // form report errors this way.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Renumbers and unchecks the visible data rows, then writes the money column sums into the
        /// last row, which serves as the totals row. For example, three data rows plus the totals
        /// row with column 26 holding 100, 250 (hidden) and 50 give serials 1 and 2 on the shown
        /// rows and a total of 150. A value that double.Parse rejects throws, and the empty catch
        /// then leaves the totals row with its earlier values.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                // Rows.Count includes the totals row, so the loop bound NewRowInd - 1 stops before
                // it. With an empty grid, the totals-row index below is -1 and throws, and the
                // catch ends the method with nothing changed.
                int NewRowInd = dataGridView1.Rows.Count;

                double dblTotalBillAmt = 0.00;
                double dblBackItemAmt = 0.00;
                double dblDiscountAmount = 0.00;

                double dblRetAmt = 0.00;
                double dblScammt = 0.00;
                double dblPFammt = 0.00;
                double dblTCSammt = 0.00;

                double dblChequeamt = 0.00;
                int sino = 0;
                for (int i = 0; i < NewRowInd - 1; i++)
                {
                    // Rows hidden by FillGV_ByRadioButton get no serial number and add nothing to
                    // any total, so the sums always match what the user sees.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Column 0 is the checkbox column, and writing 0 unchecks the row. Column
                        // 1 holds the running serial, which counts visible rows only.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = sino + 1;


                        // Each money column is summed only when its cell is not null. An empty
                        // cell therefore counts as zero, but a non-numeric string throws.
                        if (dataGridView1[16, i].Value != null)
                        {
                            dblBackItemAmt = dblBackItemAmt + double.Parse(dataGridView1[16, i].Value.ToString());
                        }

                        if (dataGridView1[17, i].Value != null)
                        {
                            dblDiscountAmount = dblDiscountAmount + double.Parse(dataGridView1[17, i].Value.ToString());
                        }

                        if (dataGridView1[19, i].Value != null)
                        {
                            dblRetAmt = dblRetAmt + double.Parse(dataGridView1[19, i].Value.ToString());
                        }

                        if (dataGridView1[20, i].Value != null)
                        {
                            dblScammt = dblScammt + double.Parse(dataGridView1[20, i].Value.ToString());
                        }

                        if (dataGridView1[21, i].Value != null)
                        {
                            dblPFammt = dblPFammt + double.Parse(dataGridView1[21, i].Value.ToString());
                        }

                        if (dataGridView1[22, i].Value != null)
                        {
                            dblTCSammt = dblTCSammt + double.Parse(dataGridView1[22, i].Value.ToString());
                        }

                        if (dataGridView1[26, i].Value != null)
                        {
                            dblTotalBillAmt = dblTotalBillAmt + double.Parse(dataGridView1[26, i].Value.ToString());
                        }

                        if (dataGridView1[28, i].Value != null)
                        {
                            dblChequeamt = dblChequeamt + double.Parse(dataGridView1[28, i].Value.ToString());
                        }


                        sino = sino + 1;

                    }

                }
                // The sums are stored as strings in the same column indexes in the last row. Those
                // indexes count the checkbox column that AddColumns inserts first.
                dataGridView1[16, dataGridView1.Rows.Count - 1].Value = dblBackItemAmt.ToString();
                dataGridView1[17, dataGridView1.Rows.Count - 1].Value = dblDiscountAmount.ToString();
                dataGridView1[19, dataGridView1.Rows.Count - 1].Value = dblRetAmt.ToString();
                dataGridView1[20, dataGridView1.Rows.Count - 1].Value = dblScammt.ToString();
                dataGridView1[21, dataGridView1.Rows.Count - 1].Value = dblPFammt.ToString();
                dataGridView1[22, dataGridView1.Rows.Count - 1].Value = dblTCSammt.ToString();
                dataGridView1[26, dataGridView1.Rows.Count - 1].Value = dblTotalBillAmt.ToString();
                dataGridView1[28, dataGridView1.Rows.Count - 1].Value = dblChequeamt.ToString();

                dataGridView1.Focus();
                // The totals row takes its colors from Program so it stands out from the data
                // rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {

            }

        }


        /// <summary>
        /// Rebuilds the print layout list from scratch on each call and selects the first entry,
        /// "Invoice".
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {

                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Mtrs Invoice");
                cmbPrintList.Items.Add("Talmera Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Mtrs Challan");
                cmbPrintList.Items.Add("Transport Slip");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("Transport Slip");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads PrintPreview from the SalesInvoiceList section of the company INI file.
                // "T" checks the box, "F" unchecks it, and any other value, including the empty
                // default, leaves the box as it was.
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
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the sales account combo with a "---All---" entry whose value is 0, followed by
        /// every account in the sales group except the goods return account. Fill_InviceGridView
        /// turns "---All---" into SalesId 0 and any other entry into that item's Value.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {

                cmbsales.Items.Clear();
                string Acc = Program.oGlobal.SalesAcc.ToString();
                // SalesAcc is converted through its string form. A value that is not numeric
                // throws, and the catch reports the error before any account is added.
                long AccountValue = System.Convert.ToInt64(Acc.ToString());
                int S = 0;
                List<ABM6_Account.Account> LAcc = new List<ABM6_Account.Account>();
                LAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(),"","","");
                cmbsales.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (LAcc.Count > 0)
                {
                    int k = 0;
                    for (int i = 0; i < LAcc.Count; i++)
                    {
                        // The goods return account is skipped, so it can never be chosen as a
                        // sales filter.
                        if (LAcc[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            if (AccountValue == LAcc[i].Id__AM_AccId)
                            {
                                S = k;
                            }
                            cmbsales.Items.Add(new Weldano.AmisysItem(LAcc[i].Name__AM_AccName.ToString(), LAcc[i].Id__AM_AccId));
                            k++;
                        }
                    }
                    // Always selects "---All---" when the group has accounts. With no accounts,
                    // only "---All---" is added and the text is left as it was.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Has three paths. When GvId is nonzero and intRow is not negative, only that row is
        /// refreshed and GvId is reset to 0, so the next activation takes one of the other paths.
        /// When UpdateAFlag is "T", the whole form is rebuilt and filled. Otherwise only the grid
        /// is refilled. The context menu is rebuilt on every path.
        /// </summary>
        private void frmListInvoiceBELSAREX_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (GvId != 0 && intRow >= 0)
                {
                    // btnEdit_Click sets GvId before it opens the edit form. A later activation,
                    // such as focus returning from that form, therefore refreshes only the edited
                    // row instead of reloading the whole list.
                    Update_Fill_GridView(GvId, intRow);
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // AddColumns clears all rows and columns and rebuilds the layout, so it
                        // has to run before the first fill at the end of this block.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        // The chosen text is passed unchanged as FilterAccType in
                        // Fill_InviceGridView.
                        cmbFilter.Items.Add("Haste");
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        // Pressing Esc clicks btnCancel, which closes the form.
                        CancelButton = btnCancel;
                        string Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "M");
                        // Defaults to month-wise with 7 days. A PeriodDays entry that is not a
                        // number makes int.Parse throw, and the catch then skips the rest of this
                        // setup, including the first fill.
                        int PeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));
                        // Any Period value other than "M" uses the date-wise range computed in the
                        // else branch.
                        if (Period == "M")
                        {
                            amPeriod.FromDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";

                        }
                        else if (Period != "M")
                        {
                            amPeriod.Period = "DATEWISE";
                            string Month = System.DateTime.Now.Month.ToString();
                            string year = System.DateTime.Now.Year.ToString();
                            int DayofMonth = System.DateTime.Now.Day;
                            string date="";
                            // The range starts PeriodDays before today but never crosses into the
                            // previous month. For example, on day 20 with 7 days the range starts
                            // on day 13. On day 7 or earlier with 7 days, it starts on the 1st.
                            if (DayofMonth > PeriodDays)
                            {
                                // The string is built as day/month/year and parsed in that order.
                                date = (DayofMonth - PeriodDays) + "/" + Month + "/" + year;
                            }
                            else
                            {
                                date = "01/" + Month + "/" + year;
                            }
                            // The pattern "d/M/yyyy" accepts the unpadded day and month built
                            // above, and the invariant culture keeps parsing independent of the
                            // machine's regional settings.
                            amPeriod.FromDate = DateTime.ParseExact(date, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        cmbCashCredit.Items.Clear();
                        // The first entry, "Cash/Credit", is sent as an empty CashCredit value,
                        // which leaves the filter unset.
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        cmbyesno.Items.Clear();
                        // "--ALL--" becomes an empty ChallanRcvd value. The other two entries
                        // become "Y" and "N".
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();

                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                        fill_comboSales();
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                        // Every combo and text box that Fill_InviceGridView reads has been filled
                        // above, so the first fill sees the default filter values.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Restores the flag, so only this one activation skipped the full setup.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // Selecting "all" means every row starts visible, whatever color filter was chosen
                // before.
                rdall.Checked = true;
                // The strip is held globally, so it is cleared and refilled on each activation.
                // This makes its items call this form's handlers before it is attached to the
                // grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides data rows by the back color of cell 11 and then recomputes the totals
        /// over the rows left visible. The totals row, which is last, is never hidden.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                int rows = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < rows; i++)
                {
                    // LightPink is the "no filter" value, kept when neither radio button is
                    // checked, so every row is shown. rdwogeneomm keeps rows whose cell 11 is
                    // LightGreen, and rdgeneomm keeps rows whose cell 11 is Green.
                    Color BakColor = Color.LightPink;
                    if (rdwogeneomm.Checked)
                    {
                        BakColor = Color.LightGreen;
                    }
                    else if (rdgeneomm.Checked)
                    {
                        BakColor = Color.Green;
                    }

                    if (BakColor != Color.LightPink)
                    {
                        // Color equality also compares the named-color state, so a cell color
                        // built from the same ARGB values as a named color does not count as a
                        // match.
                        if (dataGridView1.Rows[i].Cells[11].Style.BackColor != BakColor)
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
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies each filter control into ObjInvoiceFilter and then calls FillGV with it. Any
        /// parse failure stops the copy partway, shows the error, and leaves the grid as it was.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The placeholder text "User" means no user filter, so UserId is 0. Otherwise the
                // selected item must be an AmisysItem, whose Value becomes the user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                string st;
                string filteracctype = "";
                long custid = 0;
                DateTime fromdate = amPeriod.FromDate;
                // strSDate and strEDate keep the period as yyyy-MM-dd text. They always reflect
                // the period control, even when the payment days below change ToDate.
                strSDate = fromdate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = fromdate;

                DateTime todate = amPeriod.ToDate;
                strEDate = todate.ToString("yyyy-MM-dd");
                int DueDates;
                // With payment days set, ToDate becomes the due date minus that many days. For
                // example, a due date on the 30th with 10 days gives a ToDate on the 20th. An
                // empty box or "0" keeps the period's end date.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    DueDates = int.Parse(txtPaymentDays.Text.ToString());
                    todate = dtpDueDate.Value;
                    todate = todate.AddDays(-DueDates);
                }
                ObjInvoiceFilter.ToDate = todate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string sno="0";
                string eno="0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvoiceNo = txtInvoiceNo.Text.ToString();
                    // "a-b" is read as a range, and the two ends are swapped when they are given
                    // in reverse, so "12-5" becomes 5 to 12. A missing end stays "0": "-7" gives 0
                    // to 7, and "7-" also ends as 0 to 7 after the swap. Each end is turned into a
                    // stored invoice number through GetInvoiceNumber.
                    if (InvoiceNo.Contains("-"))
                    {
                        int Len = InvoiceNo.Length;
                        int dashnumber = InvoiceNo.IndexOf('-');

                        if (dashnumber > 0)
                            sno = InvoiceNo.Substring(0, dashnumber);
                        if (Len != dashnumber + 1)
                            eno = InvoiceNo.Substring(dashnumber + 1);
                        string temp = "";
                        if (long.Parse(sno) > int.Parse(eno))
                        {
                            temp = sno;
                            sno = eno;
                            eno = temp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(sno));
                        ObjInvoiceFilter.strEndNum=Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(eno));
                    }
                    else
                    {
                        // A single number is both the start and the end of the range. Text that is
                        // not numeric makes long.Parse throw, which ends the fill with an error
                        // message.
                        sno = txtInvoiceNo.Text;
                        eno = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(sno));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(eno));
                    }
                }
                else
                {
                    // With no invoice number, only InvoiceNo is cleared. strStartNum and strEndNum
                    // are not touched.
                    st = "";
                    ObjInvoiceFilter.InvoiceNo = st;
                }

                filteracctype = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = filteracctype;

                // SelId of each list control gives the chosen customer and agent ids.
                custid = alstFilter.SelId;

                ObjInvoiceFilter.CustId = custid;
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }
                // An amount bound of -1 means no limit. A lone "." in either box clears that
                // bound. If From is greater than To, a message is shown and the fill is skipped.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;

                    }
                    else
                    {
                        // For example, From 500 with To 100 shows the message and returns before
                        // FillGV, so the grid keeps its current rows.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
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
                }
                else
                {
                    // When only one box has text, that bound alone is set. From "250" with an
                    // empty To gives AmountFrom 250 and AmountTo -1.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }

                }

                // The To bound follows the same rules as the From bound above.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            // Reached only after the From check above has passed, so To is at
                            // least From here.
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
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

                // "---All---" means no sales account filter, so SalesId is 0.
                if (cmbsales.Text != "---All---")
                {
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());

                }
                else
                {
                    ObjInvoiceFilter.SalesId = 0;
                }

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
                // The select-all box is cleared because the grid is about to be refilled.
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

                // LastYearFlag is "T" only when the last-year box is checked.
                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // The period control's month name and month id are passed along with the explicit
                // From and To dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the grid layout in a fixed order. The checkbox column is added first as column
        /// 0. SetGridViewList then adds the columns configured under "SalesInvoiceList", and GrAmt
        /// and VchNo are appended last. Every column index used in this form counts the checkbox
        /// column.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear(); 
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("SalesInvoiceList", ref dataGridView1);
                // If the configured layout yields fewer than 39 columns, these indexes throw and
                // the catch reports the error before GrAmt and VchNo are added.
                dataGridView1.Columns[36].Visible = false;
                dataGridView1.Columns[38].Visible = false;
                dataGridView1.Columns.Add("GrAmt", "GrAmt");
                dataGridView1.Columns.Add("VchNo", "VchNo");
                dataGridView1.AllowUserToDeleteRows = false ;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void With_Address_CheckBox()
        {
            try
            {
                // "T" selects the with-address option and "F" selects the without-address option.
                // Any other value, including the empty default, leaves both as they were.
                string Address = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (Address.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (Address.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Either hides the invoice type combo or fills it from the INI file, depending on
        /// InvTypeOption.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string InvoiceType;
                string[] Invoice = new string[10];
                string CntInvoice, Invoice0, tempvalue0;
                // "T" hides the label and the combo. Any other value, including the empty default,
                // shows them and loads the list.
                string OptionInvoice = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (OptionInvoice.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    cmbInvoiceType.Items.Clear();
                    // Entries are named "InvoiceType0" up to one less than InvoiceTypeCount. An
                    // empty or non-numeric count makes int.Parse throw. The array holds 10
                    // entries, so a count above 10 throws at the eleventh entry.
                    CntInvoice = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    for (int i = 0; i < int.Parse(CntInvoice.ToString()); i++)
                    {
                        InvoiceType = "InvoiceType" + i.ToString();
                        Invoice[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", InvoiceType, "");
                        // Each entry is split at its first comma into display text and a second
                        // value. For example, "Retail,R1" gives "Retail" and "R1". An entry with
                        // no comma makes IndexOf return -1, and Substring then throws.
                        Invoice0 = Invoice[i].Substring(0, Invoice[i].IndexOf(','));
                        // The length Length - Invoice0.Length - 1 is exactly the text after the
                        // first comma.
                        Invoice[i] = Invoice[i].Substring((Invoice[i].IndexOf(',') + 1), Invoice[i].Length - Invoice0.Length - 1);
                        tempvalue0 = Invoice[i];
                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(Invoice0, 0, Invoice[i], 0));
                    }
                    // A count of 0 leaves the combo empty, so Items[0] throws and the catch
                    // reports it.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }





        public void SetGv()
        {
            try
            {
                // Sets white rows with pink alternating rows and blue full-row selection.
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;

                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Finds one invoice to edit, refuses marked rows, asks for confirmation when money has
        /// been received against it, and then opens the invoice edit form. GvId and intRow stay
        /// set, so the Activated handler can refresh just that row afterwards.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int cnt = 0;
                int a;
                // When CurrentRowFlag is "T", the invoice comes from the checked rows and exactly
                // one must be checked. Otherwise it comes from the current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cnt, ref GvId);
                    // Zero or several checked rows give a warning. All checkboxes, including the
                    // totals row's, are then cleared and focus returns to the current row.
                    if (cnt > 1 || cnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (a = 0; a < dataGridView1.Rows.Count; a++)
                        {
                            dataGridView1[0, a].Value = 0;
                        }
                        dataGridView1.Focus();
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
                    // The last row holds the totals, so selecting it does nothing. Column 2 of a
                    // data row holds the invoice id.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }

                }

                // The colors are compared through ToString, which for a named color reads "Color
                // [LightYellow]". Only a cell set to the named LightYellow matches.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // Rows whose cell 11 is Green are the same rows that the rdgeneomm filter in
                // FillGV_ByRadioButton shows, and they cannot be edited.
                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A true result triggers the "Amount Received" question. Answering No stops the
                // edit.
                bool Voucher = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Voucher)
                {
                    DialogResult result1 = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result1 == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }

                // The edit form opens in "Edit" mode, and both ItemId and GvId receive the invoice
                // id.
                frmNewInvoiceBELSAREX1 objInvoice = new frmNewInvoiceBELSAREX1();
                objInvoice.SaveFlag = "Edit";
                objInvoice.Flag = "N";
                objInvoice.ItemId = System.Convert.ToInt64(GvId.ToString());
                objInvoice.GvId = System.Convert.ToInt64(GvId.ToString());
                string strInvNo = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);
                // The edit form shares this form's MDI parent, so it opens inside the same main
                // window.
                objInvoice.MdiParent = this.MdiParent;

                // Show runs the edit form's Load first, and its controls are filled with the
                // invoice data afterwards.
                objInvoice.Show();
                objInvoice.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion FormEvents

        #region Control Events

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                this.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        #endregion Control Events
    }
}

/*
 * Lists sales invoices in a Windows Forms grid. It builds the grid layout and fills the filter
 * drop-downs from fixed lists, company INI settings and the sales account group. It then copies
 * the filter controls into one reusable InvoiceFilter and passes it to FillGV to load the rows.
 * The last grid row is a totals row: Calculate_BillTotal rewrites it from the visible rows above
 * it, and the colour filter and the edit action leave it out. Most setup happens on activation,
 * which rebuilds columns and combos before the first fill, except after an edit started from
 * btnEdit_Click, when only the edited row is refreshed. Activation also rebinds the shared context
 * menu to this form's handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using ABM6_Account;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceVATMtrsList : Form
    {
        /// <summary>
        /// "T" makes the next activation run full setup (columns, combos, dates, first fill); any
        /// other value makes that activation only reset it to "T" and refill the grid with the
        /// current filter choices.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object reused by every Fill_InviceGridView call; its properties are
        /// overwritten from the controls and this same instance is handed to FillGV.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Held at "F" while Activated populates the controls, and set to "T" only after the first
        /// grid fill of a full setup.
        /// </summary>
        public String FilterFlag = "F";
        /// <summary>
        /// Kept as a field so AddColumns can add the same checkbox column back as column 0 after
        /// each Columns.Clear; Calculate_BillTotal and btnEdit_Click clear the ticks by writing 0
        /// into column 0.
        /// </summary>
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        private System.ComponentModel.IContainer components = null;


        public frmInvoiceVATMtrsList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and user rights when the form first loads; Activated applies them
        /// again during full setup.
        /// </summary>
        private void frmInvoiceVATMtrsList_Load(object sender, EventArgs e)
        {
            try
            {
                // Start is written with WriteFormLog and End with WriteLog, the same pairing
                // Activated uses.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Every method here reports failures the same way: the message names the form and
                // the running method, is shown to the user, is written to the exception log, and
                // the method then returns without rethrowing.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the totals row, which must be the last grid row. It sums columns 17, 19, 20,
        /// 21, 22, 26 and 28 over the visible rows above it, writes the sums into the same cells of
        /// the last row and restyles that row. Hidden rows, such as those hidden by
        /// FillGV_ByRadioButton, add nothing. For example, visible rows holding 100 and 250.5 in
        /// column 17 plus a hidden row holding 40 give a column 17 total of 350.5.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                double iTotal = 0, iNetAMt = 0;
                double vcgstAmt = 0, vsgstAmt = 0, viGstAmt = 0;
                double vRoundOf = 0, vgrandTotal=0;
            
                int vRecCount = 0;

  

                
                // Stops before the last row, so the totals row never adds into itself.
                for (int I = 0; I < iRowCount - 1; I++)
                {
                    if (dataGridView1.Rows[I].Visible)
                    {
                        // Clears the row's tick and renumbers column 1 from 1 over visible rows
                        // only, so serial numbers stay contiguous after filtering: with rows 1 and
                        // 3 visible and row 2 hidden, they get 1 and 2.
                        this.dataGridView1[0, I].Value = 0;
                        this.dataGridView1[1, I].Value = vRecCount + 1;
                        // Empty cells are skipped. Any non-empty cell must parse as a double in
                        // the current culture, the same culture that ToString uses when the totals
                        // are written back.
                        if (this.dataGridView1[17, I].Value != null)
                        {
                            iTotal += double.Parse(this.dataGridView1[17, I].Value.ToString());
                        }
                        if (this.dataGridView1[19, I].Value != null)
                        {
                            vcgstAmt += double.Parse(this.dataGridView1[19, I].Value.ToString());
                        }
                        if (this.dataGridView1[20, I].Value != null)
                        {
                            viGstAmt += double.Parse(this.dataGridView1[20, I].Value.ToString());
                        }
                        if (this.dataGridView1[21, I].Value != null)
                        {
                            vsgstAmt += double.Parse(this.dataGridView1[21, I].Value.ToString());
                        }
                        if (this.dataGridView1[22, I].Value != null)
                        {
                            vRoundOf += double.Parse(this.dataGridView1[22, I].Value.ToString());
                        }
                        if (this.dataGridView1[26, I].Value != null)
                        {
                            vgrandTotal += double.Parse(this.dataGridView1[26, I].Value.ToString());
                        }
                        if (this.dataGridView1[28, I].Value != null)
                        {
                            iNetAMt += double.Parse(this.dataGridView1[28, I].Value.ToString());
                        }
                        vRecCount += 1;
                    }
                }

                // iRowCount - 1 is the index of the totals row; the sums are stored as text.
                this.dataGridView1[17, iRowCount - 1].Value = iTotal.ToString(); 
                this.dataGridView1[19, iRowCount - 1].Value = vcgstAmt.ToString();
                this.dataGridView1[20, iRowCount - 1].Value = viGstAmt.ToString();
                this.dataGridView1[21, iRowCount - 1].Value = vsgstAmt.ToString();
                
                this.dataGridView1[22, iRowCount - 1].Value = vRoundOf.ToString();
                this.dataGridView1[26, iRowCount - 1].Value = vgrandTotal.ToString();
                this.dataGridView1[28, iRowCount - 1].Value = iNetAMt.ToString();

 
 
                dataGridView1.Focus();
                // Marks the totals row with the application-wide last-row colours held in Program.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception)
            {
            }
        }

     

        /// <summary>
        /// Fills the print choices in a fixed order; the first item, "Invoice", becomes the default
        /// text.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("Transport Slip");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
            
                

             
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Sets the print preview box from the PrintPreview key of the SalesInvoiceList INI
        /// section. "T" checks it, "F" unchecks it, and any other value, including the empty
        /// default, leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                String PrintPreview;
                PrintPreview=INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if(PrintPreview=="F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       /// <summary>
       /// Lists the accounts of the sales group, led by a "---All---" entry with value 0, which
       /// Fill_InviceGridView turns into no sales filter.
       /// </summary>
       public void fill_comboSales()
        {
            try
            {
             
                cmbsales.Items.Clear();
                // The configured sales account is converted through its string form to Int64 so it
                // can be compared with the account ids below.
                string vSalesAcc=Program.oGlobal.SalesAcc.ToString();
                long accNo=Convert.ToInt64(vSalesAcc.ToString());
                int indexPos = 0;
                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(),"","","");
                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                if (lstAccount.Count > 0)
                {
                    int p = 0;
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        // The goods return account is left out of the list even though it belongs
                        // to the sales group.
                        if (lstAccount[i].Id__AM_AccId == Program.oGlobal.GoodsReturnAcc) continue;

                        if (accNo == lstAccount[i].Id__AM_AccId)
                        {
                            indexPos = p;
                        }
                        cmbsales.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(),lstAccount[i].Id__AM_AccId));
                        p++;
                    }
                    // "---All---" is selected only when the group returned accounts; with none,
                    // the list holds just that entry and its text is left as it was.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every activation and has two paths. When btnEdit_Click has left an invoice id
        /// and a row index, only that row is refreshed and the id is cleared, so later activations
        /// do not repeat the refresh. Otherwise, with UpdateAFlag at "T", the form is set up from
        /// scratch and filled; with any other value, the flag is reset and the grid is refilled
        /// with the current filter choices.
        /// </summary>
        private void frmInvoiceVATMtrsList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (GvId != 0 && intRow >= 0)
                {
                    // GvId and intRow are set by btnEdit_Click before it opens the edit form, so
                    // returning to this form updates just the edited row.
                    Update_Fill_GridView(GvId, intRow);
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Columns are rebuilt before any fill, because the totals, colour filter
                        // and edit code read cells by fixed column positions set in AddColumns.
                        AddColumns();

                        // Account type choices for the account filter; the chosen text is passed
                        // to FilterAccType.
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");

                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        // The combos and option boxes must be filled before Fill_InviceGridView,
                        // which reads CmbUser, cmbFilter, cmbPaidType, cmbCashCredit, cmbyesno and
                        // cmbsales.
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();

                        this.CancelButton = btnCancel;

                        // Period "M" (the default) starts the list in month mode. Any other value
                        // uses a date window of PeriodDays days (default 7) that ends today; a
                        // non-numeric PeriodDays makes int.Parse throw, and the catch reports it.
                        string iPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "M");
                        int iPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));

                        if (iPeriod == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";

                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string strMonth = DateTime.Now.Month.ToString();
                            string strYear = DateTime.Now.Year.ToString();
                            int FromDt = DateTime.Now.Day;
                            string FromDate;

                            // The window is clipped to the current month. On day 20 with 7 days,
                            // FromDate is day 13, but on day 5, or on day 7 with 7 days, it
                            // becomes day 1 rather than reaching into the previous month.
                            if (FromDt > iPeriodDays)
                            {
                                // The date is built as day/month/year text and read in that order
                                // whatever the current culture.
                                FromDate = (FromDt - iPeriodDays)  + "/" + strMonth + "/" + strYear;
                                amPeriod.FromDate = DateTime.ParseExact(FromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            else
                            {

                                FromDate = "01" + "/" + strMonth + "/" + strYear;
                                amPeriod.FromDate = DateTime.ParseExact(FromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            }

                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        }

                        

                        // "Cash/Credit" comes first as the no-filter choice, since
                        // Fill_InviceGridView only filters on the exact texts "Cash" and "Credit".
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        // "--ALL--" maps to an empty ChallanRcvd, and the other two entries map to
                        // "Y" and "N".
                        cmbyesno.Items.Clear();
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

                        // First fill of a full setup; FilterFlag turns "T" only after this call.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }

                // The menu object is shared through Program.oGlobal, so it is cleared and refilled
                // here to bind its items to this form's handlers before it is attached to the
                // grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, new System.EventHandler(BtnUpAComm_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, new System.EventHandler(btnGenerateComm_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Properties.Resources.Rcvd, new System.EventHandler(btnRCVD_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, new System.EventHandler(btnSMSSeviceNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new System.EventHandler(btnUpdateLRNo_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new System.EventHandler(btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                rdall.Checked = true;

              
            

                amPeriod .Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Shows or hides data rows by the back colour of cell 11. rdwogeneomm keeps LightGreen
        /// rows, rdgeneomm keeps Green rows, and otherwise LightPink stands for no colour filter
        /// and all rows are shown. iRowCount is one less than the row count, so the totals row is
        /// never hidden, and the totals are then recomputed over the rows left visible.
        /// </summary>
        public void FillGV_ByRadioButton()
        {

            try
            {
                int iRowCount = dataGridView1.Rows.Count - 1;
                for (int I = 0; I < iRowCount; I++)
                {
                    Color RowColor1 = Color.LightPink;

                    if(rdwogeneomm.Checked)
                    {
                        RowColor1 = Color.LightGreen;
                    }
                    else if(rdgeneomm.Checked)
                    {
                        RowColor1 = Color.Green;
                    }
                    // A row whose cell 11 colour differs from the wanted colour is hidden;
                    // matching rows, or every row when no colour filter applies, are made visible
                    // again, which undoes an earlier filter.
                    if (RowColor1 != Color.LightPink)
                    {
                        if (this.dataGridView1.Rows[I].Cells[11].Style.BackColor != RowColor1)
                        {
                            this.dataGridView1.Rows[I].Visible = false;
                            continue;
                        }
                    }
                        this.dataGridView1.Rows[I].Visible = true;
                }
                Calculate_BillTotal();

            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }




        }

        #region GridFunctions...

        /// <summary>
        /// Copies the filter controls into ObjInvoiceFilter and loads the grid through FillGV. Text
        /// that does not parse (payment days, invoice numbers, amounts) throws, and the catch
        /// reports it, so FillGV is not called.
        /// </summary>
        public void Fill_InviceGridView()
        {

            try
            {
                // "User" as the combo text means no user was picked and is sent as UserId 0; any
                // other text relies on SelectedItem being an AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                #region ...Filter...
                string strInvoiceNo, strAccType = "";
                long lngStartFilterAccNo = 0;

                DateTime d1 = amPeriod.FromDate;
                // strSDate and strEDate hold the period bounds as yyyy-MM-dd text, while the
                // filter gets the DateTime values.
                strSDate = d1.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = d1;
                DateTime d2 = amPeriod.ToDate;
                strEDate = d2.ToString("yyyy-MM-dd");
                // When payment days are given, ToDate is taken from the due date minus those days
                // instead of the period end: due date day 30 with 15 days gives day 15. strEDate
                // still holds the period end.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int ipaymentdays = int.Parse(txtPaymentDays.Text.ToString());
                    d2 = dtpDueDate.Value;
                    d2 = d2.AddDays(-ipaymentdays);

                }
                ObjInvoiceFilter.ToDate = d2;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                String strStFilBillNo = "0", strEndFilBillNo = "0";
                // Text of the form "a-b" becomes a range, and a single number becomes both bounds.
                // A missing side stays "0" and reversed bounds are swapped: "25-10" gives 10 to
                // 25, "-25" gives 0 to 25, and "10-" gives 0 to 10, because start 10 exceeds end
                // 0.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strBillNo = txtInvoiceNo.Text.ToString();
                    if (strBillNo.Contains("-"))
                    {
                        int iLenofstr = strBillNo.Length;
                        int iStartPosofMinusSign = strBillNo.IndexOf("-");

                        if (iStartPosofMinusSign > 0)
                            strStFilBillNo = strBillNo.Substring(0, iStartPosofMinusSign);
                        if (iLenofstr != iStartPosofMinusSign + 1)
                            strEndFilBillNo = strBillNo.Substring((iStartPosofMinusSign + 1));
                        String tempFilBillNo = "";
                        if (long.Parse(strStFilBillNo) > int.Parse(strEndFilBillNo))
                        {
                            tempFilBillNo = strStFilBillNo;
                            strStFilBillNo = strEndFilBillNo;
                            strEndFilBillNo = tempFilBillNo;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Each bound is parsed as a number and passed through
                        // Program.ObjInvoiceDL.GetInvoiceNumber, while the raw box text goes to
                        // InvoiceNo.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStFilBillNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndFilBillNo));
                    }
                    else
                    {
                        strStFilBillNo = txtInvoiceNo.Text;
                        strEndFilBillNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStFilBillNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndFilBillNo));
                    }
                }
                else
                {
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }
                strAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strAccType;
                // The customer or agent filter controls supply selected ids, which are passed on
                // as returned by SelId.
                lngStartFilterAccNo = alstFilter.SelId;
                ObjInvoiceFilter.CustId = lngStartFilterAccNo;

                ObjInvoiceFilter.AgentId = alstagent.SelId;
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo ="";
                }
                if (cmbPaidType.Text == "----All---")
                    ObjInvoiceFilter.BillType = "";
                else
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();

                // With both bounds filled, a lone "." on either side drops that bound with -1; a
                // reversed range shows a warning and the grid is not refilled.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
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
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }

                    }
                }
                else
                {
                    // When only one amount box is filled, that box sets this bound, and an empty
                    // box gives -1, the value used for a missing bound.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }


                }

                // The end bound follows the same rules: -1 for an empty box, or for a lone "."
                // when both boxes are filled.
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
                // "---All---" from fill_comboSales sends SalesId 0; any other text relies on
                // SelectedItem being an AmisysItem whose value converts to Int64.
                if (cmbsales.Text != "---All---")
                {
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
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

                // Only the exact texts "Cash" and "Credit" set a filter; "Cash/Credit" or any
                // other text gives an empty CashCredit.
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
                // Select-all is unchecked before the reload, so the new rows do not start with
                // select-all shown as on.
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
                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // The month name and id from amPeriod are passed in every mode, alongside the from
                // and to dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                #endregion

                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        
        /// <summary>
        /// Rebuilds the grid from empty. The checkbox column goes in first so it is column 0,
        /// SetGridViewList then adds the "SalesInvoiceList" layout, and GrAmt and VchNo are added
        /// last. The column indexes used in this form (0 to 4, 11, 17 to 28) depend on this order,
        /// and the layout must supply at least 39 columns for the visibility lines that follow.
        /// </summary>
        public void AddColumns()
        {
            try
            {



                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.Columns.Add(Ochk);
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("SalesInvoiceList", ref dataGridView1);

                dataGridView1.Columns[36].Visible = true;
                dataGridView1.Columns[38].Visible = false;

                dataGridView1.Columns.Add("GrAmt", "GrAmt");
                dataGridView1.Columns.Add("VchNo", "VchNo");

                dataGridView1.AllowUserToDeleteRows = false;

            }
            catch (Exception ex)
            {
               
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        /// <summary>
        /// Sets the address options from the WithAddress INI key. "T" selects with address, "F"
        /// selects without, and any other value, including the empty default, leaves both options
        /// as they were.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                String WithAddress;
                WithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (WithAddress.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (WithAddress.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Hides the invoice type combo when InvTypeOption is "T". Otherwise it shows the combo and
        /// loads InvoiceTypeCount entries named InvoiceType0, InvoiceType1 and so on. Each entry is
        /// split at its first comma: the part before becomes the item's display text and the rest
        /// its second text value, so "Retail,R1,X" gives "Retail" and "R1,X". The first item is
        /// then selected.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {

                string str1, str2, str3;
                string[] strFill1 = new string[10];
                string Rowcount;
                string Opt;
                Opt = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (Opt.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;

                    Rowcount = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();

                    // The count must parse as an integer no larger than ten, the size of strFill1.
                    // Each entry must contain a comma, and a count of 0 leaves Items[0] missing
                    // below; the catch reports any of these failures.
                    for (int I = 0; I < int.Parse(Rowcount.ToString()); I++)
                    {
                        str1 = "InvoiceType" + I.ToString();
                        //Assigning the Value from Ini file into an String.
                        strFill1[I] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", str1, "");

                        str2 = strFill1[I].Substring(0, strFill1[I].IndexOf(','));
                        // str2.Length equals the comma's index, so this length takes exactly the
                        // text after the comma.
                        strFill1[I] = strFill1[I].Substring(strFill1[I].IndexOf(',') + 1, strFill1[I].Length - str2.Length - 1);
                        str3 = strFill1[I];
                        
                        cmbInvoiceType.Items.Add(new AmisysItem(str2, 0, strFill1[I], 0));

                    }

                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();


                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies a fixed look: a 40-pixel checkbox column, a 150-pixel column 2, columns 1 to 4
        /// shown, white rows alternating with pink, blue selection with white text, and whole-row
        /// selection.
        /// </summary>
        public void SetGv()
        {
            try
            {


                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;//Check Box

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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens one invoice in frmInvoiceVATMtrsNew for editing after a series of checks. The id
        /// stays in GvId, so when this form is activated again Activated refreshes only that row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                #region ... take record id & InvoiceNo ...

                int iSelected = 0;

                // With CurrentRowFlag "T", the choice comes from ticks through
                // Get_Selected_Invoices, and exactly one must be ticked; otherwise all ticks are
                // cleared and nothing opens.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref iSelected, ref GvId);

                    if (iSelected > 1 || iSelected == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int I = 0; I < dataGridView1.Rows.Count; I++)
                        {

                            dataGridView1[0, I].Value = 0;
                        }

                        dataGridView1.Focus();

                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    // Otherwise the current row is used and its id is read from column 2; the last
                    // row is the totals row, so selecting it does nothing.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }


                }

                #endregion

                // Colours are compared as text, so only a cell styled with the named LightYellow
                // colour blocks the edit.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // Green in cell 11 is the colour rdgeneomm keeps in FillGV_ByRadioButton, and such
                // rows cannot be edited.
                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {

                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }

                Boolean ReceiptStatusFlag;
                // When amounts have been received against the invoice, the user must confirm, and
                // No cancels the edit.
                ReceiptStatusFlag = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);

                if (ReceiptStatusFlag == true)
                {
                    DialogResult choice = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (choice == DialogResult.No)
                    {
                        return;
                    }
                }

                // A true result from Validate_InvoiceDelete_NotGST refuses the edit and points the
                // user to the GST invoice list.
                ReceiptStatusFlag = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (ReceiptStatusFlag == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                 
                // The edit form gets the id as both ItemId and GvId, is shown as a child of this
                // form's MDI parent, and only then has its controls filled from that id.
                frmInvoiceVATMtrsNew Frm = new frmInvoiceVATMtrsNew();

                Frm.SaveFlag = "Edit";
                Frm.Flag = "N";
                Frm.ItemId = Convert.ToInt64(GvId.ToString());
                Frm.GvId = Convert.ToInt64(GvId.ToString());

                // The invoice number in column 3 is read only for the log line below.
                String InvNo = dataGridView1[3, intRow].Value.ToString();

                //Added for log.
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);


                Frm.MdiParent = MdiParent;
                Frm.Show();

                Frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
               LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #region ...
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

/*
 * Shows a filterable list of sales invoices in dataGridView1 and lets the user total, edit and
 * print them. Each time the form is activated it does one of three things. If an invoice was just
 * edited, it refreshes that one row. On a full setup it rebuilds the grid columns, fills the
 * filter combos, reads defaults from the company INI file and sets the period. Otherwise it only
 * reloads the grid. Fill_InviceGridView copies every filter control into the shared
 * ObjInvoiceFilter and passes it to FillGV. Calculate_BillTotal and FillGV_ByRadioButton treat the
 * grid's last row as a totals row and work only on the rows above it. Most methods catch
 * exceptions, show the message and write it to the exception log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIAList : Form
    {
        #region "Declaration Part"
        /// <summary>
        /// Read by the Activated handler: "T" runs the full setup of columns, combos and period.
        /// Any other value only sets it back to "T" and reloads the grid with the current filters.
        /// </summary>
        public string UpdateAFlag = "T";

        /// <summary>
        /// One filter object reused by every Fill_InviceGridView call and handed to FillGV. A
        /// property that a call does not assign, such as AmountFrom after the range warning, keeps
        /// the value from the previous load.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        ToolTip DescTip = new ToolTip();

        // FlAg
        public string FilterFlag = "F";

        /// <summary>
        /// Checkbox column that AddColumns inserts first, so it is always column 0.
        /// Calculate_BillTotal and btnEdit_Click clear it by writing 0 into that column.
        /// </summary>
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        #endregion
        #region Frx_FilterForm_Load
        public frmInvoiceSELRELIAList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs once when the form loads: it logs start and end, applies the theme and enables
        /// controls according to the current user's rights. The Activated handler repeats the theme
        /// and rights steps on every full setup.
        /// </summary>
        private void frmInvoiceSELRELIAList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Error text is built as "Err ~ form ~ method() : message Source : source". It is
                // shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Calculate_BillTotal
        /// <summary>
        /// Assumes the last grid row is the totals row. Every other visible row gets its checkbox
        /// cleared and a serial number in column 1 that counts only visible rows. The sums of
        /// columns 17, 19, 20, 21, 22, 26 and 28 are written into the totals row. With five rows
        /// where row 1 is hidden and row 4 is the totals row, rows 0, 2 and 3 are numbered 1, 2 and
        /// 3.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;

                Double TotalAmount = 0;
                Double TotalPaid = 0;
                Double TotalDue = 0;
                Double TotalGRAmount = 0;
                Double TotalTaxable = 0;
                Double TotalCGST = 0;
                Double TotalSGST = 0;

                int j = 0;
                // The upper bound RowCount - 1 leaves the totals row out of both numbering and
                // summing. An empty grid gives -1 here, so the loop is skipped and the write to
                // row -1 below throws into the catch.
                for (int i = 0; i < (RowCount - 1); i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = j + 1;
                        // Null cells are skipped. Cell text is parsed with Double.Parse under the
                        // current culture, so a non-numeric cell throws and the catch ends the
                        // method before any total is written.
                        if (dataGridView1[17, i].Value != null) { TotalAmount = TotalAmount + Double.Parse(dataGridView1[17, i].Value.ToString()); }
                        if (dataGridView1[19, i].Value != null) { TotalPaid = TotalPaid + Double.Parse(dataGridView1[19, i].Value.ToString()); }
                        if (dataGridView1[20, i].Value != null) { TotalDue = TotalDue + Double.Parse(dataGridView1[20, i].Value.ToString()); }
                        if (dataGridView1[21, i].Value != null) { TotalGRAmount = TotalGRAmount + Double.Parse(dataGridView1[21, i].Value.ToString()); }
                        if (dataGridView1[22, i].Value != null) { TotalTaxable = TotalTaxable + Double.Parse(dataGridView1[22, i].Value.ToString()); }

                        if (dataGridView1[26, i].Value != null) { TotalCGST = TotalCGST + Double.Parse(dataGridView1[26, i].Value.ToString()); }

                        if (dataGridView1[28, i].Value != null) { TotalSGST = TotalSGST + Double.Parse(dataGridView1[28, i].Value.ToString()); }

                        j++;
                    }
                }
                // Totals are stored as strings produced by Double.ToString, in the same columns
                // they were summed from.
                dataGridView1[17, RowCount - 1].Value = TotalAmount.ToString();
                dataGridView1[19, RowCount - 1].Value = TotalPaid.ToString();
                dataGridView1[20, RowCount - 1].Value = TotalDue.ToString();
                dataGridView1[21, RowCount - 1].Value = TotalGRAmount.ToString();
                dataGridView1[22, RowCount - 1].Value = TotalTaxable.ToString();
                dataGridView1[26, RowCount - 1].Value = TotalCGST.ToString();
                dataGridView1[28, RowCount - 1].Value = TotalSGST.ToString();

                dataGridView1.Focus();

                // Colours the totals row with the application-wide totals-row colours, so it
                // stands out from the invoice rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {

            }
        }
        #endregion
        #region Print
        #region Fill_ComboPrint
        /// <summary>
        /// Fills the print-type combo with a fixed list of eleven report names and selects the
        /// first one, "Invoice".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Print_CheckBox
        /// <summary>
        /// Reads the PrintPreview key of the SalesInvoiceList section. "T" checks the box and "F"
        /// clears it, while any other value, including the empty default for a missing key, leaves
        /// the box as designed.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                //Read From Ini File
                string strPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (strPrintPreview == "T") { chkPrintPreview.Checked = true; } else if (strPrintPreview == "F") { chkPrintPreview.Checked = false; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Fills the sales-account combo with a "---All---" entry of value 0, then every account of
        /// the sales group except the goods-return account. The combo text is set to the first
        /// entry, so a fresh list filters on no sales account. When the group has no accounts, only
        /// "---All---" is added and the text is not set here.
        /// </summary>
        public void fill_comboSales()
        {
            try
            { 
                cmbsales.Items.Clear();

                string SalesAccNo = Program.oGlobal.SalesAcc.ToString();
                // The global sales account is turned into a string and parsed back as Int64. A
                // non-numeric value throws into the catch before the combo is filled.
                Int64 SalesAcc = System.Convert.ToInt64(SalesAccNo.ToString());
              
                Int32 Selecteditem = 0;

                System.Collections.Generic.List<ABM6_Account.Account> LstAccName = new System.Collections.Generic.List<ABM6_Account.Account>();
                LstAccName = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");

                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                
                if (LstAccName.Count > 0)
                {
                    int j = 0;
                    for (int i = 0; i < LstAccName.Count; i++)
                    {
                        // The goods-return account is left out of the list entirely, and j counts
                        // only the entries actually added.
                        if (LstAccName[i].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {

                            if (SalesAcc == LstAccName[i].Id__AM_AccId)
                            {
                                Selecteditem = j;
                            }
                            cmbsales.Items.Add(new AmisysItem(LstAccName[i].Name__AM_AccName.ToString(), LstAccName[i].Id__AM_AccId));
                            j++;
                        }
                    }
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #region frmInvoiceSELRELIAList
        /// <summary>
        /// Runs on every activation, including when the user returns from the invoice editor. The
        /// edit path in btnEdit_Click leaves GvId and intRow set, so the first branch refreshes
        /// just that row through Update_Fill_GridView. GvId is then reset to 0 so the next
        /// activation does not refresh it again.
        /// </summary>
        private void frmInvoiceSELRELIAList_Activated(object sender, EventArgs e)
        {
            try
            {
                
                // Update INivoice After Refreshing
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (GvId != 0 && intRow >= 0)
                {
                    Update_Fill_GridView(GvId, intRow);
                    GvId = 0;
                }
                else
                {
                    // FilterFlag stays "F" while the combos and grid are being refilled and
                    // becomes "T" only after the first grid load below.
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // Must run before any combo or grid fill, because it clears all rows and
                        // columns and rebuilds the column layout that the later column indexes
                        // rely on.
                        AddColumns();


                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // The chosen text, "Customer" or "Haste", is passed unchanged as
                        // FilterAccType when the grid is loaded.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                     
                      

 
                        Fill_InvoiceType();

                        Fill_ComboPrint();
                        
                        Fill_ComboUser();

                        With_Address_CheckBox();

                        // Makes the Esc key trigger btnCancel, which closes the form.
                        CancelButton = btnCancel;

                        // Period defaults to "M" and PeriodDays to "7" when the keys are missing.
                        // A non-numeric PeriodDays makes int.Parse throw, which aborts the rest of
                        // the setup through the catch.
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "M");

                        int iPeriDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));

                        // With "M" both dates are set to today and the period ends as "MONTHWISE".
                        // Any other value gives a date-wise range ending now.
                        if (strPeriod == "M")
                        {
                            amPeriod.FromDate = System.Convert.ToDateTime(DateTime.Now);//get today date
                            amPeriod.ToDate = System.Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";

                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string strMonth = DateTime.Now.Month.ToString();
                            string strYear = DateTime.Now.Year.ToString();
                            int iDate = DateTime.Now.Day;
                            string strDate;

                            // The range start is moved back by PeriodDays but never before the
                            // first of the current month. On the 20th with 7 days it starts on the
                            // 13th. On the 7th or the 5th with 7 days it starts on the 1st, which
                            // also avoids a day number of 0 or less.
                            if (iDate > iPeriDays)
                            {
                                strDate = (iDate - iPeriDays).ToString() + "/" + strMonth + "/" + strYear;
                            }
                            else
                            {
                                strDate = "01/" + strMonth + "/" + strYear;
                            }

                            // The string is built day/month/year and is read in that order
                            // whatever the current culture.
                            amPeriod.FromDate = System.DateTime.ParseExact(strDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            // The end of a date-wise range is the current moment, so it includes
                            // today.
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        // The texts of this combo and the next two are compared literally in
                        // Fill_InviceGridView, so an item renamed here must also be renamed there.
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
                        // "----All Bills----" is mapped to an empty BillType. The other three
                        // texts are passed on as they are.
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        // The first grid load happens only after every combo has an item selected,
                        // because Fill_InviceGridView reads their texts and selected items.
                        Fill_InviceGridView();

                        FilterFlag = "T";

                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Fast path for an activation after UpdateAFlag was set to something other
                        // than "T": it skips setup and only reloads the grid with the filters
                        // already on screen.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }

                // The global context menu is cleared and refilled with this form's handlers on
                // every activation, in all three branches, then attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // Resets the commission radio filter to "all" on each activation.
                rdall.Checked = true;
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region FillGV_ByRadioButton
        /// <summary>
        /// Filters the invoice rows by the back colour of cell 11. rdwogeneomm keeps rows painted
        /// LightGreen, rdgeneomm keeps rows painted Green, and any other radio choice shows every
        /// row. LightPink only marks the no-filter case and is never compared with a cell. The
        /// totals row is left out and always stays visible, and the totals are recomputed over the
        /// rows left visible.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count - 1;
                Color crBgColor = Color.LightPink;

                for (int iCount = 0; iCount < RowCount; iCount++)
                {
                    crBgColor = Color.LightPink;
                    if (rdwogeneomm.Checked) { crBgColor = Color.LightGreen; } else if (rdgeneomm.Checked) { crBgColor = Color.Green; }


                    if (crBgColor != Color.LightPink)
                    {
                        // System.Drawing.Color equality compares the name as well as the ARGB
                        // value, so a row matches only if cell 11 was painted with the same named
                        // colour.
                        if (dataGridView1.Rows[iCount].Cells[11].Style.BackColor != crBgColor)
                        {
                            dataGridView1.Rows[iCount].Visible = false;
                        }
                        else
                        {
                            dataGridView1.Rows[iCount].Visible = true;
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[iCount].Visible = true;
                    }
                }
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill_InviceGridView
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and then calls FillGV with it. An
        /// exception in any step, such as a non-numeric payment-days or amount text, goes to the
        /// catch and the grid is not reloaded.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {

                // The placeholder text "User" means no user filter and gives 0. Otherwise the
                // selected item is expected to be an AmisysItem, whose Value becomes the user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }


                string Invoicestart;
                string Invoiceend = "";

                Int64 accountid = 0;


                // The period's dates are also kept as yyyy-MM-dd strings in strSDate and strEDate.
                // strEDate always holds the period end, even when the payment-days rule below
                // changes the filter's ToDate.
                DateTime FromDate = amPeriod.FromDate;
                strSDate = FromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = FromDate;
                DateTime ToDate = amPeriod.ToDate;
                strEDate = ToDate.ToString("yyyy-MM-dd");

                // A payment-days value replaces the period end with the due date minus that many
                // days. With a due date on the 30th and 10 days, ToDate becomes the 20th. An empty
                // field or "0" keeps the period end.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int iPaymentdays;
                    iPaymentdays = int.Parse(txtPaymentDays.Text.ToString());

                    ToDate = dtpDueDate.Value;
                    ToDate = ToDate.AddDays(-iPaymentdays);
                }


                ObjInvoiceFilter.ToDate = ToDate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                Invoicestart = "0";
                Invoiceend = "0";

                // A range like "12-30" becomes start 12 and end 30, and "30-12" is swapped to the
                // same pair. A missing side stays "0", so "-30" gives 0 to 30, and "12-" is
                // swapped to 0 to 12. A single number gives a start equal to the end. Both ends
                // are turned into invoice numbers by GetInvoiceNumber, while InvoiceNo keeps the
                // raw text.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvoiceNo = txtInvoiceNo.Text.ToString();

                    if (strInvoiceNo.Contains("-"))
                    {
                        int iLen = strInvoiceNo.Length;
                        int index = strInvoiceNo.IndexOf("-");
                        // Only a dash after the first character sets the start. A leading dash
                        // leaves it at "0".
                        if (index > 0)
                            Invoicestart = strInvoiceNo.Substring(0, index);
                        if (iLen != (index + 1))
                            Invoiceend = strInvoiceNo.Substring(index + 1);

                        string strTemp = "";

                        if (long.Parse(Invoicestart) > int.Parse(Invoiceend))
                        {
                            strTemp = Invoicestart;
                            Invoicestart = Invoiceend;
                            Invoiceend = strTemp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(Invoicestart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(Invoiceend));
                    }
                    else
                    {
                        Invoicestart = txtInvoiceNo.Text;
                        Invoiceend = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(Invoicestart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(Invoiceend));
                    
                    }
                }
                else
                {
                    // With no invoice number typed, only InvoiceNo is cleared. strStartNum and
                    // strEndNum keep their previous values.
                    string strFilterByInvo = "";
                    ObjInvoiceFilter.InvoiceNo = strFilterByInvo;
                }
                string strFilterBy = "";

                strFilterBy = cmbFilter.Text.ToString();

                ObjInvoiceFilter.FilterAccType = strFilterBy;

                // The selected ids of the customer and agent pickers go straight into the filter,
                // whatever they hold.
                accountid = alstFilter.SelId;

                ObjInvoiceFilter.CustId = accountid;

                ObjInvoiceFilter.AgentId = alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // AmountFrom and AmountTo are set by two separate blocks. -1.0 means no bound and
                // is used when a field is empty or when either field is just ".". If both fields
                // are filled and From is greater than To, both warnings are shown and neither
                // bound is updated, yet the grid is still loaded.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1.0;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > System.Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    // When only one field is filled, that bound is set and the other falls to -1.0
                    // in the block for it.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1.0;
                    }
                }

                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1.0;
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
                        ObjInvoiceFilter.AmountTo = -1.0;
                    }
                }

                // "---All---" gives SalesId 0. Any other text uses the Value of the selected
                // AmisysItem, parsed as Int64.
                if (cmbsales.Text != "---All---")
                {
                    ObjInvoiceFilter.SalesId = Int64.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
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

                // "Cash/Credit", or any other text, gives an empty CashCredit, which filters on
                // neither cash nor credit.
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

                // The select-all box is cleared on every reload, so it does not stay ticked for
                // the new rows.
                chkSelectAll.Checked = false;

                // "Received Challan" gives "Y", "Not Received" gives "N", and "--ALL--" gives an
                // empty value.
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
                if (chkshowLastyer.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }
                // DateWise and AmiMonthId come from the period control's month name and month id,
                // as they stand on both date-wise and month-wise periods.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;

                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region AddColumns
        /// <summary>
        /// Rebuilds the grid from nothing. The checkbox column goes first at index 0, then the
        /// "SalesInvoiceList" layout adds its columns, and finally GrAmt and VchNo are appended
        /// after them. Column 36 is shown and column 38 hidden, which needs the layout to supply at
        /// least 39 columns after the checkbox; otherwise the index throws into the catch.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("SalesInvoiceList", ref this.dataGridView1);
                dataGridView1.Columns[36].Visible = true;

                dataGridView1.Columns[38].Visible = false;

                dataGridView1.Columns.Add("GrAmt", "GrAmt");
                dataGridView1.Columns.Add("VchNo", "VchNo");
                // Keeps the Delete key from removing grid rows, including the totals row that
                // Calculate_BillTotal expects to find last.
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region With_Address_CheckBox
        /// <summary>
        /// Reads the WithAddress key: "T" selects the with-address option and "F" the
        /// without-address option. Any other value leaves both radio buttons as they were.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (strAddress.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (strAddress.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill_InvoiceType
        /// <summary>
        /// When InvTypeOption is "T" the invoice-type controls are hidden. Otherwise
        /// InvoiceTypeCount entries named InvoiceType0, InvoiceType1 and so on are read, each split
        /// at its first comma into a name and the rest. "A,1-100" becomes the name "A" with "1-100"
        /// stored in the item. A missing count, an entry without a comma or a count of 0 throws
        /// into the catch.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string strSectionName;
                // A fixed size of 10, so a count above 10 throws once i reaches 10. The items
                // added up to that point remain in the combo.
                string[] strTemp = new string[10];
                string strInvTypeOption;
                string strInvname;
                string strInvrange;

                string strFormOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (strFormOption.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;

                    strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();
                    for (int i = 0; i < int.Parse(strInvTypeOption.ToString()); i++)
                    {
                        strSectionName = "InvoiceType" + i.ToString();
                        strTemp[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", strSectionName, "");
                        strInvname = strTemp[i].Substring(0, strTemp[i].IndexOf(','));
                        strTemp[i] = strTemp[i].Substring(strTemp[i].IndexOf(',') + 1, strTemp[i].Length - strInvname.Length - 1);
                        strInvrange = strTemp[i];
                        cmbInvoiceType.Items.Add(new AmisysItem(strInvname, 0, strTemp[i], 0));
                    }
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region SetGv
        /// <summary>
        /// Applies a fixed look to the grid: 3D border, white rows alternating with pink, blue
        /// selection and whole-row selection. It reads columns 0 to 4, so the columns must exist
        /// first.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Edit
        /// <summary>
        /// Two ways of choosing the invoice. When CurrentRowFlag is "T", exactly one row must be
        /// ticked, and Get_Selected_Invoices returns the count and the id in GvId. Otherwise the
        /// current row is used, unless it is the totals row. The invoice editor is opened only
        /// after the checks below. GvId and intRow are left set so the next Activated refreshes
        /// that row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                int iSelectedCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref iSelectedCount, ref GvId);
                    // With zero or several ticks, every checkbox, including the totals row's, is
                    // cleared and the focus goes back to the first cell of the current row.
                    if (iSelectedCount > 1 || iSelectedCount == 0)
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
                    // Edit Invoice
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last row is the totals row, so choosing it returns without doing
                    // anything.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 holds the invoice id, and a null or non-numeric cell throws
                        // into the catch.
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else { return; }
                }

                // Check if selected record type id Total
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    // Reached only when cell 1 of the row is painted LightYellow. The check
                    // compares the colours' ToString results, which for named colours include the
                    // colour name.
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // The same Green on cell 11 that the rdgeneomm radio filter selects blocks
                // editing.
                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                bool ValidateInvoice = false;
                ValidateInvoice = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                // When the invoice already has an amount received, the user must confirm with Yes
                // before the edit goes on.
                if (ValidateInvoice == true)
                {
                    DialogResult d = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == DialogResult.No) { return; }

                }
                ValidateInvoice = false;
                // When this check returns true, editing is refused here and the user is directed
                // to the GST invoice list instead.
                ValidateInvoice = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (ValidateInvoice == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The editor is opened in edit mode with the invoice id in both ItemId and GvId,
                // and as a child of the same MDI parent. It is shown before Fill_ControlsWithData
                // loads the invoice into its controls.
                frmInvoiceSELRELIANew InvForm = new frmInvoiceSELRELIANew();
                InvForm.SaveFlag = "Edit";
                InvForm.Flag = "N";
                InvForm.ItemId = Convert.ToInt64(GvId.ToString());
                InvForm.GvId = Convert.ToInt64(GvId.ToString());

                // Column 3 holds the invoice number, which is read here only for the log entry.
                string strinvno = dataGridView1[3, intRow].Value.ToString();
             
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strinvno);

                InvForm.MdiParent = this.MdiParent;
                InvForm.Show();
                InvForm.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region btnCancel
        /// <summary>
        /// Closes the form. The Activated handler also makes this button the form's CancelButton,
        /// so Esc runs it too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

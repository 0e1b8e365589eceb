/*
 * Drives a Windows Forms list of sales invoices. Activation prepares the filter combos, the report
 * list, the default period and the shared context menu. Fill_InviceGridView then reads the filter
 * controls into an InvoiceFilter, which FillGV uses to fill dataGridView1. Several defaults come
 * from the company INI file under the DBSalesGInvoiceList section, including the period mode,
 * period days, print preview, address option and order flag. btnEdit records GvId and intRow and
 * opens frmGInvoiceNew under the same MDI parent; when this form is activated again with both set,
 * only Update_FillGV runs and the pair is cleared. Every method except GET_Date catches all
 * exceptions, shows the message and writes it to the exception log.
 */
using Weldano;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GInvoice
{
    /// <summary>
    /// This is All Invoices Details List
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    public partial class frmGInvoiceTMTList : Form
    {
        /// <summary>
        /// The components
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The object account
        /// </summary>
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// The update aflag
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// The object invoice filter
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// The desc tip
        /// </summary>
        private System.Windows.Forms.ToolTip DescTip = new System.Windows.Forms.ToolTip();

        /// <summary>
        /// Initializes a new instance of the <see cref="frmGInvoiceTMTList"/> class.
        /// </summary>
        public frmGInvoiceTMTList()
        {
            // The designer-built controls must exist before the Load and Activated handlers touch
            // them.
            InitializeComponent();
        }

        /// <summary>
        /// Loads the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void frmGInvoiceTMTList_Load(object sender, EventArgs e)
        {
            try
            {
                // The End entry is written only if theming and rights succeed; a failure skips it
                // and goes to the catch block below.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Theme and user rights are applied here and again on each full setup in
                // Activated, so rights are applied afresh when the form comes back into focus.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name, the exception text and its
                // source. It is shown to the user and written to the exception log, and the method
                // then ends with the controls left as far as they got.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The FilterFlag
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Fills the combo print.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                // Items are cleared first because this runs on every full activation, and without
                // the clear the list would gain a second copy each time.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Invoice2");
                cmbPrintList.Items.Add("Invoice3");
                cmbPrintList.Items.Add("Invoice4");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Challan-Double");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Packing Slip-Double");
                cmbPrintList.Items.Add("Packing Slip-Triplicate");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("Transport Sticker");
                cmbPrintList.Items.Add("Invoice Trasport");
                cmbPrintList.Items.Add("Challan Trasport");
                // The dashed entries are ordinary items that split the list into groups: print
                // layouts, E-WayBill actions, E-Invoice actions, GST and TCS summaries, then list
                // and outstanding reports.
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-Invoice-Gen");
                cmbPrintList.Items.Add("E-Invoice-Print");
                cmbPrintList.Items.Add("E-Invoice-Cancel");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceList1");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("Customer Sales Register");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Bill Paid List");
                cmbPrintList.Items.Add("Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm OutStanding All Bill");
                // The default report comes from key DefaultrReport in section Invoice of the
                // company INI and falls back to Invoice; assigning Text picks the item whose text
                // matches.
                string CurrInv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = CurrInv;


                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // Ordering defaults to Date, the first item.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the print preview check box.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Only T or F changes the checkbox; the empty default or any other value leaves it
                // as the designer set it.
                string PrintPrev = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (PrintPrev == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPrev == "F")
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
        /// Fills the sales account combo.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                // One blank row is added before the account read, and after the read row 0 is
                // overwritten as the ALL entry.
                DataTable dt = new DataTable();
                int index = 0;      // ALL 

                dt.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);

                // Row 0 becomes ---ALL--- with id 0. Fill_InviceGridView parses SelectedValue as a
                // long, so this choice sends SalesId 0.
                dt.Rows[0]["am_accname"] = "---ALL---";
                dt.Rows[0]["am_accid"] = "0";

                // Row 0 has already been written by this point, so the binding runs whenever this
                // line is reached, and index 0 then selects the ALL row.
                if (dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;
                }
                cmbsales.SelectedIndex = index;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Handles the Activated event of the frmGInvoice control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void frmGInvoiceTMTList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The print button is shown on every activation, before either branch.
                btnPrintNew.Visible = true;
                // A non-zero GvId with intRow at 0 or more marks a return from btnEdit, which sets
                // GvId (and intRow in current-row mode) before opening the invoice form. Only
                // Update_FillGV runs; both values are then reset so the next activation takes the
                // normal path.
                if (this.GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }
                else
                {
                    // FilterFlag is held at F while the filter controls are reset and is set to T
                    // after the grid is filled, marking the setup window.
                    FilterFlag = "F";
                    // UpdateAFlag T means a full setup of columns, combos, default period and
                    // grid. Any other value skips setup once, refills the grid with the current
                    // filters and restores T.
                    if (UpdateAFlag == "T")
                    {

                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Columns are rebuilt before the grid fill at the end of this branch,
                        // because AddColumns clears them.
                        AddColumns();
                        Fill_ComboPrint();
                        Fill_ComboUser();

                        // User Details
                        With_Address_CheckBox();

                        // Pressing Escape on the form clicks btnCancel.
                        CancelButton = btnCancel;
                        //Default Date
                        string WeldanoDate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        // int.Parse throws on a non-numeric PeriodDays value, which ends setup in
                        // the catch block with the combos below left unfilled.
                        int Days = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        // Period M sets both dates to now and leaves the control in MONTHWISE
                        // mode. Any other value, including the default D, gives a date range from
                        // a few days back up to today.
                        if (WeldanoDate == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            // Example with PeriodDays 7: on day 20 the range starts on day 13 of
                            // the current month. On day 5 or day 7 it starts on day 1, so the
                            // range never reaches into the previous month.
                            amPeriod.Period = "DATEWISE";

                            string Mon = System.DateTime.Now.Month.ToString();
                            string Yer = System.DateTime.Now.Year.ToString();
                            int g = System.DateTime.Now.Day;
                            string D;
                            if (g > Days)
                            {
                                D = (g - Days) + "/" + Mon + "/" + Yer;
                            }
                            else
                            {
                                D = "01" + "/" + Mon + "/" + Yer;
                            }
                            // The text is built day first, so it is parsed with the fixed d/M/yyyy
                            // pattern and the invariant culture rather than the machine's date
                            // format.
                            amPeriod.FromDate = DateTime.ParseExact(D, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        //Combo Invoice Type
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        // The first item of this combo, and of each filter combo below except
                        // cmbsendSMS, maps to an empty filter value in Fill_InviceGridView, so the
                        // defaults apply no filter.
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        //Combo ALL
                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();

                        //  cmbLocalOutStation
                        cmbLocalOutStation.Items.Clear();
                        cmbLocalOutStation.Items.Add("Local & OutStation");
                        cmbLocalOutStation.Items.Add("Local");
                        cmbLocalOutStation.Items.Add("OutStation");
                        cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                        //  cmbRegisterd
                        cmbRegisterd.Items.Clear();
                        cmbRegisterd.Items.Add("--ALL--");
                        cmbRegisterd.Items.Add("Registered");
                        cmbRegisterd.Items.Add("UnRegistered");
                        cmbRegisterd.Items.Add("Composition");
                        cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                        //Combo
                        cmbsendSMS.Items.Clear();
                        // Fill_InviceGridView does not read this combo; its default is the first
                        // item, L.R.No.
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                        //Combo
                        cmbFilterByNote.Items.Clear();
                        cmbFilterByNote.Items.Add("--ALL--");
                        // Unlike --ALL--, the ---- item is not mapped to empty, so it is passed
                        // unchanged as Note3.
                        cmbFilterByNote.Items.Add("----");
                        cmbFilterByNote.Items.Add("Fixed");
                        cmbFilterByNote.Items.Add("FixedRev");
                        cmbFilterByNote.Items.Add("Per");
                        cmbFilterByNote.Text = cmbFilterByNote.Items[0].ToString();



                        //Combo
                        fill_comboSales1();

                        //Combo
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        //Combo
                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();

                        // The grid is filled last so that it sees every default set above,
                        // including the period and all combo selections.
                        Fill_PrintPreview_CheckBox();
                        Fill_InviceGridView();
                        FilterFlag = "T";
                    }
                    else
                    {
                        // The lighter path resets no control, so the user's current filters are
                        // kept for the refill.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                    // Both paths end by selecting the all option, focusing the period control and
                    // hiding weldanoPeriod1, whose dates are still sent as RFromDate and RToDate.
                    rdall.Checked = true;
                    amPeriod.Focus();
                    weldanoPeriod1.Visible=false;

                    // The context menu is a shared global object. Its items are cleared and
                    // re-added on each activation so that they call this form's handlers, and only
                    // then is it attached to the grid.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                    Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, new EventHandler(btnGenerateComm_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", global::ABM_6.Properties.Resources.Rcvd, new EventHandler(btnRCVD_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&SMS", global::ABM_6.Properties.Resources.SMS, new EventHandler(btnSMSSeviceNew_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new EventHandler(btnUpdateLRNo_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, new EventHandler(btnPrintNew_Click));
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    FilterFlag = "T";
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the inivce grid view.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // A new filter is created on every call, so no value from an earlier search
                // carries over.
                ObjInvoiceFilter = new InvoiceFilter();

                DateTime dtF, dtT;
                // When last year is shown and the period is not DATEWISE, GET_Date supplies the
                // range, which is written back into amPeriod so the control displays it. The
                // payment-days step here is repeated below, where it sets the filter's ToDate.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtF = amPeriod.FromDate;
                        dtT = amPeriod.ToDate;
                        GET_Date(ref dtF, ref dtT);
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            int Days = int.Parse(txtPaymentDays.Text.ToString());
                            dtT = dtpDueDate.Value;
                            dtT = dtT.AddDays(-(Days));
                        }
                        amPeriod.FromDate = dtF;
                        amPeriod.ToDate = dtT;
                    }
                }


                dtF = amPeriod.FromDate;
                ObjInvoiceFilter.FromDate = dtF;
                // strSDate and strEDate hold the period as yyyy-MM-dd text. strEDate is taken
                // before the payment-days change, so it can differ from the filter's ToDate.
                strSDate = dtF.ToString("yyyy-MM-dd");

                dtT = amPeriod.ToDate;
                strEDate = dtT.ToString("yyyy-MM-dd");
                // A payment-days value replaces the end date. With 30 days, ToDate becomes the
                // due-date picker value minus 30 days, whatever the period end. Non-numeric text
                // makes int.Parse throw and ends the search in the catch block.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int Days = int.Parse(txtPaymentDays.Text.ToString());

                    dtT = dtpDueDate.Value;
                    dtT = dtT.AddDays(-(Days));
                }
                ObjInvoiceFilter.ToDate = dtT;

                // The due-date picker value is always sent as DueDate, whether or not payment days
                // are given.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // Ordering comes from the INI key OrderFlag, default D, not from cmbOrderBy.
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "OrderFlag", "D");
                // The text User sends UserId 0. Any other text requires the selected item to be an
                // AmisysItem, and its Value is sent.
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
                string InvStr, InvEnd;
                InvStr = "0";
                InvEnd = "0";
                // The invoice box holds either one number or a range a-b. Each bound becomes an
                // invoice number string through GetInvoiceNumber, and the raw text also goes into
                // InvoiceNo.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvStrTrem = txtInvoiceNo.Text.ToString();
                    if (InvStrTrem.Contains("-") == true)
                    {
                        int Len;
                        Len = InvStrTrem.Length;
                        int dischildId = InvStrTrem.IndexOf("-");
                        // Example: 12138-12125 gives start 12138 and end 12125, and the swap below
                        // turns the range into 12125 to 12138. With 12138- the end stays 0 and the
                        // swap gives 0 to 12138. With -12125 the start stays 0 and no swap
                        // happens.
                        if (dischildId > 0) InvStr = InvStrTrem.Substring(0, dischildId);             //"  12138"
                        if (Len != dischildId + 1) InvEnd = InvStrTrem.Substring(dischildId + 1);   // " 12125"
                        string Temp = "";
                        // Text after the dash that is not a plain number, such as a second dash,
                        // makes the parse throw and ends the search in the catch block.
                        if (long.Parse(InvStr) > int.Parse(InvEnd))
                        {
                            Temp = InvStr;
                            InvStr = InvEnd;
                            InvEnd = Temp;

                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvStr));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvEnd));
                    }
                    else
                    {
                        // A single number is used as both the start and the end bound.
                        InvStr = txtInvoiceNo.Text;
                        InvEnd = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvStr));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvEnd));
                    }
                }
                else
                {
                    // An empty box sends an empty InvoiceNo and leaves strStartNum and strEndNum
                    // as the new filter has them.
                    string temp;
                    temp = "";
                    ObjInvoiceFilter.InvoiceNo = temp;
                }

                // The four list controls supply their selected ids directly.
                ObjInvoiceFilter.CustId = alstFilter.SelId;
                ObjInvoiceFilter.HasteId = alstHaste.SelId;
                ObjInvoiceFilter.AgentId = alstagent.SelId;
                ObjInvoiceFilter.ItemId = alstItem.SelId;


                if (txtLrNo.Text.Length > 0) { ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString(); }
                else { ObjInvoiceFilter.LRNo = ""; }


                if (txtBaleNo.Text.Length > 0) { ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString(); }
                else { ObjInvoiceFilter.BaleNo = ""; }

                // Sentinel items such as ----All Bills---- and --ALL-- send an empty string; any
                // other choice sends its display text.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else { ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString(); }



                if (cmbFilterByNote.Text == "--ALL--") { ObjInvoiceFilter.Note3 = ""; }
                else { ObjInvoiceFilter.Note3 = cmbFilterByNote.Text.ToString(); }


                if (cmbRegisterd.Text == "--ALL--") { ObjInvoiceFilter.GstInvoiceType = ""; }
                else { ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString(); }

                // Display text is mapped to codes here: Local gives L, OutStation gives O and the
                // combined item gives empty. Below, Generated gives T, UnGenerate gives F and the
                // rest give empty.
                if (cmbLocalOutStation.Text == "Local") { ObjInvoiceFilter.LocalOutStation = "L"; }
                else if (cmbLocalOutStation.Text == "OutStation") { ObjInvoiceFilter.LocalOutStation = "O"; }
                else { ObjInvoiceFilter.LocalOutStation = ""; }

                if (cmbCommission.Text == "Generated") { ObjInvoiceFilter.CommFlag = "T"; }
                else if (cmbCommission.Text == "UnGenerate") { ObjInvoiceFilter.CommFlag = "F"; }
                else { ObjInvoiceFilter.CommFlag = ""; }

                // When both amount boxes are filled, a lone dot in either one sends -1. A start
                // above the end shows a message and returns before FillGV. When only one box is
                // filled, only that bound is parsed and the other is -1. Example: 500 and 100
                // stops the search, while 100 alone sends AmountFrom 100 and AmountTo -1.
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
                    if (txtAmountFrom.Text.Length > 0) { ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString()); }
                    else { ObjInvoiceFilter.AmountFrom = -1; }
                }


                // The end bound follows the same box and dot rules as the start bound above.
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
                    if (txtAmountTo.Text.Length > 0) { ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString()); }
                    else { ObjInvoiceFilter.AmountTo = -1; }
                }



                // SelectedValue holds the account id of the chosen row; the ALL row gives 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());

                if (txtTransport.Text.Length > 0) { ObjInvoiceFilter.TransportName = txtTransport.Text.ToString(); }
                else { ObjInvoiceFilter.TransportName = ""; }

                // Only Cash and Credit are passed on; the combined first item sends an empty
                // string.
                if (cmbCashCredit.Text == "Cash") { ObjInvoiceFilter.CashCredit = "Cash"; }
                else if (cmbCashCredit.Text == "Credit") { ObjInvoiceFilter.CashCredit = "Credit"; }
                else { ObjInvoiceFilter.CashCredit = ""; }




                // Select-all is cleared because the grid is about to be refilled.
                chkSelectAll.Checked = false;
                if (cmbyesno.Text == "Received Challan") { ObjInvoiceFilter.ChallanRcvd = "Y"; }
                else if (cmbyesno.Text == "Not Received") { ObjInvoiceFilter.ChallanRcvd = "N"; }
                else { ObjInvoiceFilter.ChallanRcvd = ""; }

                // checkBox1 decides LastYearFlagRcvdDate, and weldanoPeriod1 supplies the
                // received-date range even while it is hidden.
                if (checkBox1.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }
                ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate; ;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;
                // The month name and month id of amPeriod are sent whatever mode the period
                // control is in.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                //Get Data From Server to Fill in GridView
                FillGV(ObjInvoiceFilter);

            }
            catch (Exception ex)
            {
                // Parse failures from payment days, invoice numbers, amounts or the sales value
                // end up here, so FillGV is not called for that search.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <param name="dtF">The dt F.</param>
        /// <param name="dtT">The dt t.</param>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            // Both dates start as the period control's values. That is also the result when last
            // year is not shown or the INI Year value is 1.
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;

            if (chkshowLastyer.Checked == true)
            {
                // Year is read from section Common with default 1. This method has no catch block,
                // so a non-numeric value makes int.Parse throw to the caller's handler.
                int d1 = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "1"));
                if (d1 == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string year, year2;
                    year = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    year2 = Program.CurrentYear;

                    // The start year is the first four characters of Year1, and the end year is
                    // characters 5 to 8 of Program.CurrentYear. The range runs from the first of
                    // April of the start year to the 31st of March of the end year. Text shorter
                    // than these positions makes Substring throw.
                    year = year.Substring(0, 4);
                    year2 = year2.Substring(5, 4);

                    dtF = Convert.ToDateTime(year + "-04-01");
                    dtT = Convert.ToDateTime(year2 + "-03-31");

                }
            }
        }

        /// <summary>
        /// Adds the columns.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Columns are cleared and rebuilt by SetGridViewList for the list name
                // DBSalesGInvoiceList, the same name as the INI section used for this list's
                // defaults.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, data binding adds no columns beyond those built
                // here.
                dataGridView1.AutoGenerateColumns = false;
                // Adding rows stays on, so the grid keeps a new-row line at the bottom. In
                // current-row mode, btnEdit treats that last row as having no invoice and returns.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Withes the address check box.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                // As with print preview, only T or F changes the checkbox, and any other value
                // leaves it as it is.
                string WithAddress = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (WithAddress.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (WithAddress.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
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
        /// The Mail identifier
        /// </summary>
        public string MailId = "";
        /// <summary>
        /// The WhatsApp number
        /// </summary>
        private string WhatsAppNo = "";
        /// <summary>
        /// The data table
        /// </summary>
        private System.Data.DataTable dt = new System.Data.DataTable();
        /// <summary>
        /// Handles the Click event of the btnEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Flag starts as Edit and becomes View when the record carries agent commission
                // and the user chooses to view it.
                string Flag = "Edit";
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int N = 0;
                // CurrentRowFlag T means selection by the column 0 cells: Get_Selected_Invoices
                // returns the count and the id. Zero or several selections show a message, set
                // column 0 to 0 on every row and return.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref N, ref GvId);
                    if (N > 1 || N == 0)
                    {

                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int r = 0; r < dataGridView1.Rows.Count; r++)
                        {
                            this.dataGridView1[0, r].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        // The current row is reselected at column 0 after the reset. Without a
                        // current row this line throws, and the catch block reports it.
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // In current-row mode, the row index and its IM_Id value give intRow and GvId.
                    // No current row, or the bottom new-row line, leaves without action.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index) // for last row 
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Rows whose column 1 cell is light yellow are refused. Colors are compared by
                // their ToString text, so the cell must use the named LightYellow color rather
                // than an equal ARGB value.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // A positive AgentCommId blocks editing: Yes opens the record in View mode and No
                // returns. A value that does not parse as a number goes to the catch block.
                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    switch (MessageBox.Show("You can not edit this Record." + System.Environment.NewLine + "  Want you view this record ?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.No:
                            return;
                        case DialogResult.Yes:
                            Flag = "View";
                            break;
                    }
                }

                // Validate_InvoiceEdit returning true means money was received against the bill,
                // and the user must confirm before going on.
                bool AmountRecivedFlag = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (AmountRecivedFlag == true)
                {
                    DialogResult Flag1 = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Flag1 == DialogResult.No)
                    {
                        return;
                    }
                }

                // A true result from Validate_InvoiceDelete_IsGST stops both editing and viewing
                // here, logs the refusal and points the user to the other invoice list.
                AmountRecivedFlag = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (AmountRecivedFlag == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + System.Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);

                // The invoice form gets the mode, Flag N and the id, and joins the same MDI
                // parent. It is filled after Show, so its Load handler has already run when
                // Fill_ControlsWithData loads the record. GvId stays set, and with intRow also set
                // the next activation of this form refreshes through Update_FillGV.
                frmGInvoiceNew frmInv = new frmGInvoiceNew();
                frmInv.SaveFlag = Flag;
                frmInv.Flag = "N";
                frmInv.GvId = Convert.ToInt64(GvId.ToString());
                frmInv.MdiParent = this.MdiParent;
                frmInv.Show();
                frmInv.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

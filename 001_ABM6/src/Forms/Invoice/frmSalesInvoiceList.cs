/*
 * Lists sales invoices in a grid, colours each row by payment status and writes a totals row. Each
 * time the form is activated, it either passes one edited invoice id to Update_Fill_GridView or,
 * when no id is pending, rebuilds the grid columns, refills the combo boxes, sets the default
 * period from the company INI file and calls Fill_InviceGridView. FillGV writes one grid row per
 * invoice from Program.ObjInvoiceDL.ReadAll_InvoiceList at fixed column indexes. When that list is
 * not empty, it then calls FillGV_BYBillWise and Calculate_BillTotal, which renumbers the visible
 * rows and sums them into the last row. The column order set by AddColumns must be in place before
 * any fill.
 */
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Reports;
using Weldano;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesInvoiceList : Form
    {
        /// <summary>
        /// Holds the text of the last caught exception, so each catch block can both show it and
        /// write it to the exception log.
        /// </summary>
        string LogMessage = "";

        /// <summary>
        /// Read with GvId on activation: a non-negative row together with a positive id sends
        /// activation down the single-invoice refresh path instead of a full rebuild.
        /// </summary>
        public int intRow;
        /// <summary>
        /// Invoice id to refresh on the next activation when SaveFlag is "Edit". It is reset to 0
        /// after use, so the activation after that rebuilds the whole grid.
        /// </summary>
        public long GvId;
        public string EditFlag;
        public string Originaldup;

        public string UpdateAFlag = "T";

        public string[] itemType;
        public string[] ReportNameInvoice;

        public string strSDate;
        public string strEDate;

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.ComboBox cmbSearch;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnview;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.RadioButton optWithoutAdd;
        private System.Windows.Forms.RadioButton OptWithAddress;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ComboBox cmbItemGrp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtOrderno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCustGpNo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TxtLRno;
        private System.Windows.Forms.CheckBox chkwithRate;
        private System.Windows.Forms.ComboBox cmbQty;
        private System.Windows.Forms.ComboBox cmbcash;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.TextBox txtdays;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.PictureBox imgSerch;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.GroupBox gbWork1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label26;
        private ObbeNix.ObbeNix alstHaste;
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnGenerateComm;
        private System.Windows.Forms.TextBox txtAgnetCommPer;
        private System.Windows.Forms.Button BtnUpAComm;
        private System.Windows.Forms.ComboBox cmbyesno;
        private System.Windows.Forms.Button btnRCVD;
        private System.Windows.Forms.Button btnUpdateLRNo;
        private System.Windows.Forms.CheckBox chkShowreference;

        public string Editchalanno = "";

        /// <summary>
        /// Compared against "Edit" in the Activated handler; with any other value a pending GvId
        /// does not trigger a refresh.
        /// </summary>
        public string SaveFlag = "New";

        /// <summary>
        /// The single check-box column instance that AddColumns puts back at index 0 after every
        /// Columns.Clear.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        /// <summary>
        /// Set to "F" when a full rebuild starts in the Activated handler and to "T" once it or the
        /// single-row refresh finishes.
        /// </summary>
        public string FilterFlag = "F";


        /// <summary>
        /// Inside FillGV, the parameter of the same name hides this field, so FillGV reads only the
        /// filter passed to it.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only creates the controls. Lists, combo items and grid rows are filled when the form is
        /// activated.
        /// </summary>
        public frmSalesInvoiceList()
        {
            InitializeComponent();


        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                // Every catch block in the form builds the same message, "Err ~ form name ~ method
                // name() : message Source : source", shows it in a message box and writes it to
                // the exception log. Execution then carries on after the failed handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Runs on every activation, not only the first, so the theme, user rights, the
        /// received-challan combo and the shared context menu are set up again each time the form
        /// regains focus.
        /// </summary>
        private void frmSalesInvoiceList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // The received-challan combo is cleared and reset to "--ALL--" on every
                // activation, so a choice made earlier does not survive a switch to another window
                // and back.
                cmbyesno.Items.Clear();
                cmbyesno.Items.Add("--ALL--");
                cmbyesno.Items.Add("Received Challan");
                cmbyesno.Items.Add("Not Received");
                cmbyesno.Text = cmbyesno.Items[0].ToString();

                // Both fields start at 0, so the first activation takes the else branch. A pending
                // id with SaveFlag other than "Edit" skips both branches and leaves the grid as it
                // is.
                if (intRow >= 0 && GvId > 0)
                {

                    if (SaveFlag == "Edit")
                    {

                        // Refreshes only the edited invoice. The early return skips the
                        // context-menu setup below, so the menu stays as the last full activation
                        // left it.
                        Update_Fill_GridView(GvId);

                        intRow = 0;
                        GvId = 0;
                        FilterFlag = "T";
                        return;
                    }
                }
                else
                {
                    // Full rebuild: the columns are recreated before any combo or grid fill,
                    // because FillGV writes cells by fixed index.
                    FilterFlag = "F";

                    AddColumns();

                    fill_comboSales();

                    Fill_ComboPrint();

                    this.Fill_ComboUser();

                    FillCashCredit();  
                    txtdays.Text = "";

                    cmbQty.Items.Clear();
                    cmbQty.Items.Add("----All Bills----");
                    cmbQty.Items.Add("Paid Bills");
                    cmbQty.Items.Add("UnPaid Bills");
                    cmbQty.Items.Add("Due Bills");
                    cmbQty.Text = cmbQty.Items[0].ToString();

                    // Period defaults to "D" and PeriodDays to "7" when the INI keys are missing.
                    // A non-numeric PeriodDays makes Int32.Parse throw, which ends the rebuild in
                    // the catch before the grid is filled.
                    string Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListZALDANO", "Period", "D");
                    int PeriodDays = Int32.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListZALDANO", "PeriodDays", "7"));

                    // "M" starts both dates at today. Period is assigned twice, and the second
                    // assignment leaves it at "MONTHWISE".
                    if (Period == "M")
                    {
                        this.amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        this.amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);

                        this.amPeriod.Period = "DATEWISE";

                        this.amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        this.amPeriod.Period = "DATEWISE";

                        string MM = System.DateTime.Now.Month.ToString();
                        string YYYY = System.DateTime.Now.Year.ToString();
                        int DD = System.DateTime.Now.Day;

                        string frmDT;
                        // Goes back PeriodDays days but never past the first of the month. With
                        // PeriodDays 7, day 20 gives 13/M/YYYY and day 5 gives 01/M/YYYY. When the
                        // day equals PeriodDays, the 1st is used too.
                        if (DD>PeriodDays)
                        {
                            frmDT = (DD - PeriodDays).ToString() + "/" + MM + "/" + YYYY;
                        }
                        else
                        {
                            frmDT = "01/" + MM + "/" + YYYY;
                        }

                        // The string is built as day/month/year and read back with that exact
                        // format, whatever the current culture.
                        this.amPeriod.FromDate = DateTime.ParseExact(frmDT, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        this.amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);

                    }


                    // The grid is filled only after the period is set, so the first list uses the
                    // default date range.
                    Fill_InviceGridView();

                    this.amPeriod.Focus();

                    // The shared context menu below is cleared and refilled with this form's
                    // handlers, so its items act on this grid until another form replaces them.
                    FilterFlag = "T";
                }


                // --------------------------------
                // DataGridView Context Menu Strip
                // --------------------------------

                Program.oGlobal.CMenuStrip.Items.Clear();

                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, new EventHandler(this.btnSMSSeviceNew_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, new EventHandler(this.btnview_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(this.btnDelete_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(this.btnPrintNew_Click));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the city box opens the city picker dialog instead of typing. A letter
        /// key (key values 65 to 90, A to Z) is passed on as the starting search text.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oItem;

                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }

                List<Keyword> lstKeyword = new List<Keyword>();
                // Keyword group 2 matches the intKeyNo set on the dialog. Each keyword becomes a
                // picker item made of its value and its group number.
                lstKeyword = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    myitems.Add(new AmisysItem((string)lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = myitems;
                // Places the picker relative to the work group box, 800 pixels to the right and 30
                // pixels above it.
                frm.X_Axis = gbWork.Location.X + 800;
                frm.Y_Axis = gbWork.Location.Y - 30;

                frm.W_Width = 200;
                frm.H_Height = 250;

                frm.ShowDialog();

                // If the dialog returns no selected item, reading oItem.Text throws and the
                // handler ends in the catch with the city unchanged.
                oItem = frm.SelItem;

                txtCity.Text = oItem.Text;
                // The simulated Tab moves focus to the next control once a city has been chosen.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Escape (27) closes the form and Enter (13) refills the grid with the current filter
        /// values.
        /// </summary>
        private void frmSalesInvoiceList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    this.Close();
                }
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch. Column 0 is always the check-box column; every other
        /// column comes from the "SalesInvoiceListZALDANO" layout, and the index-based writes in
        /// FillGV depend on that order.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Rows must be cleared before columns; the layout named below then appends its
                // columns after the check-box column.
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();

                this.dataGridView1.Columns.Add(Ochk);
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("SalesInvoiceListZALDANO", ref this.dataGridView1);

                // Needs at least 46 columns from the layout. With fewer, this index throws and the
                // catch reports it after the columns have been added.
                dataGridView1.Columns[45].Width = 90;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where the customer list control opens, 380 pixels right and 92 pixels below the
        /// work group box, and which company, list layout section and customer account group it
        /// reads from.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 380;
                alstCustomer.Y_Axis = gbWork.Location.Y + 92;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same theme and user rights as the Activated handler. All data loading is
        /// left to activation.
        /// </summary>
        private void frmSalesInvoiceList_Load(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }

        /// <summary>
        /// The first item is a placeholder that is shown by default. The two sale types follow it.
        /// </summary>
        public void FillCashCredit()
        {
            try
            {
                this.cmbcash.Items.Clear();
                this.cmbcash.Items.Add("--Cash/Credit--");
                this.cmbcash.Items.Add("Cash Sale");
                this.cmbcash.Items.Add("Credit Sale");
                this.cmbcash.Text = this.cmbcash.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Writes one grid row per invoice at fixed column indexes set by AddColumns. When the data
        /// layer returns no invoices, the grid is left empty and neither the bill-wise fill nor the
        /// totals run.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dataGridView1.Rows.Clear();

                List<ABM6_Invoice.Defination.Invoice> myItems = new List<ABM6_Invoice.Defination.Invoice>();


                myItems = Program.ObjInvoiceDL.ReadAll_InvoiceList(ObjInvoiceFilter);


                double TotalAmt = 0;

                if (myItems.Count == 0)
                {
                }
                else
                {
                    for (int i = 0; i < myItems.Count; i++)
                    {
                        this.dataGridView1.Rows.Add();

                        // Cell 0 is the check box, cleared for each row. Cell 1 is a 1-based
                        // serial number whose tooltip holds the invoice id.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = i + 1;

                        dataGridView1.Rows[i].Cells[1].ToolTipText = myItems[i].Id__IM_Id.ToString();

                        dataGridView1[2, i].Value = myItems[i].Id__IM_Id;
                        // The invoice number is prefix-number, with -suffix added only when a
                        // suffix exists. For example, prefix INV and number 12 give INV-12, or
                        // INV-12-A with suffix A.
                        if (myItems[i].Suffix__IM_Suffix != null && myItems[i].Suffix__IM_Suffix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = myItems[i].Prefix__IM_Prefix + "-" + myItems[i].InvoiceNumber__IM_InvoiceNo + "-" + myItems[i].Suffix__IM_Suffix;
                        }
                        else
                        {
                            dataGridView1[3, i].Value = myItems[i].Prefix__IM_Prefix + "-" + myItems[i].InvoiceNumber__IM_InvoiceNo;
                        }
                        dataGridView1[4, i].Value = (myItems[i].Date__IM_Date).ToShortDateString();
                        dataGridView1[12, i].Value = myItems[i].ChallanNo__IM_ChallanNo;
                        dataGridView1[13, i].Value = myItems[i].OrderNo__IM_OrderNo;
                        dataGridView1[9, i].Value = myItems[i].CustomerId__IM_CustId;
                        dataGridView1[10, i].Value = myItems[i].CustName;
                        dataGridView1.Rows[i].Cells[10].ToolTipText = myItems[i].CustomerId__IM_CustId.ToString();

                        dataGridView1[11, i].Value = myItems[i].City;

                        dataGridView1[5, i].Value = myItems[i].LRNo__IM_LRNo;
                        // The LR date is written only when an LR number is present, so a row
                        // without one shows no default date.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                        {
                            dataGridView1[6, i].Value = myItems[i].LRDate__IM_LRDate.ToShortDateString();
                        }

                        dataGridView1[14, i].Value = myItems[i].AgentName;
                        dataGridView1[15, i].Value = myItems[i].AgentCommPer__IM_AgentCommPer;
                        dataGridView1[25, i].Value = myItems[i].CashCredit__IM_CashCredit;
                        dataGridView1[26, i].Value = myItems[i].TotalQuntityBill;
                        dataGridView1[27, i].Value = myItems[i].SalesAccName;
                        dataGridView1[29, i].Value = myItems[i].HasteName;
                        dataGridView1[30, i].Value = myItems[i].OtherRef__IM_OtherRef;
                        dataGridView1[31, i].Value = myItems[i].CustRefNo__IM_CustRefNo;
                        dataGridView1[33, i].Value = myItems[i].BaleNo__IM_BaleNo;
                        dataGridView1[34, i].Value = myItems[i].NoOFBale__IM_NoOfBale;
                        dataGridView1[35, i].Value = myItems[i].DeliveryAt__IM_DeliveryAt;
                        dataGridView1[36, i].Value = myItems[i].TransportName__IM_Transport;

                        // The bill amount cell is typed as double. A non-zero amount is stored as
                        // text and zero as the number 0. Calculate_BillTotal parses both forms.
                        dataGridView1.Rows[i].Cells[21].ValueType = typeof(double);
                        if (myItems[i].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[21, i].Value = myItems[i].BillAmt__IM_BillAmt.ToString();
                            TotalAmt += Convert.ToDouble(myItems[i].BillAmt__IM_BillAmt.ToString());
                        }
                        else
                        {
                            dataGridView1[21, i].Value = 0;
                        }

                        dataGridView1[22, i].Value = myItems[i].ReceivedAmount;
                        if (myItems[i].ReceivedDate.ToString() != "")
                        {
                            // A received date left at its default value formats as 01/01/0001 in a
                            // day/month/year culture and is then shown blank.
                            if (myItems[i].ReceivedDate.ToShortDateString() != "01/01/0001")
                            {
                                dataGridView1[23, i].Value = myItems[i].ReceivedDate.ToShortDateString();
                            }
                            else
                            {
                                dataGridView1[23, i].Value = "";
                            }

                        }

                        // The balance subtracts only the received amount, not the sales return. A
                        // bill of 1000 with 600 received shows 400.
                        dataGridView1[24, i].Value = myItems[i].BillAmt__IM_BillAmt - myItems[i].ReceivedAmount;
                        dataGridView1[38, i].Value = myItems[i].Remarks1__IM_Remarks1;

                        // Status code in cell 37: "T" (green) when received plus sales return
                        // equals the bill, or for a "Cash" sale; "P" (light blue) when some but
                        // not all is covered; "F" (pink) when nothing is received. For a bill of
                        // 1000, received 400 plus return 100 gives "P", and received 0 plus return
                        // 1000 gives "T".
                        if (myItems[i].ReceivedAmount + myItems[i].SRAmt == myItems[i].BillAmt__IM_BillAmt || myItems[i].CashCredit__IM_CashCredit == "Cash")
                        {

                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1[37, i].Value = "T";

                            // On paid rows only, the agent cell turns dark green when the
                            // commission has been generated and stays light green otherwise.
                            if (myItems[i].GenerateComm == "T")
                            {
                                dataGridView1.Rows[i].Cells[14].Style.BackColor = Color.Green;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[14].Style.BackColor = Color.LightGreen;
                            }
                        }
                        else if (myItems[i].ReceivedAmount + myItems[i].SRAmt > 0 && myItems[i].ReceivedAmount + myItems[i].SRAmt != myItems[i].BillAmt__IM_BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1[37, i].Value = "P";
                        }
                        else if (myItems[i].ReceivedAmount == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1[37, i].Value = "F";
                        }

                        // Overdue days count from the invoice date. With the payment-days box
                        // checked, only the days past the credit period count: an invoice 40 days
                        // old with 30 payment days shows 10, and one 25 days old shows 0.
                        // Unchecked, it shows 40.
                        TimeSpan ts = DateTime.Now - myItems[i].Date__IM_Date;
                        int differenceInDays;
                        differenceInDays = 0;
                        if (chkWithPymtDays.Checked == true)
                        {
                            if (ts.Days > myItems[i].PymtDays__IM_PymtDays)
                            {
                                differenceInDays = ts.Days - (int)myItems[i].PymtDays__IM_PymtDays;
                            }
                        }
                        else
                        {
                            differenceInDays = ts.Days;
                        }


                        // Paid rows get no overdue figure, so cell 42 stays empty for them.
                        if (dataGridView1[37, i].Value.ToString() != "T")
                        {
                            dataGridView1[42, i].Value = differenceInDays;
                        }
                        dataGridView1[39, i].Value = myItems[i].From__IM_From;
                        dataGridView1[40, i].Value = myItems[i].Remarks2__IM_Remarks2;
                        dataGridView1[41, i].Value = myItems[i].PymtDays__IM_PymtDays;
                        dataGridView1[43, i].Value = myItems[i].RcvdChallan__IM_RcvdChallan;
                        dataGridView1[44, i].Value = myItems[i].SRAmt;
                        dataGridView1[45, i].Value = myItems[i].VoucherNo;

                        // Invoices from a year other than Program.CurrentYear are tinted yellow in
                        // the number and date cells. The sales-return colouring below, which runs
                        // later, can overwrite cells 0, 3 and 4, but keeps the yellow on cell 1.
                        if (myItems[i].Year__IM_Year != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;

                        }
                        // Any sales return paints the first eight cells dark blue with white text.
                        // This overrides the status and year colours on those cells, except a
                        // yellow cell 1.
                        if (myItems[i].SRAmt > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            if (dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            if (dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                        }

                        // Runs last, so a received challan shows on the serial cell even over the
                        // sales-return colour, but not over the yellow of another year.
                        if (myItems[i].RcvdChallan__IM_RcvdChallan == "Y" && dataGridView1[1, i].Style.BackColor != Color.LightYellow)
                        {
                            dataGridView1[1, i].Style.BackColor = Color.LightSeaGreen;
                        }


                    }
                    // Both follow-up steps run after all invoice rows exist. The totals step
                    // treats the last grid row as the totals row.
                    FillGV_BYBillWise();

                    Calculate_BillTotal();

                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers the visible rows from 1 and sums the bill amount (21), quantity (26), received
        /// (22) and balance (24) columns into the last row, which is left out of the loop. Hidden
        /// rows keep their old serial and are not counted. For example, visible, hidden, visible
        /// rows are numbered 1, unchanged, 2.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int Rows = dataGridView1.Rows.Count;

                double DAmTotal1 = 0;
                double Total1 = 0;
                double ReciveAmount1 = 0;
                double Remain1 = 0;
                int SrNo = 0;
                for (int i = 0; i < Rows - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = SrNo + 1;

                        // Empty or null cells are skipped rather than counted as zero, so a row
                        // without a value adds nothing to that total.
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {

                            DAmTotal1 = DAmTotal1 + double.Parse(dataGridView1[21, i].Value.ToString());
                        }
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                        {

                            Total1 = Total1 + double.Parse(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                        {

                            ReciveAmount1 = ReciveAmount1 + double.Parse(dataGridView1[22, i].Value.ToString());
                        }
                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {

                            Remain1 = Remain1 + double.Parse(dataGridView1[24, i].Value.ToString());
                        }
                        SrNo++;
                    }

                }

                // The totals are written as text into the last row, which is then coloured with
                // the program-wide last-row colours.
                dataGridView1[21, Rows - 1].Value = DAmTotal1.ToString();
                dataGridView1[26, Rows - 1].Value = Total1.ToString();
                dataGridView1[22, Rows - 1].Value = ReciveAmount1.ToString();
                dataGridView1[24, Rows - 1].Value = Remain1.ToString();
                dataGridView1.Focus();

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }


        }





    }
}

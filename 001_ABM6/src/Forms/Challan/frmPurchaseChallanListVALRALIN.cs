/*
 * Lists purchase challans in a grid and acts on the ticked or current row. Rows can be filtered by
 * period, challan number or range, supplier or agent, transport, city, LR number, supplier invoice
 * number, amount range and user. Activated sets up the columns and filter controls, then calls
 * Fill_InviceGridView, which copies the controls into ObjInvoiceFilter and passes it to FillGV.
 * FillGV writes one row per challan, FillGV_BYBillWise hides rows by paid status, and
 * Calculate_BillTotal renumbers the visible rows and writes sums into the last grid row. The
 * handlers read cells by fixed column index: 2 is the id, 7 the account id, 21 the received
 * quantity and 36 the cleared flag. GvId and intRow carry the chosen record from a handler to
 * DELETE_Function, or to the next Activated, which then reloads only that row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.Challan
{
    public partial class frmPurchaseChallanListVALRALIN : Form
    {
        #region  << Data Members >>
        public long InvoiceId = 0;
        /// <summary>
        /// Id of the challan last picked by Edit, View, Supp, Delete or a print routine. A nonzero
        /// value together with intRow &gt;= 0 makes the next Activated reload only that row and
        /// then reset this to 0.
        /// </summary>
        public long GvId = 0;
        public string UpdateFlag = "A";
        public int UpdateId = 0;
        /// <summary>
        /// Grid row index paired with GvId; -1 means no row is pending. Handlers set it from the
        /// current row or, through Get_Selected_Invoices, from the last ticked row they counted.
        /// </summary>
        public int intRow = -1;
        public string DataField = "";
        public string DataValue = "";
        public string InvoiceType = "";
        /// <summary>
        /// Copy label passed to the report-table insert for each challan. It is "Original" for
        /// every print flag except "Invoice", which takes it from the selected cmbInvoiceType item.
        /// </summary>
        public string Originaldup = "";
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Comma-separated ids of the ticked visible rows, built by Get_Selected_Invoices and
        /// passed to the purchase forms opened from this list. Activated empties it after each full
        /// refill.
        /// </summary>
        private string strInvoicesList = "";

        /// <summary>
        /// Data layer for purchase challans, built once per form from the shared company connection
        /// and global settings. Every challan read, delete and report-table write in this form goes
        /// through this object.
        /// </summary>
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        
        /// <summary>
        /// While this is "F", CmbUser_SelectedIndexChanged does nothing, so refilling the user
        /// combo during Activated does not start a second grid load. Activated sets it to "T" at
        /// the end.
        /// </summary>
        public string FilterFlag = "F";  //Used to restrict Invoice fill on User_ID Change
        /// <summary>
        /// A single filter object is reused for every search, and Fill_InviceGridView reassigns its
        /// fields from the controls before each FillGV call.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();

        /// <summary>
        /// The tick column is kept as a field so AddColumns can add the same instance back as
        /// column 0 after clearing the grid. Its cells hold 1 for ticked and 0 for unticked, and
        /// the handlers read them through Convert.ToBoolean.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        #endregion

        #region << Constructors >>
        public frmPurchaseChallanListVALRALIN()
        {
            // Builds the controls only. No data is read here; the grid is first filled when the
            // form is activated.
            InitializeComponent();
        }
        #endregion

        #region << Events >>

        #region << ALL Procedures >>
        /// <summary>
        /// Applies the theme and the user-rights state to the controls and logs the start and end.
        /// Data loading is left to the Activated handler, which runs after Load.
        /// </summary>
        private void frmPurchaseChallanListVALRALIN_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);              // First Call........   
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                // Every handler in this form builds the same error text from the form name, method
                // name, exception message and exception source. It shows that text, writes it to
                // the exception log and returns without rethrowing, so the form stays open.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the Print Preview tick from the PrintPreview key in the SalesInvoiceList section of
        /// the company INI file. "T" ticks the box and "F" clears it. Any other value, including
        /// the empty default, leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strOption;
                strOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");

                if (strOption == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strOption == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Runs each time the form gains focus, so it also runs when the user comes back from the
        /// edit form. If an edit left GvId and intRow set, only that row is reloaded. Otherwise the
        /// columns, combos, period and options are rebuilt from the INI settings and the whole grid
        /// is refilled.
        /// </summary>
        private void frmPurchaseChallanListVALRALIN_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // GvId is reset after the single-row reload. The next activation, for example
                // after switching windows, then does a full rebuild and does not reload the same
                // row again.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_Fill_GridView(GvId, intRow);
                    GvId = 0;
                }
                else
                {
                    // FilterFlag is set to "F" while the combos are refilled, so CmbUser's change
                    // event cannot start a load before the filters are ready.
                    FilterFlag = "F";
                    AddColumns();
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Supplier");
                    cmbFilter.Items.Add("Supp Agent");
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    // AcceptButton makes Enter run the filter. CancelButton makes Escape close the
                    // form through btnCancel_Click.
                    AcceptButton = btnFilter;
                    Fill_InvoiceType();
                    With_Address_CheckBox();
                    CancelButton = btnCancel;

                    // Period defaults to "D" and PeriodDays to 7 when the PurchaseChallanList keys
                    // are missing. A PeriodDays value that is not a whole number throws in
                    // int.Parse, and the rest of the rebuild is skipped for the catch.
                    string strInitialDateFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseChallanList", "Period", "D");
                    int intDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseChallanList", "PeriodDays", "7"));

                    // With "M", the period control is set to today and left in MONTHWISE mode. In
                    // this branch cmbPaidType and the Print Preview tick are not refilled.
                    if (strInitialDateFlag == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {

                        amPeriod.Period = "DATEWISE";

                        string month = DateTime.Now.Month.ToString();
                        string year = DateTime.Now.Year.ToString();

                        //Days
                        int i = DateTime.Now.Day;

                        string str;
                        // Worked example with intDays 7: on the 20th the start date is the 13th of
                        // this month. On the 5th, 5 is not greater than 7, so the start falls back
                        // to the 1st. The window never reaches into the previous month.
                        if (i > intDays)
                        {
                            str = ((i - (intDays)) + "/" + month + "/" + year);
                            
                        }
                        else
                        {
                            str = ("01" + "/" + month + "/" + year);
                        }

                        // The date string is in day/month/year order and is read with that pattern.
                        amPeriod.FromDate = DateTime.ParseExact(str, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                        
                        // The first entry is the exact text FillGV_BYBillWise compares against to
                        // show every row, so the two must stay the same.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                        
                        Fill_PrintPreview_CheckBox();
                        
                    }

                    // The user and print combos are filled before the grid is loaded. The filter
                    // therefore reads CmbUser as the "User" placeholder and sends user id 0.
                    Fill_ComboUser();
                    Fill_ComboPrint();
                    Fill_InviceGridView();
                    strInvoicesList = "";
                }
                // FilterFlag becomes "T" only after the load, so from here on picking a user
                // reloads the grid.
                amPeriod.Focus();
                FilterFlag = "T";
            
                // The shared context menu is cleared and refilled on every activation so its items
                // call this form's handlers. It is then attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Supplier", Properties.Resources.Supplier, btnSupp_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Purchase", Properties.Resources.Purchase, btndirectInvoice_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, BtnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrint_Click_1);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;


                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies each filter control into ObjInvoiceFilter and hands the filter to FillGV. The
        /// controls covered are period, city, challan number range, account type and id, LR number,
        /// supplier invoice number, amount range, transport and user. A reversed amount range stops
        /// with a message before anything is loaded.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                string strFromList;
                Int64 intId = 0;
                DateTime dt;

                // The period goes into the filter as DateTime values and is also kept in strSDate
                // and strEDate as yyyy-MM-dd text.
                dt = amPeriod.FromDate;
                strSDate = dt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dt;

                dt = amPeriod.ToDate;
                strEDate = dt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dt;

                //Filter City

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string frominvno = "0";
                string toinvno = "0";
                // The challan number box holds one number or a range "a-b". Both ends are turned
                // into stored numbers through GetInvoiceNumber, and InvoiceNo keeps the raw text.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string inviceno = txtInvoiceNo.Text.ToString();
                    if (inviceno.Contains("-"))
                    {

                        int strLength = inviceno.Length;
                        int index = inviceno.IndexOf("-");
                        // Worked example: "-7" has the dash at index 0, so from stays "0" and to
                        // becomes "7". "7-" leaves to at "0", and the swap below turns it into the
                        // range 0 to 7.
                        if (index > 0) frominvno = inviceno.Substring(0, index);
                        if (strLength != index + 1) toinvno = inviceno.Substring(index + 1);


                        string invtemp = "";
                        // Worked example: "12-5" gives from 12 and to 5, which are swapped so the
                        // range becomes 5 to 12. A side that does not parse throws, and the catch
                        // shows the error with no load.
                        if (Int64.Parse(frominvno) > Int32.Parse(toinvno))
                        {
                            invtemp = (frominvno);
                            frominvno = toinvno;
                            toinvno = invtemp;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanPDL.GetInvoiceNumber(Int64.Parse(frominvno));
                        ObjInvoiceFilter.strEndNum = ObjChallanPDL.GetInvoiceNumber(Int64.Parse(toinvno));
                    }
                    else
                    {
                        // A single number is used as both ends of the range, so exactly one
                        // challan number is searched.
                        frominvno = txtInvoiceNo.Text;
                        toinvno = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanPDL.GetInvoiceNumber(Int64.Parse(frominvno));
                        ObjInvoiceFilter.strEndNum = ObjChallanPDL.GetInvoiceNumber(Int64.Parse(toinvno));

                    }
                }
                else
                {
                    // With an empty box InvoiceNo is set to "", and strStartNum and strEndNum keep
                    // whatever the previous search left in the reused filter.
                    strFromList = "";
                    ObjInvoiceFilter.InvoiceNo = strFromList;
                }


                // cmbFilter tells the data layer whether SelId below is a supplier or a supplier
                // agent.
                strFromList = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strFromList;

                // SelId is the account picked in the popup list; 0 is its designer default.
                intId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = intId;

                if (txtLrNo.Text.Length > 0)
                {

                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();

                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                // The supplier invoice number is passed as typed, including an empty string.
                ObjInvoiceFilter.CustRefNo = txtPurcInvNo.Text.ToString();

                // A lone "." counts as no bound and sends -1, the same value sent for an empty
                // box. KeyPressValidation accepts a dot as the first character, which is how this
                // text can occur.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == "." )
                    {
                        ObjInvoiceFilter.AmountFrom =  double.Parse("-1");

                    }
                    else
                    {
                        // When from is greater than to, a message is shown and the grid is not
                        // refilled.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            // Worked example: from 500 and to 200 shows this message, focuses the
                            // From box and returns, so the grid keeps its previous rows.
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
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());

                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = double.Parse("-1");

                    }
                }
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = double.Parse("-1");

                    }
                    else
                    {

                        // With both boxes filled, reaching this point means the From check above
                        // passed, so To is not below From and AmountTo takes the typed value.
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
                        ObjInvoiceFilter.AmountTo = double.Parse("-1");

                    }
                }

                // An empty transport box sends "", the same as for city and LR number above.
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();

                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }


                // Select All is cleared because FillGV rebuilds every row with its tick at 0.
                chkSelectAll.Checked = false;
                // The first CmbUser item is the "User" placeholder with value 0. Any other
                // selected entry passes its stored user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;

                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                // Every branch above that did not return ends here with the filter fully assigned.
                FillGV(ObjInvoiceFilter);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns: the tick column first, then the saved layout named
        /// PurchaseChallanList through AmiGridView. The fill code writes cells by index up to 36,
        /// so the layout must supply the columns in that order. Column 36 holds the cleared flag
        /// and is hidden.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Rows are cleared before columns.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("PurchaseChallanList", ref dataGridView1);

                dataGridView1.AllowUserToDeleteRows = false;
                // The cleared flag is kept in the row for the checks in Edit, Delete, Supp and the
                // purchase buttons, but is not shown.
                dataGridView1.Columns[36].Visible = false;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads WithAddress from the SalesInvoiceList section of the company INI file. "T" selects
        /// With Address and "F" selects Without Address. Any other value keeps the current choice,
        /// which at start is the designer's With Address.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strOption;
                strOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");

                if (strOption.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (strOption.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbInvoiceType with copy types listed in the INI, unless InvTypeOption is "T". In
        /// that case the combo is hidden and left unfilled.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string strInvoiceOp;
                string strInvoiceType;
                // The array has ten slots, so an InvoiceTypeCount above 10 throws an index error.
                // The catch reports it and the combo keeps only the first ten entries.
                string[] strArrInvoiceTypes = new string[10];
                string strCopyType;
                string strInvoiceCopy;
                string strInvoiceCount;

                strInvoiceOp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (strInvoiceOp.ToString() == "T")
                {
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    cmbInvoiceType.Visible = true;
                    strInvoiceCount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();
                    // InvoiceTypeCount is parsed on every pass of the loop. An empty or
                    // non-numeric value throws before any item is added.
                    for (int i = 0; i < int.Parse(strInvoiceCount.ToString()); i++)
                    {
                        strInvoiceType = "InvoiceType" + i.ToString();
                        strArrInvoiceTypes[i] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", strInvoiceType, "");
                        // Each entry has the form "first,rest". Worked example: "Original,InvA"
                        // gives strCopyType "Original" and the remainder "InvA". An entry with no
                        // comma makes IndexOf return -1, and Substring throws.
                        strCopyType = strArrInvoiceTypes[i].Substring(0, strArrInvoiceTypes[i].IndexOf(','));
                        strArrInvoiceTypes[i] = strArrInvoiceTypes[i].Substring(strArrInvoiceTypes[i].IndexOf(',') + 1, (strArrInvoiceTypes[i].Length - strCopyType.Length - 1));
                        strInvoiceCopy = strArrInvoiceTypes[i];
                        // The print code later reads the selected item's Text as the copy label,
                        // and its Text2 plus ".rpt" as the report file name.
                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(strCopyType, 0, strArrInvoiceTypes[i], 0));
                    }
                    // With a count of 0 no item exists, and reading Items[0] throws into the
                    // catch.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies fixed widths, shows columns 1 to 4, and sets the row colours: white rows, pink
        /// alternating rows and blue selection with white text.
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
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the challan in the GST challan form in "Edit" mode. When CurrentRowFlag is "T",
        /// the record is the one ticked row; otherwise it is the current row. Challans with a
        /// received quantity or the cleared flag are refused.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref i, ref GvId);
                    // Get_Selected_Invoices stops counting at 2, so i is 0, 1 or 2 here. With 0 or
                    // 2, every row is unticked and focus goes back to the grid.
                    if (i > 1 || i == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int h = 0; h <dataGridView1.Rows.Count; h++)
                        {
                            dataGridView1[0, h].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus moves to the tick cell of the current row, where CellEnter makes
                        // the grid editable again.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    // The last grid row is the totals row written by Calculate_BillTotal, so
                    // choosing it does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 holds the challan id written by FillGV.
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());

                    }
                    else
                    {
                        return;
                    }
                }
                double balamt = 0;
                // Column 21 is the received quantity. Any value above zero means goods were
                // received against the challan, and editing is refused.
                if (dataGridView1[21, intRow].Value != null && dataGridView1[21, intRow].Value.ToString() != "")
                {
                    balamt = Convert.ToDouble(dataGridView1[21, intRow].Value.ToString());

                }
                if (balamt > 0)
                {
                    MessageBox.Show("you Can not Edit This Record.. ", "Message", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Column 36 is the cleared flag; "T" also refuses editing and is written to the
                // log.
                if (dataGridView1[36, intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string inv = dataGridView1[3, intRow].Value.ToString();

                // The log line records both the id and the displayed "prefix-number" text.
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + inv);
                // GvId and intRow stay set after this form opens. When focus comes back, the
                // Activated handler reloads just this row from the database.
                frmPurchaseChallanGSTNew frm = new frmPurchaseChallanGSTNew();

                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = MdiParent;
                // The edit form is modeless, so this handler returns as soon as the data is loaded
                // into it.
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form, which also runs the FormClosed handler; Escape reaches here through
        /// CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rereads one challan by id and rewrites the cells of row i, then recomputes the totals.
        /// Column 20 is written from Mtrs here. Columns 10, 19, 22 to 29 and 35 are not touched.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id, int i)
        {
            try
            {
                ABM6_Challan.Defination.PChallan Objinvoice = new ABM6_Challan.Defination.PChallan();
                Objinvoice = ObjChallanPDL.Read_Challan(Id);

                // Same "prefix-number" form as FillGV writes. btnTransport_Click later splits this
                // text at the first dash.
                dataGridView1[3, i].Value = Objinvoice.Prefix__IM_Prefix + "-" + Objinvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                dataGridView1[4, i].Value = Objinvoice.Date__IM_Date;
                dataGridView1[5, i].Value = Objinvoice.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = Objinvoice.CustRefNo__IM_CustRefNo;
                dataGridView1[7, i].Value = Objinvoice.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = Objinvoice.CustName;
                dataGridView1[9, i].Value = Objinvoice.City;
                dataGridView1[11, i].Value = Objinvoice.AgentName;
                dataGridView1[12, i].Value = Objinvoice.HasteId__IM_HasteId;
                // A null supplier-agent name, or a zero bill amount below, leaves the old cell
                // value in place.
                if (Objinvoice.HasteName != null)
                {
                    dataGridView1[13, i].Value = Objinvoice.HasteName;
                }
                dataGridView1[14, i].Value = Objinvoice.ChallanNo__IM_ChallanNo;
                dataGridView1[15, i].Value = Objinvoice.ChallanDate__IM_ChallanDate;
                dataGridView1[16, i].Value = Objinvoice.TransportName__IM_Transport;
                if (Objinvoice.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, i].Value = Objinvoice.BillAmt__IM_BillAmt;
                }
                dataGridView1[18, i].Value = Objinvoice.CashCredit__IM_CashCredit;                
                dataGridView1[30, i].Value = Objinvoice.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = Objinvoice.NoOFBale__IM_NoOfBale;
                dataGridView1[20, i].Value = Objinvoice.Mtrs;
                dataGridView1[21, i].Value = Objinvoice.RcvdQty;
                dataGridView1[32, i].Value = Objinvoice.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, i].Value = Objinvoice.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = Objinvoice.Remarks2__IM_Remarks2;
                // A cleared challan turns its row green. A row that is no longer cleared keeps any
                // colour it had.
                dataGridView1[36, i].Value = Objinvoice.Cleared__IM_Cleared;
                if (dataGridView1[36, i].Value.ToString() == "T")
                {
                    // This sets the back colour for row i alone.
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Green;
                }

                // Totals are rebuilt from the grid so the changed row's amounts and quantities are
                // included.
                Calculate_BillTotal();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the grid and writes one row per challan returned by ReadAll_ChallanList_VALRALIN
        /// for the filter. Column 0 starts unticked. Column 1 holds a running number with the id as
        /// its tooltip, column 2 the id, and column 3 "prefix-number". The later columns map the
        /// challan fields used by the handlers.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            dataGridView1.Rows.Clear();
            try
            {
                dataGridView1.Rows.Clear();
                
                List<ABM6_Challan.Defination.PChallan> LstChallan = new List<ABM6_Challan.Defination.PChallan>();
                LstChallan = ObjChallanPDL.ReadAll_ChallanList_VALRALIN(ObjInvoiceFilter);
                double dblBillAmt = 0;
                // When the data layer returns no challans, the totals are worked out for the
                // empty grid and the method returns.
                if (LstChallan.Count == 0)
                {
                    Calculate_BillTotal();
                    return;
                }
                // Row i of the grid matches LstChallan[i] because rows are added one at a time, in
                // list order.
                for (int i = 0; i < LstChallan.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = (i + 1);
                    dataGridView1.Rows[i].Cells[1].ToolTipText = LstChallan[i].Id__IM_Id.ToString();
                    dataGridView1[2, i].Value = LstChallan[i].Id__IM_Id;
                    // Worked example: prefix "PC" and number 104 give "PC-104".
                    dataGridView1[3, i].Value = LstChallan[i].Prefix__IM_Prefix + "-" + LstChallan[i].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[4, i].Value = LstChallan[i].Date__IM_Date;
                    dataGridView1[5, i].Value = LstChallan[i].LRNo__IM_LRNo;
                    dataGridView1[6, i].Value = LstChallan[i].CustRefNo__IM_CustRefNo;
                    dataGridView1[7, i].Value = LstChallan[i].CustomerId__IM_CustId;
                    dataGridView1[8, i].Value = LstChallan[i].CustName;
                    // The supplier name cell shows the supplier id as its tooltip.
                    dataGridView1.Rows[i].Cells[8].ToolTipText = LstChallan[i].CustomerId__IM_CustId.ToString();
                    dataGridView1[9, i].Value = LstChallan[i].City;
                    dataGridView1[11, i].Value = LstChallan[i].AgentName;
                    dataGridView1[12, i].Value = LstChallan[i].HasteId__IM_HasteId;
                    dataGridView1[13, i].Value = LstChallan[i].HasteName;

                    dataGridView1[14, i].Value = LstChallan[i].ChallanNo__IM_ChallanNo;
                    dataGridView1[15, i].Value = LstChallan[i].ChallanDate__IM_ChallanDate;
                    dataGridView1[16, i].Value = LstChallan[i].TransportName__IM_Transport;
                    // A zero bill amount leaves column 17 empty, and Calculate_BillTotal skips
                    // empty cells when summing.
                    if (LstChallan[i].BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[17, i].Value = LstChallan[i].BillAmt__IM_BillAmt;
                        dblBillAmt = dblBillAmt + Convert.ToDouble(LstChallan[i].BillAmt__IM_BillAmt.ToString());
                    }
                    dataGridView1[18, i].Value = LstChallan[i].CashCredit__IM_CashCredit;
                    dataGridView1[20, i].Value = LstChallan[i].TotalQty;
                    dataGridView1[21, i].Value = LstChallan[i].RcvdQty;
                    // Rows with a received quantity get their tick, serial and number cells
                    // tinted. The same condition refuses Edit and Delete.
                    if (LstChallan[i].RcvdQty > 0)
                    {
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.LightSeaGreen;
                        dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.LightSeaGreen;
                        dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.LightSeaGreen;
                    }

                    dataGridView1[30, i].Value = LstChallan[i].BaleNo__IM_BaleNo;
                    dataGridView1[31, i].Value = LstChallan[i].NoOFBale__IM_NoOfBale;
                    dataGridView1[32, i].Value = LstChallan[i].DeliveryAt__IM_DeliveryAt;
                    dataGridView1[33, i].Value = LstChallan[i].Remarks1__IM_Remarks1;
                    dataGridView1[34, i].Value = LstChallan[i].Remarks2__IM_Remarks2;
                    // Column 35 receives Remarks1 again, the same value written to column 33.
                    dataGridView1[35, i].Value = LstChallan[i].Remarks1__IM_Remarks1;
                    dataGridView1[36, i].Value = LstChallan[i].Cleared__IM_Cleared;
                    // Cleared challans get a light green row. The cleared flag also drives the
                    // paid-type filter and refuses Edit, Delete, Supp and purchase generation.
                    if (LstChallan[i].Cleared__IM_Cleared == "T")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;

                    }
                }



                // Paid-type visibility is applied before the totals, so Calculate_BillTotal
                // numbers and sums only the rows still shown.
                FillGV_BYBillWise();
                Calculate_BillTotal();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes challan GvId through the data layer, then removes row intRow and recomputes the
        /// totals. Both values must already be set by btnDelete_Click. If the delete throws, the
        /// row stays and the error is shown.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjChallanPDL.DeleteChallan(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed by index, so intRow must still point at the same row as when
                // the delete was confirmed.
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks every row but the last. Each visible row is unticked and renumbered from 1, and
        /// its columns 20, 21, 17, 26 and 28 are summed into the last row, which gets "Total" in
        /// column 3. Worked example: quantities 10, 5 (hidden) and 7, plus the totals row, give
        /// serial numbers 1 and 2 and a quantity total of 17.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                // Any exception, such as a cell that double.Parse cannot read, is swallowed with
                // no message and no log. The totals row is then left as far as it was written.
                int i = dataGridView1.Rows.Count;
                double dblQty = 0;
                double dblrecQty = 0;
                double damt = 0;
                double cAmt = 0;
                double intTotCount = 0;
                int cnt = 0;
                // Stopping at i-1 keeps the totals row out of its own sums. With an empty grid, i
                // is 0 and the write into row -1 below throws into the silent catch.
                for (int t = 0; t < i-1; t++)
                {
                    if (dataGridView1.Rows[t].Visible)
                    {
                        dataGridView1[0, t].Value = 0;
                        // Serial numbers count only visible rows, so the numbering stays
                        // continuous after rows are hidden.
                        dataGridView1[1, t].Value = (cnt + 1);
                        if (dataGridView1[20, t].Value != null)
                        {
                            dblQty = dblQty + double.Parse(dataGridView1[20, t].Value.ToString());
                        }
                        if (dataGridView1[21, t].Value != null)
                        {
                            dblrecQty =dblrecQty+ double.Parse(dataGridView1[21, t].Value.ToString());
                        }
                        if (dataGridView1[17, t].Value != null)
                        {
                            cAmt = cAmt + double.Parse(dataGridView1[17, t].Value.ToString());
                        }
                        if (dataGridView1[26, t].Value != null)
                        {
                            damt = damt + double.Parse(dataGridView1[26, t].Value.ToString());
                        }
                        if (dataGridView1[28, t].Value != null)
                        {
                            intTotCount = intTotCount + double.Parse(dataGridView1[28, t].Value.ToString());
                        }
                        cnt = cnt + 1;
                    }
                }

                dataGridView1[20, i - 1].Value = dblQty.ToString();
               
                dataGridView1[21, i - 1].Value = dblrecQty.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 1].Value = "Total";
                dataGridView1[17, dataGridView1.Rows.Count - 1].Value = cAmt;
                dataGridView1[26, i - 1].Value = damt;
                dataGridView1[28, i - 1].Value = intTotCount;
                dataGridView1.Focus();
                // The totals row takes the shared last-row colour defined in Program.
                dataGridView1.Rows[dataGridView1.Rows.Count-1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Deletes one challan after confirmation. The selection rules are the same as
        /// btnEdit_Click: one ticked row when CurrentRowFlag is "T", otherwise the current row,
        /// never the totals row. Challans with a received quantity or the cleared flag are refused.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                double balamt = 0;
                int i = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref i, ref GvId);
                    // A count of 0 or 2, where 2 means two or more, unticks every row and returns
                    // focus to the grid.
                    if (i > 1 || i == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int h = 0; h < dataGridView1.Rows.Count; h++)
                        {
                            dataGridView1[0, h].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());

                    }
                    else
                    {
                        return;
                    }
                }
                // Column 21 is the received quantity. An empty or null cell counts as 0, so the
                // delete is allowed.
                if (dataGridView1[21, intRow].Value != null && dataGridView1[21, intRow].Value.ToString() != "")
                {
                    balamt = Convert.ToDouble(dataGridView1[21, intRow].Value.ToString());

                }
                if (balamt > 0)
                {
                    LogMessage = "You can not delete this Record";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // Cleared challans are refused, and the refusal is written to the log.
                if (dataGridView1[36, intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string nm = dataGridView1[3, intRow].Value.ToString();
                // Only Yes runs DELETE_Function; No only writes the choice to the log.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + nm + " Record", "Delete", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked visible challans with the "Challan" flag. Afterwards every row and
        /// Select All are unticked, whether or not anything printed.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int i = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int t = 0; t < i; t++)
                {
                    dataGridView1[0, t].Value = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the ticked challans to the report table in one call, as a comma-joined id list
        /// with a Y or N address flag, then prints or previews a report chosen by PrintFlag. It
        /// counts ticked rows without checking visibility, and it reads InvTypeOption from the
        /// SalesInvoiceList section.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string strIsMultipleInvType = "";
                string strInvoices = "";
                List<Int64> lstInvID = new List<Int64>();
                DataGridViewRow selRow = new DataGridViewRow();
                // With no current row, selRow is null and reading Index throws into the catch.
                selRow = dataGridView1.CurrentRow;
                intRow = selRow.Index;
                for (int i = 0; i < intCount; i++)
                {
                    // Ticked rows add their id to the list. For unticked rows GvId is set to the
                    // current row's id.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        lstInvID.Add(Int64.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                    else
                    {
                        GvId = Convert.ToInt64(dataGridView1[2, selRow.Index].Value.ToString());
                    }
                }

                int intSelRecs = lstInvID.Count;

                // The report table is cleared first, before checking whether anything is ticked,
                // so an empty selection still clears it.
                int intRet = ObjChallanPDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                strIsMultipleInvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strIsMultipleInvType.ToString() == "T")
                    {
                        // strInvoices is still empty here, so with multiple invoice types on, an
                        // empty Originaldup ends the print at this point.
                        if (Originaldup == "" && strInvoices == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // With a single invoice-type setup, the combo gives both the copy label
                        // and the report file name.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        strInvoices = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int i = 0; i < intSelRecs; i++)
                {
                    Int64 InvId = Convert.ToInt64(lstInvID[i].ToString());
                    // For Challan and Packing Slip prints without With Rate ticked, "False" is set
                    // on a local Invoice object. That object is not passed to the inserts below.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                }
                // This check runs after the report table was cleared and the settings were read.
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The address flag is 'N' only when Without Address is chosen and With Address is
                // not; otherwise it is 'Y'.
                intRet = ObjChallanPDL.Insert_Data_In_RptInvoice(string.Join(",", lstInvID), (OptWithAddress.Checked == false && optWithoutAdd.Checked == true) ? 'N' : 'Y');
                if (intSelRecs != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer objRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        objRptViewer.ReportName = "ChallanNew.rpt";
                        strInvoices = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objRptViewer.ReportName = "TransportChallan.rpt";
                        strInvoices = "TransportChallan.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        objRptViewer.ReportName = "InvoiceList.rpt";
                        strInvoices = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objRptViewer.ReportName = "ChallanNew.rpt";
                        strInvoices = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Any other flag, such as "Invoice", uses the file name set from
                        // cmbInvoiceType above.
                        objRptViewer.ReportName = strInvoices.ToString();
                    }
                    objRptViewer.ReportPath = Program.oGlobal.RptPath;
                    // The report is given three parameters, but only the first slot is filled,
                    // with this machine's id.
                    objRptViewer.ParameterFieldCount = 3;
                    string[] val = new string[10];
                    val[0] = Program.oGlobal.MacId.ToString();
                    // With Print Preview unticked, the report goes straight to the printer through
                    // the static helper. With it ticked, the viewer form opens instead.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvoices, Program.oGlobal.RptPath, 3, val);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        objRptViewer.Show();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of ticked, visible rows as one comma-separated string, and their count
        /// through intSelRecs. Worked example: ticks on ids 15 and 22 give "15,22" and a count of
        /// 2. No ticks give "" and 0. An exception gives null after the error is shown.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string strInvIDs = "";
                intSelRecs = 0;
                for (int i = 0; i < intCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 intId = 0;
                        // Hidden rows are skipped even when ticked, so rows filtered out by paid
                        // type are never included.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            intId = Int64.Parse(dataGridView1[2, i].Value.ToString());
                            strInvIDs = strInvIDs + intId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the comma added after the last id.
                    strInvIDs = strInvIDs.Substring(0, strInvIDs.Length - 1);
                }
                else
                {
                    strInvIDs = "";
                }
                return strInvIDs;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints one transport challan for all ticked rows. They must share the supplier id in
        /// column 7 and the transport in column 16. The first ticked row sets both reference
        /// values, and its id goes to the data layer together with the list of challan numbers.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                string strInvoices = "";
                Int32 intSelRecs = 0;
                strInvoices = Get_Selected_Invoices(ref intSelRecs);
                // Nothing ticked and visible means nothing is printed and the report table is not
                // touched.
                if (strInvoices == "")
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // 'Y' is kept when neither address option is checked.
                char strWithAdd = 'Y';

                if (OptWithAddress.Checked)
                {
                    strWithAdd = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    strWithAdd = 'N';
                }


               int  count = dataGridView1.Rows.Count;

               int j = 0;
               Int64 tocust = 0;
               Int64 intId = 0;
               string strInvNos = "";
               string transport = "";
               string invno = "";
               // This loop reads every ticked row, hidden or not, so a ticked hidden row is
               // compared and listed too.
               for (int i = 0; i < count; i++)
               {
                   if (Convert.ToBoolean(dataGridView1[0, i].Value))
                   {
                      invno = "";
                       if (j == 0)
                       {
                           tocust = Convert.ToInt64(dataGridView1[7, i].Value.ToString());
                           transport = dataGridView1[16, i].Value.ToString();
                           intId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                       }

                       // A ticked row with a different supplier stops the print before the report
                       // table is changed.
                       if (tocust != Convert.ToInt64(dataGridView1[7, i].Value.ToString()))
                       {
                           MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                           return;
                       }
                       if (transport != dataGridView1[16, i].Value.ToString())
                       {
                           MessageBox.Show("Select Same Transport", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                           return;
                       }
                       invno = dataGridView1[3, i].Value.ToString();
                       // Worked example: "PC-104" becomes "104" by keeping what follows the first
                       // dash. A number with no dash is used whole.
                       if (invno.Contains('-'))
                       {
                           int index = invno.IndexOf('-');
                           invno = invno.Substring((index + 1), (invno.Length - (index + 1)));
                           
                       }
                       strInvNos = strInvNos + invno + ",";
                       j++;
                   }
               }

               // Because of the early return above, strInvoices is never empty here, so the
               // trailing comma is always removed. For example, "104,105," becomes "104,105".
               if (strInvoices != "")
               {
                   strInvNos = strInvNos.Substring(0, strInvNos.Length - 1);
               }

                int intRet;

                intRet = ObjChallanPDL.Delete_rpt_invoice(0);
                // A single insert covers the whole group. It gets the first row's id, the challan
                // numbers, the count of visible ticked rows and the address flag.
                intRet = ObjChallanPDL.Insert_SingleData_In_RptInvoice(intId, strInvNos, intSelRecs, strWithAdd);

                string strInvoice = "";
                ABM_6.Reports.Master.rptViewerCustomer objRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                objRptViewer.ReportName = "TransportChallan.rpt";
                strInvoice = "TransportChallan.rpt";
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                objRptViewer.ParameterFieldCount = 3;
                string[] val = new string[10];
                val[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvoice, Program.oGlobal.RptPath, 3, val);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    objRptViewer.Show();
                }

                // Ticks are cleared after printing so the next action starts with nothing
                // selected.
                int icount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int t = 0; t < icount; t++)
                {
                    dataGridView1[0, t].Value = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }  
        }

        /// <summary>
        /// Reloads the grid from the current filters; Enter reaches here through AcceptButton.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the account popup opens. It sets the popup's position relative to gbMain,
        /// its size, its settings section and the account group to list. The group is the supplier
        /// group or the supplier agent group, chosen from cmbFilter. Any other cmbFilter text
        /// leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbMain.Location.X + 465;
                alstFilter.Y_Axis = gbMain.Location.Y + 90;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Supplier")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Supp Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpSupplierAgent.ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an account reloads the grid at once with the new SelId.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region <<Filter Events>>

        /// <summary>
        /// Prints the ticked visible challans with the "Packing Slip" flag, which uses
        /// ChallanNew.rpt and sends "False" remarks when With Rate is unticked. Afterwards all
        /// ticks are cleared.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int i = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int t = 0; t < i; t++)
                {
                    dataGridView1[0, t].Value = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as btnPrint_Click: prints with the "Challan" flag, then clears every tick and
        /// Select All.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int i = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int t = 0; t < i; t++)
                {
                    dataGridView1[0, t].Value = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Leaving the challan number box reloads the grid, so a typed number or range takes effect
        /// without pressing Filter.
        /// </summary>
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets column 0 to 1 or 0 on every row except the last, the totals row, hidden rows
        /// included. Calculate_BillTotal clears the ticks again the next time it runs.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int rowcount = dataGridView1.Rows.Count;

                    for (int i = 0; i < rowcount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }

                if (chkSelectAll.Checked == false)
                {
                    int rowcount = dataGridView1.Rows.Count;

                    for (int i = 0; i < rowcount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the popup list moves focus on by sending Tab.
                if (e.KeyChar == (char)13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key down in the transport box opens the transport picker as a modal dialog. Letter
        /// keys A to Z, key values 65 to 90, seed the picker's search text. The picked text goes
        /// into the box, whose TextChanged reloads the grid, and a Tab then moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem strSelItem;
                string strText = txtTransport.Text.ToString();
                MDI.frmList frmSelect = new MDI.frmList();
                frmSelect.strKeyCode = "Transport";
                frmSelect.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmSelect.InputText = (e.KeyCode).ToString();
                }

                #region << Code for External Finder >>
                List<ABM6_Item.Keyword> LstKeyWord = new List<ABM6_Item.Keyword>();
                // Keyword group 12 is the same number set in intKeyNo above, and its entries
                // become the picker's list.
                LstKeyWord = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Strarritems = new List<AmisysItem>();
                for (int i = 0; i < LstKeyWord.Count; i++)
                {
                    Strarritems.Add(new AmisysItem(LstKeyWord[i].KeyValue__Z_KeyValue, LstKeyWord[i].GrpNo__Z_GrpNo));
                }
                frmSelect.Myitems = Strarritems;
                #endregion

                // The picker opens just to the right of the transport box.
                frmSelect.X_Axis = txtTransport.Location.X + 135;
                frmSelect.Y_Axis = txtTransport.Location.Y;
                frmSelect.W_Width = 320;
                frmSelect.H_Height = 350;

                // The picker is told whether it was opened with Enter, so it can act on that key.
                if (e.KeyCode == Keys.Return) frmSelect.EnterKeyPressed = true;
                else frmSelect.EnterKeyPressed = false;
                frmSelect.ShowDialog();

                strSelItem = frmSelect.SelItem;
                txtTransport.Text = strSelItem.Text;

                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseChallanListVALRALIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    // KeyPreview is on, so Enter pressed in most controls reaches the form and
                    // reloads the grid.
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints through Read_InvoiceData_ToPrint with the "InvoiceList" flag, which selects
        /// InvoiceList.rpt, then clears all ticks.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int i = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int t = 0; t < i; t++)
                {
                    dataGridView1[0, t].Value = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints ChallanListNew.rpt for the ticked visible challans. It clears the report table,
        /// inserts all ids in one call with the address flag, then prints or previews, and finally
        /// clears every tick.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string strInvoices;
                List<Int64> lstInvID = new List<Int64>();
                DataGridViewRow selRow = new DataGridViewRow();
                // With no current row, selRow is null and reading Index throws into the catch.
                selRow = dataGridView1.CurrentRow;
                intRow = selRow.Index;
                string selinvid = "";
                Int32 intSelRecs = 0;
                selinvid=Get_Selected_Invoices(ref intSelRecs);

                // Nothing ticked gives a message and stops before the report table is touched.
                if (!(intSelRecs > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intRet = ObjChallanPDL.Delete_rpt_invoice(0);
                char strWithAdd = 'Y';

                // 'Y' is kept when neither address option is checked.
                if (OptWithAddress.Checked)
                {
                    strWithAdd = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    strWithAdd = 'N';
                }
               intRet = ObjChallanPDL.Insert_Data_In_RptInvoice(selinvid,strWithAdd);

                ABM_6.Reports.Master.rptViewerCustomer objRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                objRptViewer.ReportName = "ChallanListNew.rpt";
                strInvoices = "ChallanListNew.rpt";
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                objRptViewer.ParameterFieldCount = 3;
                string[] val = new string[10];
                val[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvoices, Program.oGlobal.RptPath, 3, val);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    objRptViewer.Show();
                }

                int icount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int t = 0; t < icount; t++)
                {
                    dataGridView1[0, t].Value = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as btnInvoiceList1_Click but prints SalesRegister.rpt. strPrintFlag first
        /// receives an INI value and is then replaced with the report file name.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string strInvoices;
                string strPrintFlag = "";
                List<Int64> lstInvID = new List<Int64>();
                DataGridViewRow selRow = new DataGridViewRow();
                selRow = dataGridView1.CurrentRow;
                intRow = selRow.Index;
                string selinvid = "";
                Int32 intSelRecs = 0;
                selinvid = Get_Selected_Invoices(ref intSelRecs);

                if (!(intSelRecs > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intRet = ObjChallanPDL.Delete_rpt_invoice(0);
                // The address flag is 'N' only when Without Address is chosen and With Address is
                // not.
                intRet = ObjChallanPDL.Insert_Data_In_RptInvoice(selinvid, (OptWithAddress.Checked == false && optWithoutAdd.Checked == true) ? 'N' : 'Y');

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                strPrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
               
                    Originaldup = "Original";
               
                ABM_6.Reports.Master.rptViewerCustomer objRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                objRptViewer.ReportName = "SalesRegister.rpt";
                strPrintFlag = "SalesRegister.rpt";
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                objRptViewer.ParameterFieldCount = 3;
                string[] val = new string[10];
                val[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strPrintFlag, Program.oGlobal.RptPath, 3, val);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    objRptViewer.Show();
                }

                int icount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int t = 0; t < icount; t++)
                {
                    dataGridView1[0, t].Value = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid from the current filters.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the report table and opens the CustomerDueList report in preview, with this
        /// machine's id as the first parameter.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                Int64 id = 0;

                int intRet = ObjChallanPDL.Delete_rpt_invoice(0);


                if (cmbFilter.Text == "Customer")
                {
                    id = alstFilter.SelId;
                }
                if (cmbFilter.Text == "Agent")
                {
                    id = alstFilter.SelId;
                }


                ABM_6.Reports.Master.rptViewerCustomer objRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                objRptViewer.ReportName = "CustomerDueList.rpt";
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                objRptViewer.ParameterFieldCount = 3;
                objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                objRptViewer.Show();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the paid type only shows or hides the rows already loaded. No data is reread
        /// and the totals are not recalculated here.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV_BYBillWise();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any change to the city, including the text set by the picker, reloads the grid and then
        /// recomputes the totals.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
                Calculate_BillTotal();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides each row except the totals row by the cleared flag in column 36. "UnPaid
        /// Bills" shows rows without "T", "Paid Bills" shows rows with "T", and "----All Bills----"
        /// shows every row. Worked example: flags T, F, T under "Paid Bills" leave rows 0 and 2
        /// visible. Any other combo text leaves visibility unchanged.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int count = dataGridView1.Rows.Count;

                // The last row is the totals row and is never hidden.
                for (int t = 0; t < count - 1; t++)
                {
                    if (cmbPaidType.Text != "----All Bills----")
                    {
                        if (cmbPaidType.Text == "UnPaid Bills")
                        {
                            if (dataGridView1[36, t].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[t].Visible = false;
                            }
                            else
                            {
                                dataGridView1.Rows[t].Visible = true;
                            }
                        }
                        else if (cmbPaidType.Text == "Paid Bills")
                        {
                            if (dataGridView1[36, t].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[t].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[t].Visible = false;
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[t].Visible = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as the transport box, using keyword group 2 and a fixed screen
        /// position. Any key down opens it, and letter keys A to Z seed the search text.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem cCity;
                MDI.frmList frmSelect = new MDI.frmList();
                frmSelect.strKeyCode = "City";
                frmSelect.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmSelect.InputText = (e.KeyCode).ToString();
                }
                List<ABM6_Item.Keyword> LstKeyWord = new List<ABM6_Item.Keyword>();
                LstKeyWord = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> Strarritems = new List<AmisysItem>();
                for (int i = 0; i < LstKeyWord.Count; i++)
                {
                    Strarritems.Add(new AmisysItem(LstKeyWord[i].KeyValue__Z_KeyValue, LstKeyWord[i].GrpNo__Z_GrpNo));
                }
                frmSelect.Myitems = Strarritems;
                frmSelect.X_Axis = 220;
                frmSelect.Y_Axis = 60;
                frmSelect.W_Width = 300;
                frmSelect.H_Height = 350;
                frmSelect.ShowDialog();
                cCity = frmSelect.SelItem;
                // Setting the text raises TextChanged, which reloads the grid with the chosen
                // city.
                txtCity.Text = cCity.Text;

                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (System.Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Prints the ticked visible challans with the "Invoice" flag, where the report file and
        /// copy label come from cmbInvoiceType, then clears all ticks.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int i = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int t = 0; t < i; t++)
                {
                    dataGridView1[0, t].Value = 0;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Main print path. It collects the ids of ticked, visible rows, clears the report table,
        /// and inserts each challan with its copy label, rate remark, print flag and address flag.
        /// It then picks the report file: ChallanDouble.rpt for Challan, Transport.rpt for
        /// Transport, ChallanNew.rpt for Packing Slip, and for any other flag the name taken from
        /// cmbInvoiceType.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string strIsMultipleInvType = "";
                string strInvoices="";
                List<Int64> lstInvID = new List<Int64>();
                DataGridViewRow selRow = new DataGridViewRow();
                selRow = dataGridView1.CurrentRow;
                // The current row is read first, so with no current row this throws before
                // anything is collected.
                intRow = selRow.Index;
                for (int i = 0; i < intCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lstInvID.Add(Int64.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                    }
                }

                int intSelRecs = lstInvID.Count;
                // An empty selection returns here, before the report table is cleared.
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intRet = ObjChallanPDL.Delete_rpt_invoice(0);

                
                           
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                // 'T' remains only when neither address option is checked; otherwise each pass
                // below sets 'Y' or 'N'.
                char strWithAdd = 'T';
           
                // This INI read uses the PurchaseChallanList section, while the older print path
                // reads SalesInvoiceList.
                strIsMultipleInvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseChallanList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strIsMultipleInvType.ToString() == "T")
                    {
                        // strInvoices is still empty at this point. So with multiple invoice types
                        // on, an empty Originaldup ends the print after the report table has
                        // already been cleared.
                        if (Originaldup == "" && strInvoices == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        strInvoices = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int i = 0; i < intSelRecs; i++)
                {
                    string strRemarks = "";
                    Int64 InvId = Convert.ToInt64(lstInvID[i].ToString());
                    // "False" goes in the remarks only for Challan and Packing Slip prints with
                    // With Rate unticked. In every other case an empty string is sent.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strRemarks = "False";
                        }
                    }
                    if (OptWithAddress.Checked)
                    {
                        strWithAdd = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        strWithAdd = 'N';
                    }
                    // One insert per challan, in the order the rows appear in the grid.
                    ObjChallanPDL.InsertData_FromChallan_ToRptInvoice(InvId, Originaldup, strRemarks, PrintFlag, strWithAdd);
                }
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (intSelRecs != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer objRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        objRptViewer.ReportName = "ChallanDouble.rpt";
                        strInvoices = "ChallanDouble.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objRptViewer.ReportName = "Transport.rpt";
                        strInvoices = "Transport.rpt";
                    }

                    else if (PrintFlag == "Packing Slip")
                    {
                        objRptViewer.ReportName = "ChallanNew.rpt";
                        strInvoices = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For "Invoice", this is the Text2 value plus ".rpt" taken from
                        // cmbInvoiceType above.
                        objRptViewer.ReportName = strInvoices.ToString();
                    }
                    objRptViewer.ReportPath = Program.oGlobal.RptPath;
                    objRptViewer.ParameterFieldCount = 3;
                    string[] val = new string[10];
                    val[0] = Program.oGlobal.MacId.ToString();
                    // With Print Preview unticked, the report goes straight to the printer. With
                    // it ticked, the viewer opens with this machine's id as its first item.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strInvoices, Program.oGlobal.RptPath, 3, val);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        objRptViewer.Show();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Shares KeyPressValidation with the To box, so both accept the same characters.
                KeyPressValidation(ref txtAmountFrom, e);

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtAmountTo, e);


            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets an amount box take digits, Backspace and a single dot. Worked example: with "12", a
        /// "." is accepted and gives "12.". A second "." is then refused because the text already
        /// contains one. Handled = true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once a dot is present, only digits and Backspace are let through.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)(8))
                    {
                        e.Handled = true; // Valid characters are - 0,1,2,3,4,5,6,7,8,9 and  & Back Space (ASCII 8)
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)(8) && e.KeyChar != '.')
                    {
                        e.Handled = true; // Valid characters are - 0,1,2,3,4,5,6,7,8,9 and  & Back Space (ASCII 8)
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Any change to the transport text, including the text set by the picker, reloads the
        /// grid.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the new purchase form prefilled from the ticked challans. None of them may be
        /// cleared, and all must share the account id in column 7. The id list and count from
        /// Get_Selected_Invoices go to the form as strChallanId and SelectedChallanNo.
        /// </summary>
        private void btndirectInvoice_Click(object sender, EventArgs e)
        {
            try
            {


                DataGridViewRow selRow = new DataGridViewRow();
                selRow = dataGridView1.CurrentRow;
                // With no current row, selRow is null and reading Index throws into the catch.
                intRow = selRow.Index;
            int I = 0;
            // The id list and count include only visible ticked rows, while the checks below look
            // at every ticked row.
            strInvoicesList = Get_Selected_Invoices(ref I);
            int count = dataGridView1.Rows.Count;

            int j = 0;
            Int64 int64 = 0;
            
           for (int i = 0; i < count; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // A cleared challan anywhere in the selection stops the whole action.
                    string strInvoices = dataGridView1[36, i].Value.ToString();
                    if(strInvoices=="T")
                    {
                          LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                    }
                        if (j == 0)
                        {
                            int64 = Convert.ToInt64(dataGridView1[7, i].Value.ToString());
                          
                            
                        }

                        // The first ticked row sets the reference account. A different account on
                        // any later ticked row stops with a message.
                        if (int64 != Convert.ToInt64(dataGridView1[7, i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                       
                        j++;
                   }
               }

              
                 // The count check comes after the loop. With nothing ticked, the loop does
                 // nothing and this message is shown.
                 if (!(I > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Forms.InvoiceP.frmPurchaseNewVALRALIN frm = new ABM_6.Forms.InvoiceP.frmPurchaseNewVALRALIN();
                 frm.SaveFlag = "New";
                frm.Flag = "N";
                frm.strChallanId = strInvoicesList;
                frm.SelectedChallanNo = I;
                frm.DirectFlag = "T";
                frm.MdiParent = MdiParent;
                frm.Show();
                // The form is shown before it is filled, and it loads its lines from the same id
                // list passed in strChallanId.
                frm.Fill_DirectData_FromChallan(strInvoicesList);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseChallanListVALRALIN_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void label3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the challan in the GST challan form in "View" mode. It uses the same selection
        /// rules as btnEdit_Click, without the received-quantity and cleared checks.
        /// </summary>
        private void BtnView_Click(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // A count of 0 or 2, where 2 means two or more, unticks every row and returns
                    // focus to the grid.
                    Get_Selected_Invoices(ref i, ref GvId);
                    if (i > 1 || i == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int h = 0; h < dataGridView1.Rows.Count; h++)
                        {
                            dataGridView1[0, h].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    // Choosing the totals row does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());

                    }
                    else
                    {
                        return;
                    }
                }


                frmPurchaseChallanGSTNew frm = new frmPurchaseChallanGSTNew();

                frm.SaveFlag = "View";
                frm.Flag = "N";
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal dialog to change the supplier on one challan; cleared challans are
        /// refused. It passes the challan id, the supplier id and name from columns 7 and 8, and
        /// the supplier invoice number from column 6. Afterwards it reloads that row from the
        /// database.
        /// </summary>
        private void btnSupp_Click(object sender, EventArgs e)
        {
            try
            {
                int j = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref j, ref GvId);
                    if (j > 1 || j == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int h = 0; h < dataGridView1.Rows.Count; h++)
                        {
                            dataGridView1[0, h].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());

                    }
                    else
                    {
                        return;
                    }
                }


                 // Column 36 is the cleared flag; "T" refuses the change and logs it.
                 string iss = dataGridView1[36, intRow].Value.ToString();
             if (iss == "T")
                {
                    LogMessage = "Sorry...  you can not change supplier Name for this challan";                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                frmPchallanSupp frm = new frmPchallanSupp();
                
                frm.ItemId = GvId;
                // The supplier id is converted with Convert.ToInt32, so an id beyond the int range
                // throws into the catch.
                frm.SuppId = Convert.ToInt32(dataGridView1[7, intRow].Value.ToString());
                frm.SuppName = dataGridView1[8, intRow].Value.ToString();
                frm.InvNo = (dataGridView1[6, intRow].Value.ToString());
                frm.ShowDialog();
                // ShowDialog blocks, so the row is reread only after the dialog closes, whichever
                // way it was closed.
                Update_Fill_GridView(GvId, intRow);

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets the challan number box take digits, Backspace and a single dash, so it holds a
        /// number or an "a-b" range for Fill_InviceGridView. Worked example: after "10-", a "2" is
        /// accepted but a second "-" is refused.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)(8))
                    {
                        e.Handled = true; // Valid characters are - 0,1,2,3,4,5,6,7,8,9 and  & Back Space (ASCII 8)
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)(8) && e.KeyChar != '-')
                    {
                        e.Handled = true; // Valid characters are - 0,1,2,3,4,5,6,7,8,9 and  & Back Space (ASCII 8)
                    }
                    else
                    {
                        e.Handled = false;
                    }

                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The search box uses "type what you looking" as its placeholder text. Any other text runs
        /// AmiGridView.Serch on the grid and then recomputes the totals. A box left empty gets the
        /// placeholder back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }

                // The placeholder is restored after the search, so an empty box still runs one
                // search with empty text.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the tick column of a data row.
        /// Users can therefore tick rows, but cannot change other cells or the totals row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int irowcount = dataGridView1.Rows.Count;


                int colindex = currentCell.ColumnIndex;
                int rowindex = currentCell.RowIndex;
                if (colindex == 0 && rowindex != irowcount - 1)
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }

                dataGridView1.ReadOnly = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid for the chosen user, but only once FilterFlag is "T", which Activated
        /// sets after its own load.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                    " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills CmbUser with the "User" placeholder, value 0, followed by each user name with its
        /// id, then selects the placeholder. Fill_InviceGridView sends user id 0 when the
        /// placeholder is selected.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(),Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Selecting the placeholder raises SelectedIndexChanged. While FilterFlag is "F",
                // that event does not reload.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                      " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction list for the current row's challan in a modal dialog. It passes
        /// the id, number, date, supplier name and amount, with the purchase-challan table and
        /// section names. A row whose id cell is empty, such as the totals row, opens nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frm = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow selRow = new DataGridViewRow();
                selRow = dataGridView1.CurrentRow;
                int intRows = selRow.Index;

                if (dataGridView1[2, intRows].Value != null && dataGridView1[2, intRows].Value.ToString() != "")
                {
                    Int64 id = Convert.ToInt64(dataGridView1[2, intRows].Value.ToString());
                    frm.Id = id;
                    frm.InvoiceNum = dataGridView1[3, intRows].Value.ToString();
                    // Column 4 must hold text that Convert.ToDateTime can read; otherwise the
                    // catch shows the error.
                    frm.InvDate = Convert.ToDateTime(dataGridView1[4, intRows].Value.ToString());
                    frm.AccName = dataGridView1[8, intRows].Value.ToString();
                    frm.Amt = dataGridView1[17, intRows].Value.ToString();
                    frm.TableName = "purchasechallan_transaction";
                    frm.SectionName = "PurchaseChallanTransactionList";

                    frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    frm.ShowDialog();
                   }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " +
                     System.Reflection.MethodBase.GetCurrentMethod().Name +
                     "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the footer Print button and the context-menu Print item. It sends the print to
        /// the challan, challan list or transport routine according to the cmbPrintList text; any
        /// other text prints nothing.
        /// </summary>
        private void btnPrint_Click_1(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow selRow = new DataGridViewRow();
                selRow = dataGridView1.CurrentRow;
                intRow = selRow.Index;

                if (cmbPrintList.Text == "Challan")
                {
                    btnPrint_Click(sender, e);
                }
                else if (cmbPrintList.Text == "ChallanList")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    btnTransport_Click(sender, e);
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
        /// The three entries must match the strings btnPrint_Click_1 compares against, and
        /// "Challan" is selected by default.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("ChallanList");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Clears the shared selected customer, item, supplier and agent ids. It then stores a new
        /// instance of this form in Program.frmZChallanPurchaseList, so the next open starts from a
        /// fresh form instead of the closed one.
        /// </summary>
        private void frmPurchaseChallanListVALRALIN_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZChallanPurchaseList = new frmPurchaseChallanListVALRALIN();
        }

        /// <summary>
        /// Counts ticked rows, leaving out the totals row but including hidden rows, and stops at
        /// the second one found. intID and intRow end at the last ticked row counted, so with
        /// exactly one tick they name that row, and with none they keep their old values. Worked
        /// example: ticks on rows 2 and 5 give a count of 2 and intRow 5.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < intCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // Returning at two is enough for the callers, which only need to tell
                        // zero, one and more than one apart.
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the GST purchase form prefilled from the ticked challans. The checks are the same
        /// as btndirectInvoice_Click: no cleared challan, one shared account id in column 7, at
        /// least one ticked visible row.
        /// </summary>
        private void btnGSTPurchase_Click(object sender, EventArgs e)
        {
            try
            {


                DataGridViewRow selRow = new DataGridViewRow();
                selRow = dataGridView1.CurrentRow;
                intRow = selRow.Index;
                int I = 0;
                strInvoicesList = Get_Selected_Invoices(ref I);
                int count = dataGridView1.Rows.Count;

                int j = 0;
                Int64 int64 = 0;

                // Every ticked row is checked, hidden or not, while the id list above includes
                // only visible ones.
                for (int i = 0; i < count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        string strInvoices = dataGridView1[36, i].Value.ToString();
                        if (strInvoices == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                        if (j == 0)
                        {
                            int64 = Convert.ToInt64(dataGridView1[7, i].Value.ToString());


                        }

                        if (int64 != Convert.ToInt64(dataGridView1[7, i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        j++;
                    }
                }


                if (!(I > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Forms.GPurchase.frmGPurchaseVALRALINNew frm = new ABM_6.Forms.GPurchase.frmGPurchaseVALRALINNew();
                frm.SaveFlag = "New";
                frm.Flag = "N";
                frm.strChallanId = strInvoicesList;
                frm.SelectedChallanNo = I;
                frm.DirectFlag = "T";
                frm.MdiParent = MdiParent;
                frm.Show();
                // The form is shown first, then it loads its data from the same id list passed in
                // strChallanId.
                frm.Fill_DirectData_FromChallan(strInvoicesList);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                                 " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
        #endregion
       
    }
}

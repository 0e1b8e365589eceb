/*
 * Lists the job-in entries of one process and lets the user act on them. On the first activation
 * the combos, grid columns and date period are set up. Fill_InvoiceGridView then collects the
 * period, job-in number or range, job-out number, worker or supplier account and user into one
 * reused InvoiceFilter, and FillGridView loads the rows the data layer returns. The code treats
 * the last grid row as the totals row, which Calculate_BillTotal fills from the visible rows above
 * it. Row actions open the entry form to edit or view, delete through the data layer, start a
 * job-out, build a jobwork purchase from ticked rows, or fill the report table and print. The row
 * handlers store the chosen row in intRow and GvId, and the next activation reads them to refresh
 * just that row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.Process
{
    public partial class frmjobworkInListDALLALIA : Form
    {
        public long InvoiceId = 0;
        /// <summary>
        /// /Using For Update Gridview
        /// </summary>
        public long GvId = 0;
        public string UpdateFlag;
        public int UpdateId = 0;
        /// <summary>
        /// Row index that the row actions (edit, view, delete, print, add process) copy from the
        /// grid's current row. Update_Fill_GridView writes into this row, so it must still point at
        /// the same entry when the form is next activated.
        /// </summary>
        public int intRow = 0;
        /// <summary>
        /// Set to "F" while the first activation fills the combos and to "T" after it.
        /// CmbUser_SelectedIndexChanged reloads the grid only on "T", so selecting the default user
        /// during setup does not start a load.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Becomes true at the end of the first activation's setup block. Later activations then
        /// skip rebuilding the combos, columns and period, and the rows already loaded stay in the
        /// grid.
        /// </summary>
        private bool blnSetupDone = false;
        /// <summary>
        /// Comma-separated ids returned by Get_Selected_Invoices, such as "40,52".
        /// btndirectJobworkPurchase_Click passes them to the purchase form.
        /// </summary>
        string strInvoicesList = "";

        /// <summary>
        /// A single filter object reused for every load. Fill_InvoiceGridView assigns its criteria
        /// before each call to FillGridView, so the query always reflects the current state of the
        /// controls.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Built in a field initializer, which runs before the constructor body. Program.MyCmp2 and
        /// Program.oGlobal must therefore be ready before any instance of this form is created,
        /// including the one FormClosed creates.
        /// </summary>
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL =new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2,Program.oGlobal);
        /// <summary>
        /// Check box column that AddColumns adds first, which makes it column 0.
        /// Calculate_BillTotal, chkSelectAll_Click and the print handlers write 0 or 1 into it, and
        /// Get_Selected_Invoices reads it back as a bool.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Fill_InvoiceGridView sets these to the period bounds as yyyy-MM-dd text. For example, a
        /// period starting on 1 June 2024 gives "2024-06-01".
        /// </summary>
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// One shared buffer for the error text that every catch block shows and logs. The delete
        /// handlers also use it for their own messages.
        /// </summary>
        String LogMessage;

        public frmjobworkInListDALLALIA()
        {
            InitializeComponent();
        }

        private void frmjobworkInListDALLALIA_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."));
                // The theme and user rights are applied here and again in every Activated call.
                // Any control that UserStatus enables or disables is therefore set again each time
                // the form regains focus.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
               
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."));

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Offers the two print modes. btnPrint_Click compares the selected text exactly against
        /// "Print" and "PrintList". The combo is rebuilt on every activation, so it returns to
        /// "Print" each time the form regains focus.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("PrintList");

                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This runs on first show and on every return to the form. When an edit has just been made
        /// it refreshes that one row and stops. The first activation builds the filters, columns
        /// and period; later ones keep them and the loaded rows, and only take back the context
        /// menu.
        /// </summary>
        private void frmjobworkInListDALLALIA_Activated(object sender, EventArgs e)
        {
            try
            {
                // Theme and rights are applied again here, not only on Load, because this handler
                // also runs each time the user comes back to this form from another window.
                Program.oGlobal.objLog.WriteFormLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."));
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // These three column definitions are written to the same INI section that
                // AddColumns passes to SetGridViewList. They are written before the columns are
                // built, so the first activation already uses them.
                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "JobworkInlistForProcess2", "C19_Name", "R.Off,R.Off,T,70,1,1");
                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "JobworkInlistForProcess2", "C20_Name", "Total,Total,T,70,1,3");
                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "JobworkInlistForProcess2", "C21_Name", "Charges 3,Charges 3,T,70,1,3");
                // This runs before the refresh check below, so even an activation that only
                // refreshes one row resets the print mode to "Print".
                Fill_ComboPrint();

                // Comes back from the edit form. GvId is cleared after the refresh so that the
                // next activation does not touch the same row again.
                if (intRow >= 0 && GvId > 0)
                {
                    // Update_Fill_GridView reads intRow, so it must run before intRow is reset
                    // below. This branch returns before the context menu is rebuilt. Any handler
                    // that sets GvId (edit, view, delete, add process) leads the next activation
                    // here.
                    Update_Fill_GridView(GvId);
                    intRow = 0;
                    this.GvId = 0;
                    return;
                }

                if (!blnSetupDone)
                {
                    // Keeps CmbUser_SelectedIndexChanged from loading the grid while
                    // Fill_ComboUser below selects its first item.
                    FilterFlag = "F";
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Worker");
                    cmbFilter.Items.Add("Supplier");
                    // Setting Text on a DropDownList combo selects the matching item. Worker is
                    // then the default filter type that Fill_InvoiceGridView and
                    // alstFilter_ShowList read.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();

                    cmbStatus.Items.Clear();
                    cmbStatus.Items.Add("---All---");
                    cmbStatus.Items.Add("Clear");
                    cmbStatus.Items.Add("Pending");
                    // Selecting "---All---" raises cmbStatus_SelectedIndexChanged. The grid has no
                    // rows yet at this point, so that handler's loop runs zero times.
                    cmbStatus.Text = cmbStatus.Items[0].ToString();
                    Fill_ComboUser();
                    // With CancelButton set, pressing Esc clicks btnCancel, which closes the form.
                    CancelButton = btnCancel;

                    // The columns must exist before fill_comboSales runs, because its selection
                    // change can start the first grid load, which writes cells by column index.
                    AddColumns();
                    // Replaces the designer's "MONTHWISE" setting, so the user picks a from and to
                    // date instead of a month.
                    amPeriod.Period = "DATEWISE";

                    string sMonth;
                    string sYear;
                    sMonth = System.DateTime.Now.Month.ToString();
                    sYear = System.DateTime.Now.Year.ToString();

                    string Sdate1;

                    // The period starts on the first day of the current month, whatever the culture
                    // reads first in a date. For example, on 15 June 2024
                    // it becomes "01/6/2024", and the period runs from 1 June to now.
                    Sdate1 = "01/" + sMonth + "/" + sYear;
                    this.amPeriod.FromDate = new DateTime(int.Parse(sYear), int.Parse(sMonth), 1);
                    this.amPeriod.ToDate = System.DateTime.Now;

                    // The check box is hidden in the designer. With it checked here, both print
                    // paths open the report viewer rather than sending straight to the printer.
                    chkPrintPreview.Checked = true;
                    // When an account's id matches Process3InAcc, its item is selected. That
                    // selection raises cmbsales_SelectedIndexChanged_1, which has no FilterFlag
                    // guard and calls Fill_InvoiceGridView, so this can be where the first load
                    // happens.
                    fill_comboSales();

                    // From here on, a change of user in CmbUser reloads the grid.
                    FilterFlag = "T";
                    blnSetupDone = true;
                }

                // CMenuStrip lives on Program.oGlobal. Each activation clears it and adds this
                // form's handlers again before attaching it to the grid, so its items call this
                // form's Edit, View, Delete and Print.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // Focus goes to the period control, which is where the filter controls start.
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."));
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the filter controls into ObjInvoiceFilter and passes it to FillGridView. If
        /// parsing fails, the catch shows and logs the error, FillGridView is not called, and the
        /// grid keeps its previous rows.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                // The first CmbUser item is the "User" placeholder added by Fill_ComboUser.
                // Matching its text means no user filter, which is sent as UserId 0.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                // Both bounds are taken as the DateTime values of the period control, with any
                // time part included. The first activation sets ToDate to the current moment.
                DateTime FromDate = this.amPeriod.FromDate;
                strSDate = FromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = FromDate;

                DateTime ToDate = this.amPeriod.ToDate;
                strEDate = ToDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = ToDate;
                // This 0 is replaced by Process3InAcc further down, before the filter is used.
                ObjInvoiceFilter.SalesId = 0;


                string sNum = "0";
                string eNum = "0";
                // txtINvNO_KeyPress limits the box to digits and a single hyphen. The text is read
                // either as a range "from-to" or as one number.
                if (this.txtINvNO.Text.ToString() != "")
                {
                     string sInvSearch = txtINvNO.Text.ToString();
                     if (sInvSearch.Contains("-"))
                     {
                         // Example "10-25": the hyphen sits at index 2, so sNum is "10" and eNum
                         // is "25". With "-5" the hyphen is at 0, so sNum stays "0". With "7-"
                         // nothing follows the hyphen, so eNum stays "0".
                         int lenth1 = sInvSearch.Length;
                         int idex1 = sInvSearch.IndexOf("-");
                         if (idex1 > 0)
                             sNum = sInvSearch.Substring(0, idex1);

                         if (lenth1 != idex1 + 1)
                             eNum = sInvSearch.Substring(idex1 + 1);
                         string Strsup1 = "";
                         // Puts the smaller number first. "25-10" becomes 10 to 25, and "7-" (7
                         // and 0) becomes 0 to 7. A bare "-" keeps both at "0".
                         if (Int64.Parse(sNum) > int.Parse(eNum))
                         {
                             Strsup1 = sNum;
                             sNum = eNum;
                             eNum = Strsup1;
                         }

                         // The raw text goes into InvoiceNo. Both bounds are converted through
                         // GetInvoiceNumber before they go into the filter.
                         ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                         ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(sNum));
                         ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(eNum));
                     }
                     else
                     {
                         // A single number is sent as a range whose start and end are the same
                         // number.
                         sNum = txtINvNO.Text;
                         eNum = txtINvNO.Text;
                         ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                         ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(sNum));
                         ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(eNum));
                     }
                }
                else
                {
                    string strJobInNum = "";
                    // An empty box sends an empty InvoiceNo.
                    ObjInvoiceFilter.InvoiceNo = strJobInNum;

                }


                if (this.txtJoboutno.Text.ToString() != "")
                {
                    string sJoboutInvSearch = this.txtJoboutno.Text.ToString();
                    // Int64.Parse throws on text that is not a whole number, because this box has
                    // no key filter. The catch then shows and logs the error, and no reload takes
                    // place.
                    sJoboutInvSearch = ObjJobworkDL.GetInvoiceNumber(Int64.Parse(this.txtJoboutno.Text.ToString()));
                       ObjInvoiceFilter.ChallanNo = sJoboutInvSearch;
                }
                else
                {
                    string sJoboutInvSearch = "";
                    ObjInvoiceFilter.ChallanNo = sJoboutInvSearch;
                  
                }

                // Only one of SuppId and CustId is set, according to cmbFilter. The other is
                // set to 0.
                if (cmbFilter.Text == "Supplier")
                {
                    ObjInvoiceFilter.SuppId = alstFilter.SelId;
                    ObjInvoiceFilter.CustId = 0;
                }
                else
                {
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                    ObjInvoiceFilter.SuppId = 0;
                }
               
                ObjInvoiceFilter.AmountTo = -1.0;
                ObjInvoiceFilter.AmountFrom = -1.0;
                ObjInvoiceFilter.TransportName = "";
                // Both the account id and the id list come from Process3InAcc, the same account
                // fill_comboSales looks for. The selection in cmbsales is not read by the query.
                ObjInvoiceFilter.SalesId = Program.oGlobal.Process3InAcc;
                ObjInvoiceFilter.SalesAccIds = Program.oGlobal.Process3InAcc.ToString();


                ObjInvoiceFilter.InvType = "";
                // The reload sets every check cell back to 0, so the Select All box is unticked to
                // match.
                chkSelectAll.Checked = false;
                this.FillGridView(ObjInvoiceFilter);
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Rebuilds the grid's columns from scratch. Ochk becomes column 0, and SetGridViewList
        /// adds the rest from the "JobworkInlistForProcess2" section that Activated writes to.
        /// Every index used elsewhere (2 id, 3 number, 30 cleared flag, 35 remarks) depends on the
        /// order it produces.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Rows are cleared before columns so no row is left without its cells.
                dataGridView1.Rows.Clear();

                dataGridView1.Columns.Clear();

                dataGridView1.Columns.Add(this.Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The grid is passed by ref, so SetGridViewList may change any of its settings.
                // The two full-row and no-delete settings around this call keep this form's
                // behaviour whatever it sets.
                AmiGridView.SetGridViewList("JobworkInlistForProcess2", ref dataGridView1);
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the entry form in edit mode for the current row. An empty grid has no CurrentRow,
        /// so reading its Index throws, and the catch shows the error.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."));
                int rowCount = dataGridView1.Rows.Count;

                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow = dataGridView1.CurrentRow;

                // Column 2 holds the entry id. A row without one is not an entry, so nothing
                // opens.
                if (dataGridView1[2, dataGridViewRow.Index].Value == null)
                {
                    return;
                }

                intRow =  dataGridViewRow.Index;
                // GvId is set before the cleared check below. Even a refused edit therefore makes
                // the next activation refresh this row.
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                // Column 30 holds the entry's Cleared value. "T" marks a cleared entry, which
                // cannot be edited.
                if (dataGridView1[30, intRow].Value.ToString() == "T")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string cellvalue;

                // Column 3 holds the "prefix-number" text built by FillGridView. Here it is used
                // only for the log line.
                cellvalue = dataGridView1[3, intRow].Value.ToString();


                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + cellvalue);

                frmjobworkInNewDALLALIA ObjInnew = new frmjobworkInNewDALLALIA();
                ObjInnew.SaveFlag = "Edit";
                ObjInnew.Flag = "N";
                ObjInnew.ItemId = Convert.ToInt64(GvId.ToString());
                ObjInnew.MdiParent = this.MdiParent;
                // Show raises the new form's Load before it returns, so Fill_ControlsWithData
                // fills the controls after whatever Load sets up.
                ObjInnew.Show();
                ObjInnew.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."));
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing runs the FormClosed handler, which clears the selection ids on
                // Program.oGlobal and stores a fresh instance of this form.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads one entry again by id and writes it into row intRow, not into a row found by id.
        /// The columns match those FillGridView writes, so an edited entry looks like a freshly
        /// loaded one. Errors are only logged, with no message box.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id)
        {
            try
            {
                int Row = intRow;
                ABM6_Invoice.Defination.Jobwork ObjJobwork = new ABM6_Invoice.Defination.Jobwork();
                // Read_JobworkInNew returns the entry's current stored values, so changes saved in
                // the edit form show up here.
                ObjJobwork = ObjJobworkDL.Read_JobworkInNew(Id);
                dataGridView1[3, Row].Value = ObjJobwork.Prefix__IM_Prefix.ToString() + "-" + ObjJobwork.InvoiceNumber__IM_InvoiceNo;
                dataGridView1[4, Row].Value = ObjJobwork.Date__IM_Date;
                dataGridView1[5, Row].Value = ObjJobwork.From__IM_From + "-" + ObjJobwork.ChallanNo__IM_ChallanNo;
                dataGridView1[7, Row].Value = ObjJobwork.ChallanDate__IM_ChallanDate;
                dataGridView1[8, Row].Value = ObjJobwork.CustomerId__IM_CustId;
                dataGridView1[9, Row].Value = ObjJobwork.CustName;
                // Converting through the string keeps the cell's type the same as in FillGridView,
                // which writes this column the same way.
                dataGridView1[11, Row].Value = Convert.ToInt32(ObjJobwork.SuppId__IM_SuppId.ToString());
                dataGridView1[12, Row].Value = ObjJobwork.SuppName;
                dataGridView1[14, Row].Value = ObjJobwork.TotalQty;
                dataGridView1[15, Row].Value = ObjJobwork.InvQty;
                dataGridView1[17, Row].Value = ObjJobwork.RcvdQty;
                dataGridView1[18, Row].Value = ObjJobwork.DamagedQty;
                dataGridView1[19, Row].Value = ObjJobwork.SortedQty;
                dataGridView1[20, Row].Value = ObjJobwork.TotalRoundOff;
                dataGridView1[21, Row].Value = ObjJobwork.NetRcvdQty;
                // The balance is recomputed as TotalQty minus InvQty, for example 100 − 60 = 40,
                // the same rule FillGridView uses.
                dataGridView1[16, Row].Value = ObjJobwork.TotalQty - ObjJobwork.InvQty;

                // A zero bill amount clears the cell, as the full load leaves it empty.
                if (ObjJobwork.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[26, Row].Value = ObjJobwork.BillAmt__IM_BillAmt;
                }
                else
                {
                    dataGridView1[26, Row].Value = null;
                }
                // The refreshed Cleared value in column 30 is what the edit, delete and purchase
                // checks read next time.
                dataGridView1[30, Row].Value = ObjJobwork.Cleared__IM_Cleared;

                dataGridView1[35, Row].Value = ObjJobwork.Remarks1__IM_Remarks1;

                // The light blue colour is set only when the entry is now cleared; it is not
                // changed otherwise.
                if (ObjJobwork.Cleared__IM_Cleared.ToString() == "T")
                {
                    dataGridView1.Rows[Row].DefaultCellStyle.BackColor = Color.LightBlue;
                }

                // Recomputes the totals row from the changed values. It also renumbers rows and
                // sets every check cell back to 0.
                Calculate_BillTotal();
                // Moves the current cell back to the refreshed row, so the Edit and View actions
                // point at it again.
                dataGridView1.CurrentCell = this.dataGridView1[1, Row];
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers the visible rows and sums columns 14 to 21 over them into the last row, which
        /// the code treats as the totals row. Every visible row's check cell is set back to 0. Any
        /// exception is swallowed without a message or a log entry.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;

                double TotalQty = 0, InvQty = 0, TotalQtyBalance = 0;
                double RcvQty = 0, DamagedQty = 0, SortedQty = 0, TotalRoundOff = 0, NetRcvdQty = 0;

                int ii = 0;
                // The loop stops before the last row, so the totals row is never added into
                // itself.
                for (int i = 0; i < iRowCount - 1; i++)
                {
                    // Rows hidden by the status filter or the search are skipped. They are neither
                    // counted nor numbered.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        dataGridView1[0, i].Value = 0;
                        // The serial number counts only visible rows. If the second of three rows
                        // is hidden, the others are numbered 1 and 2.
                        dataGridView1[1, i].Value = ii + 1;

                        // Empty or null cells are skipped, so an entry with no value adds nothing.
                        // A non-numeric value makes double.Parse throw, which ends the whole
                        // calculation.
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        {
                            // Example: visible rows with TotalQty 10 and 5, plus a hidden row with
                            // 7, give 15 in the totals row.
                            TotalQty += double.Parse(dataGridView1[14, i].Value.ToString());
                        }

                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            InvQty = InvQty + double.Parse(dataGridView1[15, i].Value.ToString());
                        }

                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            TotalQtyBalance += double.Parse(dataGridView1[16, i].Value.ToString());
                        }

                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            RcvQty = RcvQty + double.Parse(dataGridView1[17, i].Value.ToString());
                        }

                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            DamagedQty = DamagedQty + double.Parse(dataGridView1[18, i].Value.ToString());
                        }

                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            SortedQty = SortedQty + double.Parse(dataGridView1[19, i].Value.ToString());
                        }


                        if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                        {
                            TotalRoundOff = TotalRoundOff + double.Parse(dataGridView1[20, i].Value.ToString());
                        }

                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            NetRcvdQty = NetRcvdQty + double.Parse(dataGridView1[21, i].Value.ToString());
                        }

                        ii = ii + 1;
                    }
                }

                // Totals are written as text. Later reads of these cells therefore get strings,
                // not numbers.
                dataGridView1[14, iRowCount - 1].Value = TotalQty.ToString();
                dataGridView1[15, iRowCount - 1].Value = InvQty.ToString();

                dataGridView1[16, iRowCount - 1].Value = TotalQtyBalance.ToString();
                dataGridView1[17, iRowCount - 1].Value = RcvQty.ToString();
                dataGridView1[18, iRowCount - 1].Value = DamagedQty.ToString();
                dataGridView1[19, iRowCount - 1].Value = SortedQty.ToString();
                dataGridView1[20, iRowCount - 1].Value = TotalRoundOff.ToString();
                dataGridView1[21, iRowCount - 1].Value = NetRcvdQty.ToString();
                dataGridView1.Focus();
                // The last row's colours come from Program's shared settings, so the totals row
                // looks the same on every list that uses them.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Clears the grid and adds one row per entry returned for the filter, writing each field
        /// into a fixed column index. The last row then gets the "Total" label and the totals from
        /// Calculate_BillTotal.
        /// </summary>
        public void FillGridView(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dataGridView1.Rows.Clear();

                List<ABM6_Invoice.Defination.Jobwork> LstJobIn = new List<ABM6_Invoice.Defination.Jobwork>();
                // The data layer runs the query. The list must not be null, because Count is read
                // next.
                LstJobIn = ObjJobworkDL.ReadAll_JobworkInNew(ObjInvoiceFilter);

                double TotalGridAmt;
                TotalGridAmt = 0;
                // With no entries, the grid is left empty with no totals row. Handlers that read
                // CurrentRow then meet a null row.
                if (LstJobIn.Count == 0)
                {
                    return;
                }
                else
                {
                    for (int i = 0; i < LstJobIn.Count; i++)
                    {
                        dataGridView1.Rows.Add();
                        // Every check cell starts at 0, and column 1 gets a 1-based serial number.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = i + 1;

                        // The id is also shown as the serial cell's tooltip, so the user can see
                        // it without a visible id column.
                        dataGridView1.Rows[i].Cells[1].ToolTipText = LstJobIn[i].Id__IM_Id.ToString();

                        // Column 2 holds the id that Edit, View, Delete, the print paths and the
                        // purchase button read back with Convert or Parse.
                        dataGridView1[2, i].Value = LstJobIn[i].Id__IM_Id;


                        dataGridView1[3, i].Value = LstJobIn[i].Prefix__IM_Prefix.ToString() + "-" + LstJobIn[i].InvoiceNumber__IM_InvoiceNo;
                        dataGridView1[4, i].Value = LstJobIn[i].Date__IM_Date;
                        // The job-out column joins From and ChallanNo with a hyphen, the same
                        // as the single-row refresh writes it.
                        dataGridView1[5, i].Value = LstJobIn[i].From__IM_From + "-" + LstJobIn[i].ChallanNo__IM_ChallanNo;
                       

                        dataGridView1[7, i].Value = LstJobIn[i].ChallanDate__IM_ChallanDate;
                        // Column 8 holds the customer id. btndirectJobworkPurchase_Click compares
                        // it to make sure every ticked row has the same customer.
                        dataGridView1[8, i].Value = LstJobIn[i].CustomerId__IM_CustId;
                        dataGridView1[9, i].Value = LstJobIn[i].CustName;
                        dataGridView1.Rows[i].Cells[9].ToolTipText = LstJobIn[i].CustomerId__IM_CustId.ToString();

                        dataGridView1[11, i].Value = Convert.ToInt32(LstJobIn[i].SuppId__IM_SuppId.ToString());
                        // A null supplier name leaves the cell empty rather than storing null.
                        if (LstJobIn[i].SuppName != null)
                        {
                            dataGridView1[12, i].Value = LstJobIn[i].SuppName;
                        }

                        dataGridView1[14, i].Value = LstJobIn[i].TotalQty;
                        dataGridView1[15, i].Value = LstJobIn[i].InvQty;
                        dataGridView1[16, i].Value = LstJobIn[i].TotalQty - LstJobIn[i].InvQty;
                        dataGridView1[17, i].Value = LstJobIn[i].RcvdQty;
                        dataGridView1[18, i].Value = LstJobIn[i].DamagedQty;
                        dataGridView1[19, i].Value = LstJobIn[i].SortedQty;
                        dataGridView1[20, i].Value = LstJobIn[i].TotalRoundOff;
                        dataGridView1[21, i].Value = LstJobIn[i].NetRcvdQty;

                        // Only a non-zero bill amount is written, so zero shows as an empty cell.
                        // Update_Fill_GridView sets null for zero to keep the same look.
                        if (LstJobIn[i].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[26, i].Value = LstJobIn[i].BillAmt__IM_BillAmt;
                            TotalGridAmt = TotalGridAmt + Convert.ToDouble(LstJobIn[i].BillAmt__IM_BillAmt.ToString());
                        }

                        dataGridView1[30, i].Value = LstJobIn[i].Cleared__IM_Cleared;

                        // Cleared entries are shown in light blue.
                        if (LstJobIn[i].Cleared__IM_Cleared.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        }

                        dataGridView1[35, i].Value = LstJobIn[i].Remarks1__IM_Remarks1;

                        // Setting CurrentCell on each new row moves the selection down as rows are
                        // added, so the last one added is current at the end.
                        dataGridView1.CurrentCell = dataGridView1[0, i];
                    }

                    int i1 = dataGridView1.Rows.Count;
                    // The "Total" label goes in column 3 of the last row. That is the row
                    // Calculate_BillTotal fills with totals.
                    dataGridView1[3, i1 - 1].Value = "Total";
                    Calculate_BillTotal();

                    // The same colours are also applied inside Calculate_BillTotal. Setting them
                    // here keeps them even if that method stops early.
                    dataGridView1.Rows[i1 - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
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
        /// Deletes the current entry after a confirmation. Rows with no id in column 2 and cleared
        /// rows ("T" in column 30) are refused before the question is asked.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."));
                int rowCount = dataGridView1.Rows.Count;

                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow = dataGridView1.CurrentRow;

                if (dataGridView1[2, dataGridViewRow.Index].Value == null)
                {
                    return;
                }

                intRow = dataGridViewRow.Index;
                // GvId and intRow are set here, and DELETE_Function sets them again from the
                // current row.
                this.GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                if (dataGridView1[30, intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string cellvalue;
                cellvalue = dataGridView1[3, intRow].Value.ToString();

                // The question shows the entry's "prefix-number" text from column 3. Only Yes
                // calls DELETE_Function.
                DialogResult result = MessageBox.Show("Are You sure want to delete This Invoice No : " + cellvalue + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:

                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");

                        break;

                }

                Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."));

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Deletes the current row's entry through the data layer and removes the row. The grid
        /// changes only when the delete call returns zero or more.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;

                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow = dataGridView1.CurrentRow;

                intRow = dataGridViewRow.Index;
                this.GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                string cellvalue;
                cellvalue = dataGridView1[3, intRow].Value.ToString();

                // The number read from column 3 is replaced by the Text2 of the selected cmbsales
                // item, and that is sent with the id. If nothing is selected in cmbsales, the cast
                // result is null and the call throws. The catch then shows the error and nothing
                // is deleted.
                cellvalue = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // A negative result returns without any message and leaves the row in the grid.
                if (ObjJobworkDL.DeleteJobworkInForPacking(GvId, cellvalue) < 0)
                    return;


                LogMessage = "Record Deleted Successfully.";

                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // The row is removed before the totals are computed again, so the totals row
                // covers only the rows that remain.
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets up the account pick list just before it opens. Its position is offset from gbWork,
        /// and its account group follows cmbFilter: the supplier group for "Supplier" and the
        /// WrpGrp3Acc group for "Worker".
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The popup's position is given relative to gbWork's location, so moving that
                // group box moves the popup with it.
                alstFilter.X_Axis = this.gbWork.Location.X + 585;
                alstFilter.Y_Axis = this.gbWork.Location.Y + 93;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";

                // The group is chosen each time the list opens, so changing cmbFilter takes effect
                // on the next opening.
                if (cmbFilter.Text.ToString() == "Supplier")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Worker")
                {
                    alstFilter.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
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
        /// Picking an account reloads the grid at once. Fill_InvoiceGridView reads alstFilter.SelId
        /// as a customer id or a supplier id, according to cmbFilter.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {

            try
            {

                this.Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {

            try
            {


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticks or unticks every row except the last, which is the totals row. Hidden rows are
        /// ticked too, so they are included in the next print or purchase.
        /// </summary>
        private void chkSelectAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.chkSelectAll.Checked)
                {
                    int iRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < iRowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!this.chkSelectAll.Checked)
                {
                    int iRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < iRowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter (13) is turned into Tab, which moves focus to the next control. KeyPreview is on,
        /// so the form's KeyPress sees the same Enter first and reloads the grid.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((char)e.KeyChar == 13)
                {

                    SendKeys.Send("{TAB}");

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
        /// Works like Edit but opens the form in "View" mode and does not check the cleared flag,
        /// so cleared entries can still be viewed. GvId is set here too, so the next activation
        /// refreshes this row.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow = dataGridView1.CurrentRow;

                if (dataGridView1[2, dataGridViewRow.Index].Value == null)
                {
                    return;
                }
                int rowCount = dataGridView1.Rows.Count;

                intRow = dataGridViewRow.Index;
                this.GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                frmjobworkInNewDALLALIA ObjInnew = new frmjobworkInNewDALLALIA();
                ObjInnew.SaveFlag = "View";
                ObjInnew.Flag = "N";
                ObjInnew.ItemId = Convert.ToInt64(GvId.ToString());
                ObjInnew.MdiParent = this.MdiParent;
                ObjInnew.Show();
                ObjInnew.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids from column 2 of every ticked row except the last, joined with commas,
        /// and sets the ref count. Example: ticked rows with ids 40 and 52 give "40,52" and a count
        /// of 2. With none ticked it returns "". On an error it also returns "".
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {

                int iRowCount = dataGridView1.Rows.Count;
                string Strreturn = "";
                intPurchaseRecs = 0;
                for (int i = 0; i < iRowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 invocdid = 0;
                        invocdid = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        Strreturn = Strreturn + invocdid.ToString() + ",";
                        intPurchaseRecs = intPurchaseRecs + 1;
                    }
                }

                if (intPurchaseRecs > 0)
                {
                    // Drops the comma after the last id. This runs only when at least one id was
                    // added.
                    Strreturn = Strreturn.Substring(0, Strreturn.Length - 1);
                }
                else
                {
                    Strreturn = "";
                }

                return Strreturn;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }


        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused control does. Esc (27) sets
        /// CancelButton again. Enter (13) reloads the grid from any control.
        /// </summary>
        private void frmjobworkInListDALLALIA_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((char)e.KeyChar == 27)
                {
                    CancelButton = btnCancel;
                }
                if ((char)e.KeyChar == 13)
                {
                    Fill_InvoiceGridView();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPurNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows or hides rows by the Cleared value in column 30. "Pending" shows only "P" rows,
        /// "Clear" shows only "T" rows, and "---All---" shows every row. The last row is not
        /// checked and stays visible. A null cell in column 30 makes ToString throw, and the catch
        /// reports it.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int iRows = 0;
                for (iRows = 0; iRows < dataGridView1.Rows.Count - 1; iRows++)
                {
                    if (cmbStatus.Text != "---All---")
                    {
                        if (cmbStatus.Text == "Pending")
                        {
                            if (dataGridView1[30, iRows].Value.ToString() == "P")
                            {
                                dataGridView1.Rows[iRows].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[iRows].Visible = false;
                            }
                        }
                        else if (cmbStatus.Text == "Clear")
                        {
                            if (dataGridView1[30, iRows].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[iRows].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[iRows].Visible = false;
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[iRows].Visible = true;
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnJobIn_Click(object sender, EventArgs e)
        {
            try
            {
                frmjobworkInNewForPacking1 ObjJIn = new frmjobworkInNewForPacking1();

                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow = dataGridView1.CurrentRow;

                intRow = dataGridViewRow.Index;
                Int64 Id = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                ObjJIn.SaveFlag = "New";
                ObjJIn.Flag = "N";
                ObjJIn.SelectedId = Id;
                ObjJIn.DirectFlag = "T";
                ObjJIn.MdiParent = this.MdiParent;
                ObjJIn.Show();
                ObjJIn.Fill_DirectData_FromJobworkOut(Id, 0, 0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds a jobwork purchase from the ticked rows. It refuses to go on if any ticked row is
        /// already cleared, if the ticked rows have different customer ids in column 8, or if
        /// nothing is ticked.
        /// </summary>
        private void btndirectJobworkPurchase_Click(object sender, EventArgs e)
        {
            try
            {
               
                int PurCnt = 0;

                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow = dataGridView1.CurrentRow;

                if (dataGridView1[2, dataGridViewRow.Index].Value == null)
                {
                    return;
                }

                // The id list is built before the checks. The loop below stops at the first
                // refused row, before the purchase form opens.
                strInvoicesList = Get_Selected_Invoices(ref PurCnt);
                int RowCnt = dataGridView1.Rows.Count - 1;

                int SelectedCounter = 0;
                Int64 TempCode = 0;
                string Clear = "";
                // Checks the ticked rows in grid order. Example: ticked rows with customers 12, 12
                // and 15 pass the first two rows and stop at the third with "Select Same Cutomer".
                for (int i = 0; i < RowCnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Clear = dataGridView1[30, i].Value.ToString();
                        // Column 30 is "T" for a cleared entry. Such an entry cannot go into a new
                        // purchase.
                        if (Clear == "T")
                        {                           
                             MessageBox.Show("sorry... This record is already Clear", "warning", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                             return;
                        }

                        // The first ticked row sets the customer that every other ticked row must
                        // match.
                        if (SelectedCounter == 0)
                        {
                            TempCode = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                        }

                        if (TempCode != Convert.ToInt64(dataGridView1[8, i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        SelectedCounter = SelectedCounter + 1;
                    }
                }

                
                // PurCnt is the ticked-row count from Get_Selected_Invoices, so the same rows
                // checked above are the ones passed on.
                if (PurCnt > 0)
                {
                    ABM_6.Forms.InvoiceP.frmJobworkPurchaseDALLALIANew ObjJbPurchase = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseDALLALIANew();

                    ObjJbPurchase.SaveFlag = "New";
                    ObjJbPurchase.Flag = "N";
                    ObjJbPurchase.strJobworkId = strInvoicesList;
                    ObjJbPurchase.SelectedJobworkNo = PurCnt;
                    ObjJbPurchase.DirectFlag = "T";
                    ObjJbPurchase.Suffix = "P3";
                    ObjJbPurchase.MdiParent = this.MdiParent;
                    ObjJbPurchase.Show();
                    // Called after Show, so the purchase form's Load has already run when it is
                    // filled from the ids.
                    ObjJbPurchase.Fill_DirectData_FromJobwork(strInvoicesList);

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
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
        /// Any change of selection in cmbsales reloads the grid. No FilterFlag check is made here,
        /// so the selection made by fill_comboSales during setup also triggers a load.
        /// </summary>
        private void cmbsales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbsales with the accounts that ReadAccountAll returns for the Process3InAcc code,
        /// and selects the item whose id equals that code. If none matches, nothing is selected.
        /// DELETE_Function and Print_Report then throw when they read the selected item.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {

                cmbsales.Items.Clear();
                string sCode = "0";
                sCode = Program.oGlobal.Process3InAcc.ToString();


                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                lstAccount = Program.ObjAccountDL.ReadAccountAll(sCode.ToString());

                if (lstAccount.Count > 0)
                {
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId, lstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0.00));
                        // The id is compared as text with the code, so account 45 matches only the
                        // code "45".
                        if (lstAccount[i].Id__AM_AccId.ToString() == sCode)
                        {
                            // Items[i] matches position i because items are added in list order
                            // right after Clear. Selecting it raises
                            // cmbsales_SelectedIndexChanged_1.
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// The Filter button reloads the grid with whatever values the filter controls hold.
        /// </summary>
        private void btnFilter_Click_1(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the user combo with the "User" placeholder first, followed by each entry of
        /// Program.lstUser, and selects the placeholder.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The placeholder has value 0. Fill_InvoiceGridView tests for it by its text
                // "User", so any item whose text is "User" is treated as no user filter.
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }

                // Selecting the first item raises CmbUser_SelectedIndexChanged. The first
                // activation calls this while FilterFlag is "F", so no load happens then.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the list report for the ticked rows. It clears the report table, inserts the
        /// ticked ids with the address option, then opens the viewer or sends the report to the
        /// printer, and finally unticks every row. btnPrint_Click calls it when cmbPrintList shows
        /// "PrintList".
        /// </summary>
        private void btnprintlist_Click(object sender, EventArgs e)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string ReportPath1 = "";
                List<long> DCIdList = new List<long>();
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow = dataGridView1.CurrentRow;

                intRow = dataGridViewRow.Index;

                string strDCIds = "";

                int iPurchaseRecs = 0;
                // With nothing ticked, the handler stops before the report table is touched.
                strDCIds = Get_Selected_Invoices(ref iPurchaseRecs);
                if (iPurchaseRecs == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The report table is emptied through the data layer before the new rows are
                // inserted, so the report shows only this selection.
                int intDelete = ObjJobworkDL.Delete_rpt_invoice(0);

                // 'Y' means with address and 'N' means without, following the two option buttons.
                char optwithsmadd = 'Y';
                if (optWithoutAdd.Checked)
                {
                    optwithsmadd = 'N';
                }
                intDelete = ObjJobworkDL.Insert_Data_In_RptInvoiceProcess(strDCIds, optwithsmadd);

                rptViewerCustomer rptViewPrintPreview = new rptViewerCustomer();
                rptViewPrintPreview.ReportName = "ProcessjobInList2.rpt";
                ReportPath1 = "ProcessjobInList2.rpt";
                rptViewPrintPreview.ReportPath = Program.oGlobal.RptPath;
                rptViewPrintPreview.ParameterFieldCount = 3;
                string[] PrintItems = new string[10];
                // Only the first of the ten parameter slots is filled, and it holds the machine
                // id.
                PrintItems[0] = Program.oGlobal.MacId.ToString();

                // chkPrintPreview is hidden and ticked during setup, so the viewer branch is the
                // one normally taken.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportPath1, Program.oGlobal.RptPath, 3, PrintItems);
                }
                else if (chkPrintPreview.Checked)
                {
                    rptViewPrintPreview.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewPrintPreview.Show();
                }

                int rNum;
                rNum = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // This loop covers every row, including the last, and sets its check cell to 0.
                for (int i1 = 0; i1 < rNum; i1++)
                {
                    dataGridView1[0, i1].Value = 0;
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
        /// Sends the print to Print_Report or to btnprintlist_Click, according to the text in
        /// cmbPrintList. Any other text does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow = dataGridView1.CurrentRow;

                string PrintFlag = cmbPrintList.Text.ToString();
                if (PrintFlag == "Print")
                {
                    Print_Report();
                }
                else if (PrintFlag == "PrintList")
                {
                    btnprintlist_Click(sender, e);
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
        /// Prints the job-in report for the ticked rows. It collects their ids, clears the report
        /// table, inserts each id with the process name, the address option and the cmbsales Text2,
        /// then opens the viewer or sends the report to the printer, and finally unticks every row.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string strReportName = "";
                string ReportPath = "";
                List<long> DCIdList = new List<long>();
                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow = dataGridView1.CurrentRow;

                intRow = dataGridViewRow.Index;

                // This loop covers every row, including the last. The last row's check cell is set
                // to 0 by the grid fills and cannot be edited, so in practice it is never
                // included.
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        DCIdList.Add(Int64.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }

                int intCount = DCIdList.Count;
                // The report table is cleared before the empty-selection check below, so a print
                // with nothing ticked still runs this delete.
                int intDelete = ObjJobworkDL.Delete_rpt_invoice();
                strReportName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");

                Originaldup = "Original";

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                char optwithsmadd;
                // 'T' is kept only when neither option button is checked. 'Y' is used with address
                // and 'N' without.
                optwithsmadd = 'T';
                if (OptWithAddress.Checked)
                {
                    optwithsmadd = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    optwithsmadd = 'N';
                }

                string strprocess = "Jobwork In Packing";
                // Reading the selected cmbsales item throws if it is null. The catch then shows
                // the error before anything is inserted.
                string strDCSelect = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();

                // Each id is inserted into the report table in its own call, in grid order.
                for (int i = 0; i < intCount; i++)
                {
                    Int64 saleid = Int64.Parse(DCIdList[i].ToString());

                    ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(saleid, strprocess, optwithsmadd, strDCSelect);
                }

                // The selection is checked only after the inserts, and with no ids those inserts
                // did nothing.
                if (intCount == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                rptViewerCustomer rptViewPrintPreview = new rptViewerCustomer();
                rptViewPrintPreview.ReportName = "JobInProcess3.rpt";
                ReportPath = "JobInProcess3.rpt";
                rptViewPrintPreview.ReportPath = Program.oGlobal.RptPath;
                rptViewPrintPreview.ParameterFieldCount = 3;
                string[] PrintItems = new string[10];
                // As in the list print, only the machine id is passed, in the first of the ten
                // slots.
                PrintItems[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportPath, Program.oGlobal.RptPath, 3, PrintItems);
                }
                else if (chkPrintPreview.Checked)
                {
                    rptViewPrintPreview.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewPrintPreview.Show();
                }

                int rNum;
                rNum = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i1 = 0; i1 < rNum; i1++)
                {
                    dataGridView1[0, i1].Value = 0;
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
        /// Allows digits and Backspace (8). A hyphen is allowed only while the text has none yet,
        /// so the box accepts input such as "10-25", the form Fill_InvoiceGridView reads as a
        /// range.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtINvNO.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
                else
                {

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 &&  e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the grid search when the user leaves the box, unless it holds the "type what you
        /// looking" hint. The totals are then recomputed over the rows the search leaves visible.
        /// An empty box gets the hint back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    // Only rows that are still visible are summed and numbered, so the totals row
                    // follows the search result.
                    Calculate_BillTotal();
                }

                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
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
        /// The grid is editable only while the current cell is in column 0 and not on the last row.
        /// The user can therefore tick check boxes but cannot change any other cell or the totals
        /// row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dc = dataGridView1.CurrentCell;
                int RCount = dataGridView1.Rows.Count;
                int ColumnIndex = dc.ColumnIndex;
                int CurrentRow = dc.RowIndex;
                if (ColumnIndex != 0 || CurrentRow == (RCount - 1))
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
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
        /// Picking a user reloads the grid, but only once setup has finished.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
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
        /// Opens the transaction dialog for the double-clicked row, passing its id, number, date
        /// and customer name. Rows with an empty id cell do nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frmTrans = new ABM_6.Forms.Invoice.frmTranaction();

                DataGridViewRow dataGridViewRow = new DataGridViewRow();
                dataGridViewRow = dataGridView1.CurrentRow;

                Int32 rowCount = dataGridViewRow.Index;
                if (dataGridView1[2, rowCount].Value != null && dataGridView1[2, rowCount].Value.ToString() != "")
                {
                    Int64 InvId = Convert.ToInt64(dataGridView1[2, rowCount].Value.ToString());

                    frmTrans.Id = InvId;
                    frmTrans.InvoiceNum = dataGridView1[3, rowCount].Value.ToString();
                    // The date is read by converting the text of column 4 back into a DateTime,
                    // using the current culture's date format.
                    frmTrans.InvDate = Convert.ToDateTime(dataGridView1[4, rowCount].Value.ToString());
                    frmTrans.AccName = dataGridView1[9, rowCount].Value.ToString();
                    frmTrans.TableName = "jobwork_transaction";
                    frmTrans.ListName = "Process1_In";
                    frmTrans.StartPosition = FormStartPosition.CenterParent;
                    // ShowDialog blocks this form until the dialog closes.
                    frmTrans.ShowDialog();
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
        /// Clears the selection ids on Program.oGlobal and stores a new, unshown instance in
        /// Program.frmZJobworkInProcess2List. A form closed after Show is disposed, so the next
        /// opening needs a new instance.
        /// </summary>
        private void frmjobworkInListDALLALIA_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The new instance runs its field initializers now, including building ObjJobworkDL.
            Program.frmZJobworkInProcess2List =  new frmjobworkInListDALLALIA();
        }

   

        /// <summary>
        /// Starts a new job-out for the next process from the selected entry. It passes the entry
        /// number from column 3 and the value in column 35, which is the Remarks1 column, as the
        /// customer code. A row with an empty cell shows the error message instead of opening
        /// the form.
        /// </summary>
        private void btnAddProcess_Click(object sender, EventArgs e)
        {
            try
            {
            int rowCount = dataGridView1.Rows.Count;

            DataGridViewRow dataGridViewRow = new DataGridViewRow();
            dataGridViewRow = dataGridView1.CurrentRow;

            intRow = dataGridViewRow.Index;
            // GvId is set here, so the next activation of this form refreshes this row through
            // Update_Fill_GridView.
            GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

            string cellvalue;
            
            cellvalue = dataGridView1[3, intRow].Value.ToString();
            string strCustomerCode= dataGridView1[35, intRow].Value.ToString();

            Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + cellvalue);

            frmjobworkOutNewDALLALIA ObjInnew = new frmjobworkOutNewDALLALIA();
            ObjInnew.SaveFlag = "New";
            ObjInnew.Flag = "N";
            ObjInnew.MdiParent = this.MdiParent;
            // Fill_InvNo is called after Show, so the job-out form's Load has already run when the
            // number and code are filled in.
            ObjInnew.Show();
            ObjInnew.Fill_InvNo(cellvalue, strCustomerCode);
            Program.oGlobal.objLog.WriteLog((this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."));
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

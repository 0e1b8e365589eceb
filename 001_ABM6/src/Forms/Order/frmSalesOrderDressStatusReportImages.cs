/*
 * Builds the status grid of the sales orders and prints it with item images. Load sets the period
 * to the company's from and to dates and the status to the first list item, then calls FillGV.
 * FillGV binds the grid to a new DataTable filled by the order data layer for that period and
 * status. The unbound Select column takes the user's ticks, and Select All can set them for every
 * row. Print gathers the ticked order ids, has the data layer copy those orders' item images into
 * the report table, and then opens the report viewer with the same ids, dates and status flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Order
{
    /// <summary>
    /// Status of the dress sales orders of a period, item by item (ordered, invoiced, pending
    /// pieces and stock: OrderDL.ReadAll_Order_Sautus_Dress1), pending, complete or all; Print
    /// loads the item images of the ticked orders into rpt_item_images
    /// (OrderDL.InsertData_FromOrder_ToRptItemImages) and shows the status report with them.
    /// </summary>
    public partial class frmSalesOrderDressStatusReportImages : Form
    {
        /// <summary>
        /// One data-layer object per form, shared by the listing and the print.
        /// </summary>
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Replaced by a new table on every FillGV call, so it holds the rows currently bound to
        /// the grid.
        /// </summary>
        public DataTable dt;
        string LogMessage;

        public frmSalesOrderDressStatusReportImages()
        {
            InitializeComponent();
        }

        private void frmSalesOrderDressStatusReportImages_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                dtpFromDate.Value = LorraTor.Company.FromDate;
                dtpToDate.Value = LorraTor.Company.ToDate;
                // Items[0] is "Pending", so the first listing shows pending orders only.
                cmbStatus.Text = cmbStatus.Items[0].ToString();
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Pending: pieces still to invoice; Complete: fully invoiced or cleared by hand; All: both.</summary>
        string Get_StatusFlag()
        {
            // Matches the exact item text; "All" and any other text give an empty flag.
            if (cmbStatus.Text == "Pending") return "F";
            if (cmbStatus.Text == "Complete") return "T";
            return "";
        }

        public void FillGV()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                ObjInvoiceFilter.FromDate = dtpFromDate.Value.Date;
                ObjInvoiceFilter.ToDate = dtpToDate.Value.Date;
                ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.PaidType = "";
                // The same flag is passed later as the report's ClearFlag, so the grid and the
                // report select the same status.
                ObjInvoiceFilter.Flag = Get_StatusFlag();
                dt = new DataTable();
                // The table is filled through the ref argument and only then bound to the grid.
                ObjOrderDL.ReadAll_Order_Sautus_Dress1(ObjInvoiceFilter, ref dt, false, "", 0);
                dataGridView1.DataSource = dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The order ids (IT_Id) of the ticked rows, each once, comma separated.</summary>
        public string Get_SelectedIds()
        {
            List<string> Ids = new List<string>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // A check cell the user never touched holds null, which ?? turns into false
                // (unticked).
                if (Convert.ToBoolean(dataGridView1["Select", i].Value ?? false))
                {
                    // The grid has one row per item, so one order can fill several rows; ticked
                    // rows with IT_Id 5, 5 and 8 give "5,8".
                    string Id = dataGridView1["IT_Id", i].Value.ToString();
                    if (!Ids.Contains(Id)) Ids.Add(Id);
                }
            }
            return string.Join(",", Ids.ToArray());
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            FillGV();
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Only the rows listed now are changed; a later Show builds the grid again from a
                // new table.
                dataGridView1["Select", i].Value = chkSelectAll.Checked;
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                string strIds = Get_SelectedIds();
                // An empty string means no row was ticked.
                if (strIds == "")
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This runs before the viewer opens, so the report table already holds the images
                // for these ids when the report reads it.
                ObjOrderDL.InsertData_FromOrder_ToRptItemImages(strIds);

                Reports.Master.rptViewer FrmPrint = new Reports.Master.rptViewer();
                FrmPrint.ReportName = "rptSalesOrderDressStatusReportImages.rpt";
                FrmPrint.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    // "T" makes the viewer print directly; when the box is unticked nothing is set
                    // here.
                    FrmPrint.DirectPrint = "T";
                }
                List<AmisysItem> oList = new List<AmisysItem>();
                oList.Add(new AmisysItem("strIds1", 0, strIds, 0));
                oList.Add(new AmisysItem("Header", 0, "ORDER STATUS", 0));
                // Dates go to the report as yyyy-MM-dd text, whatever the pickers' dd/MM/yyyy
                // display.
                oList.Add(new AmisysItem("FromDate", 0, dtpFromDate.Value.ToString("yyyy-MM-dd"), 0));
                oList.Add(new AmisysItem("Todate", 0, dtpToDate.Value.ToString("yyyy-MM-dd"), 0));
                oList.Add(new AmisysItem("ClearFlag", 0, Get_StatusFlag(), 0));
                oList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                FrmPrint.ParameterList = oList;
                FrmPrint.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}

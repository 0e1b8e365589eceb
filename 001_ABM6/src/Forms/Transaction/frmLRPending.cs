/*
 * Shows a customer's pending LRs in a grid with a tick box on each row and hands the ticked ones
 * back to the caller. On load the header takes CustName and FillGV reads the LRs into dt, drops
 * those whose IM_Id is in TemplstInvoiceTran, and rebuilds the grid from dt. Ok reads the ticks
 * back by row position against dt, so grid rows must stay in dt's order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.Transaction
{
    /// <summary>
    /// The LRs not yet put on a memo (ChallanDL.ReadAll_PendingOrderChallan_LR_ForMF, PendingMF "F":
    /// IM_RClear not 'T', plus those of the memo EditOrderId), less those already on the memo
    /// (TemplstInvoiceTran). The ticked LRs' ids come back in SelectedOrderIds, comma separated.
    /// </summary>
    public partial class frmLRPending : Form
    {
        string LogMessage;
        /// <summary>
        /// Ids are compared as strings against IM_Id.ToString(), so an entry "15" hides the LR
        /// whose IM_Id is 15.
        /// </summary>
        public List<string> TemplstInvoiceTran = new List<string>();
        public long CustId;
        public string CustName = "";
        public long EditOrderId;
        public string SelectedOrderIds = "";
        /// <summary>
        /// FillGV fills this and btnOk_Click reads it again, taking row i here to be grid row i.
        /// </summary>
        DataTable dt = new DataTable();
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Shown and Headers are paired by index, so both must keep the same length and order; a
        /// name in Shown that dt lacks shows as an empty cell.
        /// </summary>
        static readonly string[] Shown = { "IM_InvoiceNo", "IM_Date", "CustName", "Cust2Name", "IM_From", "IM_To", "IM_Pcs", "IM_Weight", "IM_BillAmt" };
        static readonly string[] Headers = { "LR No", "Date", "Consignor", "Consignee", "From", "To", "Pcs", "Weight", "Amount" };

        public frmLRPending()
        {
            InitializeComponent();
        }

        private void frmLRPending_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                // Pressing Esc now runs btnCancel_Click.
                this.CancelButton = btnCancel;
                lblHeader.Text = CustName == "" ? "PENDING LR" : "PENDING LR : " + CustName;
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The pending LRs, less those already on the calling screen.</summary>
        public void FillGV()
        {
            InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
            ObjInvoiceFilter.CustId = CustId;
            ObjInvoiceFilter.InvoiceNo = "";
            ObjInvoiceFilter.AmountFrom = -1;
            ObjInvoiceFilter.AmountTo = -1;
            ObjChallanDL.ReadAll_PendingOrderChallan_LR_ForMF(ref dt, ObjInvoiceFilter, EditOrderId, "F");
            // Walks backwards so RemoveAt never shifts a row not yet checked: with four rows,
            // removing index 2 leaves rows 0 and 1 where they were.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                if (TemplstInvoiceTran.Contains(dt.Rows[i]["IM_Id"].ToString()))
                {
                    dt.Rows.RemoveAt(i);
                }
            }
            // Clearing columns as well as rows lets FillGV run again without adding a second set
            // of columns.
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();
            dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Select", HeaderText = "", Width = 40 });
            for (int c = 0; c < Shown.Length; c++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn { Name = Shown[c], HeaderText = Headers[c], ReadOnly = true };
                dataGridView1.Columns.Add(column);
            }
            foreach (DataRow row in dt.Rows)
            {
                // Slot 0 feeds the unticked Select box; slots 1 to Shown.Length follow Shown.
                object[] values = new object[Shown.Length + 1];
                values[0] = false;
                for (int c = 0; c < Shown.Length; c++)
                {
                    values[c + 1] = dt.Columns.Contains(Shown[c]) ? row[Shown[c]] : "";
                }
                dataGridView1.Rows.Add(values);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a tick still being edited in the current cell, which would otherwise be
                // missed.
                dataGridView1.EndEdit();
                List<string> ids = new List<string>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1["Select", i].Value))
                    {
                        ids.Add(dt.Rows[i]["IM_Id"].ToString());
                    }
                }
                // Nothing ticked gives "", the same as Cancel; three ticks give e.g. "12,15,20".
                SelectedOrderIds = string.Join(",", ids);
                this.Close();
            }
            catch (Exception ex)
            {
                // On error the form stays open and SelectedOrderIds keeps its earlier value.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SelectedOrderIds = "";
            this.Close();
        }
    }
}

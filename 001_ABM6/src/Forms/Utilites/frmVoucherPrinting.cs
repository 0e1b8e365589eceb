/*
 * Lists the vouchers of one type within a date range, one row per voucher, and sends the ticked
 * ones to VouchersList1.rpt. Load sets the range from Program.FromDate to today and fills the type
 * list. Filter refreshes the types for the new range before it lists the vouchers, because the
 * list uses the chosen type. Print joins the ticked ids and opens the report viewer with three
 * parameters: the address choice, the ids and the type. Only the Select column can be edited.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using MySql.Data.MySqlClient;
using Weldano;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// Prints vouchers of one type together: the vouchers of the period and type chosen are
    /// listed (one line a voucher, its debit total as amount), and the ticked ones go to the
    /// voucher list report (VouchersList1.rpt with the ids and the type), as the voucher lists do.
    /// </summary>
    public partial class frmVoucherPrinting : Form
    {
        public frmVoucherPrinting()
        {
            InitializeComponent();
        }

        private void frmVoucherPrinting_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            dtpFrom.Value = Program.FromDate;
            dtpTo.Value = DateTime.Now.Date;
            Fill_Types();
        }

        /// <summary>The voucher types present in the period.</summary>
        private void Fill_Types()
        {
            // The current type is kept if the new period still has it. Otherwise the first type is
            // chosen, and with no types the box stays empty.
            string Selected = cmbType.Text;
            cmbType.Items.Clear();
            // date() drops the time part, so vouchers at any hour of the end date count. Blank
            // types are left out.
            MySqlCommand cmd = new MySqlCommand("select distinct V_Type from vouchers where date(V_Date) between @FromDate and @ToDate and V_Type != '' order by V_Type", Program.MyCmp2.ConnectForReader(0));
            cmd.Parameters.AddWithValue("@FromDate", dtpFrom.Value.ToString("yyyy-MM-dd"));
            cmd.Parameters.AddWithValue("@ToDate", dtpTo.Value.ToString("yyyy-MM-dd"));
            using (MySqlDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                    cmbType.Items.Add(dr["V_Type"].ToString());
            }
            if (Selected != "" && cmbType.Items.Contains(Selected))
                cmbType.Text = Selected;
            else if (cmbType.Items.Count > 0)
                cmbType.SelectedIndex = 0;
        }

        public void FillGv()
        {
            dgvList.Rows.Clear();
            DataTable Dt = new DataTable();
            // A voucher has several rows sharing a V_Id, grouped here into one line. Amount adds
            // only the debit rows: D 500, D 250 and C 750 give 750.00. The other columns take the
            // largest value within the group.
            MySqlDataAdapter da = new MySqlDataAdapter("select V_Id, max(V_VoucherNo) V_VoucherNo, max(V_Date) V_Date, " +
                "sum(case when V_Sign = 'D' then V_Amt else 0 end) Amount, max(V_Remarks) V_Remarks from vouchers " +
                "where V_Type = @Type and date(V_Date) between @FromDate and @ToDate group by V_Id order by max(V_Date), V_Id", Program.MyCmp2.ConnectForReader(0));
            da.SelectCommand.Parameters.AddWithValue("@Type", cmbType.Text);
            da.SelectCommand.Parameters.AddWithValue("@FromDate", dtpFrom.Value.ToString("yyyy-MM-dd"));
            da.SelectCommand.Parameters.AddWithValue("@ToDate", dtpTo.Value.ToString("yyyy-MM-dd"));
            da.Fill(Dt);
            foreach (DataRow dr in Dt.Rows)
            {
                int r = dgvList.Rows.Add();
                // Each row starts unticked.
                dgvList["colSelect", r].Value = false;
                dgvList["colId", r].Value = dr["V_Id"].ToString();
                dgvList["colVoucherNo", r].Value = dr["V_VoucherNo"].ToString();
                dgvList["colDate", r].Value = Convert.ToDateTime(dr["V_Date"]).ToString("dd/MM/yyyy");
                dgvList["colAmount", r].Value = Convert.ToDouble(dr["Amount"]).ToString("0.00");
                dgvList["colRemarks", r].Value = dr["V_Remarks"].ToString();
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // Types are refilled first because FillGv filters by cmbType.Text. That type may
            // switch to the first one if the old type is absent from the new period.
            Fill_Types();
            FillGv();
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Every row takes the box's state, so unticking also clears ticks made by hand.
            for (int i = 0; i < dgvList.Rows.Count; i++)
                dgvList["colSelect", i].Value = chkSelectAll.Checked;
        }

        /// <summary>The ids of the ticked vouchers, joined by commas.</summary>
        public string Selected_Ids()
        {
            // EndEdit commits a tick still being edited in the current cell, so that tick is
            // counted.
            dgvList.EndEdit();
            List<string> Ids = new List<string>();
            for (int i = 0; i < dgvList.Rows.Count; i++)
                if (Convert.ToBoolean(dgvList["colSelect", i].Value))
                    Ids.Add(dgvList["colId", i].Value.ToString());
            // Ids 12 and 15 ticked give "12,15". With none ticked the result is an empty string,
            // which btnPrint refuses.
            return string.Join(",", Ids);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            string stID = Selected_Ids();
            if (stID == "")
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            rptViewer frm = new rptViewer();
            frm.ReportName = "VouchersList1.rpt";
            frm.ReportPath = Program.oGlobal.RptPath;
            frm.DirectPrint = "F";
            List<AmisysItem> itm = new List<AmisysItem>();
            // HeaderVisible is "Y" when With Address is ticked, else "N". strIds1 carries the id
            // list and StrType the voucher type in upper case.
            itm.Add(new AmisysItem("HeaderVisible", 0, chkWithAddress.Checked ? "Y" : "N", 0));
            itm.Add(new AmisysItem("strIds1", 0, stID, 0));
            itm.Add(new AmisysItem("StrType", 0, cmbType.Text.ToUpper(), 0));
            frm.ParameterList = itm;
            // Show opens the viewer without blocking, so this form stays usable for another print.
            frm.Show();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

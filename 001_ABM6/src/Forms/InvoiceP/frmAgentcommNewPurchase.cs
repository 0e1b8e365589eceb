/*
 * Loading fills the agent, commission and TDS lists, takes the next "SC" number, selects the given
 * agent and lists that agent's bills. Changing the agent lists the bills again with no filter.
 * Ticking a row or editing a percent updates the total in txtTotal. Save rebuilds ObjPurchase from
 * the ticked rows and hands it to the data layer; on a positive id the form keeps it in GvId and
 * closes. blnFilling silences the combo and grid handlers while code is filling them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// Agent commission bill on the purchase side (the purchase twin of Forms.Invoice.frmAgentcommNew):
    /// the agent's cleared purchase bills not yet on another commission bill are listed; the ticked
    /// ones, each with its commission percent (the bill's own IM_AgentCommPer) on its bill amount,
    /// are saved as one purchase bill (type "P", so its id follows the purchase bills' record
    /// numbers) of prefix "SC" through PurchaseDL.Save_AgentComm (agent as
    /// party, commission account as sales account, TDS account in IM_OrderId, one line per bill
    /// pointing at it by IT_RefId with IT_RefType "SC", as PurchaseDL.Read_PendinAgentCommBill
    /// looks them up). The GST purchase lists open it with DirectFlag "T", the chosen bill ids
    /// (strChallanId) and the agent.
    /// </summary>
    public partial class frmAgentcommNewPurchase : Form
    {
        /// <summary>
        /// With "T", load lists only the bills in strChallanId, ticked; any other value lists every
        /// open bill of the agent, unticked.
        /// </summary>
        public string DirectFlag = "F";
        public string strChallanId = "";
        public long AgentId;
        /// <summary>
        /// Set to the saved bill's id only when Save_AgentComm returns a positive id; it can be
        /// read after the form closes.
        /// </summary>
        public long GvId;
        private string LogMessage;
        /// <summary>
        /// True while code fills the combos or grid, so the change handlers return at once instead
        /// of reloading or recalculating.
        /// </summary>
        private bool blnFilling;
        private PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        private ABM6_Invoice.Defination.Purchase ObjPurchase = new ABM6_Invoice.Defination.Purchase();

        public frmAgentcommNewPurchase()
        {
            InitializeComponent();
        }

        private void frmAgentcommNewPurchase_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                blnFilling = true;
                Fill_Combos();
                blnFilling = false;
                Get_InvNo();
                // The flag is already false here, so selecting the agent runs
                // cmbAgent_SelectedIndexChanged and lists unfiltered bills; the next line then
                // replaces that list with the filtered one.
                Select_Item(cmbAgent, AgentId);
                Fill_Bills(DirectFlag == "T" ? strChallanId : "");
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Combos()
        {
            cmbAgent.Items.Clear();
            List<ABM6_Account.Account> lstAgent = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpAgent.ToString(), "", "", "");
            for (int i = 0; i < lstAgent.Count; i++)
            {
                cmbAgent.Items.Add(new Weldano.AmisysItem(lstAgent[i].Name__AM_AccName, lstAgent[i].Id__AM_AccId));
            }

            cmbsales.Items.Clear();
            // The commission account is the only entry and is preselected, so
            // Selected_Id(cmbsales) always returns CommissionAcc.
            cmbsales.Items.Add(new Weldano.AmisysItem(Program.ObjAccountDL.GetName(Program.oGlobal.CommissionAcc), Program.oGlobal.CommissionAcc));
            cmbsales.SelectedIndex = 0;

            cmbTDS.Items.Clear();
            List<ABM6_Account.Account> lstTds = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpTdsGroup.ToString(), "", "", "");
            for (int i = 0; i < lstTds.Count; i++)
            {
                cmbTDS.Items.Add(new Weldano.AmisysItem(lstTds[i].Name__AM_AccName, lstTds[i].Id__AM_AccId));
            }
            // With no TDS accounts nothing is selected, and Selected_Id later gives 0 for the TDS
            // fields.
            if (cmbTDS.Items.Count > 0)
                cmbTDS.SelectedIndex = 0;
        }

        /// <summary>
        /// Matches on the item's Value; when no item matches, the current selection is left as it
        /// is.
        /// </summary>
        private static void Select_Item(ComboBox cmb, long Id)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (((Weldano.AmisysItem)cmb.Items[i]).Value == Id)
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns 0 when nothing is selected; callers treat any id of 0 or less as no choice.
        /// </summary>
        private static long Selected_Id(ComboBox cmb)
        {
            return cmb.SelectedItem == null ? 0 : ((Weldano.AmisysItem)cmb.SelectedItem).Value;
        }

        public void Get_InvNo()
        {
            txtInvNo.Text = ObjPurchaseDL.GetInvNo("SC").ToString();
            // The display number is built by the data layer from the numeric one just placed in
            // txtInvNo, so the two lines must keep this order.
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Convert.ToInt64(txtInvNo.Text));
        }

        /// <summary>
        /// Lists the agent's purchase bills open for commission; with strId (comma-joined bill
        /// ids) only those, all ticked.
        /// </summary>
        public void Fill_Bills(string strId)
        {
            dataGridView1.Rows.Clear();
            long lgAgentId = Selected_Id(cmbAgent);
            // With no agent the grid stays empty and the total shows "0.00".
            if (lgAgentId <= 0)
            {
                Calculate_Total();
                return;
            }
            List<ABM6_Invoice.Defination.Purchase> lstBills = ObjPurchaseDL.Read_PendinAgentCommBill(lgAgentId, 0, strId ?? "", Selected_Id(cmbsales), "");
            if (lstBills == null) return;
            blnFilling = true;
            foreach (ABM6_Invoice.Defination.Purchase ObjBill in lstBills)
            {
                double dblPer = ObjBill.AgentCommPer__IM_AgentCommPer;
                // Rows start ticked only when strId is longer than one character; an empty filter
                // gives unticked rows.
                bool blnSel = (strId ?? "").Length > 1;
                // Commission is bill amount times percent over 100, rounded to 2 places: a bill of
                // 12,340 at 1.5 percent gives 185.1.
                dataGridView1.Rows.Add(blnSel, ObjBill.Id__IM_Id, ObjBill.CustomerId__IM_CustId, ObjBill.InvoiceNumber__IM_InvoiceNo,
                    ObjBill.Date__IM_Date.ToString("dd/MM/yyyy"), ObjBill.CustName, ObjBill.BillAmt__IM_BillAmt, dblPer,
                    Math.Round(ObjBill.BillAmt__IM_BillAmt * dblPer / 100, 2));
            }
            blnFilling = false;
            Calculate_Total();
        }

        public void Calculate_Total()
        {
            double dblTotal = 0;
            foreach (DataGridViewRow ObjRow in dataGridView1.Rows)
            {
                // A null check cell converts to false, so only ticked rows add to the total.
                if (Convert.ToBoolean(ObjRow.Cells["Check"].Value))
                    dblTotal += Convert.ToDouble(ObjRow.Cells["CommAmt"].Value);
            }
            txtTotal.Text = Math.Round(dblTotal, 2).ToString("0.00");
        }

        public void Set_DataObject()
        {
            // A new object on each call keeps rows unticked since an earlier save attempt out of
            // the line list.
            ObjPurchase = new ABM6_Invoice.Defination.Purchase();
            ObjPurchase.EntryDate__IM_EntryDate = DateTime.Now;
            long lgAgentId = Selected_Id(cmbAgent);
            ObjPurchase.UserId__IM_UserId = Program.UserId;
            ObjPurchase.Year__IM_Year = Program.CurrentYear;
            ObjPurchase.Type__IM_Type = "P";
            ObjPurchase.Prefix__IM_Prefix = "SC";
            ObjPurchase.InvNo__IM_InvNo = Convert.ToInt32(txtInvNo.Text);
            ObjPurchase.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
            ObjPurchase.Date__IM_Date = dtpDate.Value.Date;
            ObjPurchase.ModifiedDate__IM_ModifiedDate = DateTime.Now;
            ObjPurchase.CustomerId__IM_CustId = (int)lgAgentId;
            ObjPurchase.AgentId__IM_AgentId = (int)lgAgentId;
            ObjPurchase.SalesAccId__IM_SalesAccId = (int)Selected_Id(cmbsales);
            ObjPurchase.OrderId__IM_OrderId = Selected_Id(cmbTDS);
            ObjPurchase.TDSAccId = Selected_Id(cmbTDS);
            ObjPurchase.Remarks1__IM_Remarks1 = txtRemarks.Text;
            // The bill amount comes from txtTotal, so Calculate_Total must run before this method,
            // as btnSave_Click does.
            ObjPurchase.BillAmt__IM_BillAmt = Convert.ToDouble(txtTotal.Text);
            ObjPurchase.NetAmt__IM_NetAmt = ObjPurchase.BillAmt__IM_BillAmt;
            ObjPurchase.SaveFlag = "New";
            ObjPurchase.WhereCondition = "";

            ObjPurchase.InvoiceItemDetail = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
            int intSrNo = 0;
            foreach (DataGridViewRow ObjRow in dataGridView1.Rows)
            {
                if (!Convert.ToBoolean(ObjRow.Cells["Check"].Value)) continue;
                // Serial numbers count ticked rows only, from 1, so unticked rows leave no gaps.
                intSrNo++;
                ABM6_Invoice.Defination.PurchaseTransaction ObjTran = new ABM6_Invoice.Defination.PurchaseTransaction();
                ObjTran.SrNo__IT_SrNo = intSrNo;
                // The item id carries the source bill's party id from the CustId cell.
                ObjTran.ItemId__IT_ItemId = Convert.ToInt32(ObjRow.Cells["CustId"].Value);
                ObjTran.Pcs__IT_Pcs = 1;
                // Quantity holds the bill amount, rate the percent and subtotal the commission, so
                // quantity times rate over 100 gives the subtotal.
                ObjTran.InvQty__IT_InvQty = Convert.ToDouble(ObjRow.Cells["IM_BillAmt"].Value);
                ObjTran.Rate__IT_Rate = Convert.ToDouble(ObjRow.Cells["CommPer"].Value);
                ObjTran.SubTotal__IT_SubTotal = Convert.ToDouble(ObjRow.Cells["CommAmt"].Value);
                ObjTran.Extra1__IT_Extra1 = Convert.ToString(ObjRow.Cells["IM_InvoiceNo"].Value);
                // Links the line to the source bill, which is how that bill is kept off later
                // pending lists.
                ObjTran.RefId__IT_refId = Convert.ToInt64(ObjRow.Cells["IM_Id"].Value);
                ObjTran.RefType__IT_RefType = "SC";
                ObjPurchase.InvoiceItemDetail.Add(ObjTran);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Calculate_Total();
                if (Selected_Id(cmbAgent) <= 0)
                {
                    MessageBox.Show("Please Select Agent.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Set_DataObject();
                // Set_DataObject adds a line only per ticked row, so a count of 0 means nothing
                // was ticked.
                if (ObjPurchase.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                long lgId = ObjPurchaseDL.Save_AgentComm(ObjPurchase);
                // A result of 0 or less leaves the form open with no message and GvId unchanged.
                if (lgId > 0)
                {
                    GvId = lgId;
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~ Saved purchase commission bill " + ObjPurchase.InvoiceNumber__IM_InvoiceNo + " Id : " + lgId);
                    this.Close();
                }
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
            this.Close();
        }

        private void cmbAgent_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while Fill_Combos clears and refills the agent list.
            if (blnFilling) return;
            Fill_Bills("");
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A header cell reports row index -1 and is skipped.
            if (blnFilling || e.RowIndex < 0) return;
            DataGridViewRow ObjRow = dataGridView1.Rows[e.RowIndex];
            if (dataGridView1.Columns[e.ColumnIndex].Name == "CommPer")
            {
                double dblPer = 0;
                // Text that does not parse leaves the percent at 0, so the commission becomes 0.
                double.TryParse(Convert.ToString(ObjRow.Cells["CommPer"].Value), out dblPer);
                // The flag keeps the write to CommAmt from re-entering this handler; the total is
                // worked out once, below.
                blnFilling = true;
                ObjRow.Cells["CommAmt"].Value = Math.Round(Convert.ToDouble(ObjRow.Cells["IM_BillAmt"].Value) * dblPer / 100, 2);
                blnFilling = false;
            }
            Calculate_Total();
        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing a checkbox at once makes CellValueChanged fire, and the total update, on
            // the click rather than when the cell loses focus.
            if (dataGridView1.IsCurrentCellDirty && dataGridView1.CurrentCell is DataGridViewCheckBoxCell)
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}

/*
 * Builds an agent commission bill from a grid of that agent's invoices. Load fills the account
 * combos, then for a new bill takes the next number, preselects the agent and lists the bills; an
 * edit or view goes through Fill_ControlsWithData instead. The blnFilling flag is shared by every
 * method that fills controls from code, so the agent and cell handlers skip changes they did not
 * start. Ticking a row or changing its percent recomputes that row and the total. Save re-totals,
 * copies controls and ticked rows into ObjInvoice, hands it to Save_AgentComm and closes on a
 * positive id, leaving it in GvId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// Agent commission bill: the agent's cleared sales invoices not yet on another commission
    /// bill are listed; the ticked ones, each with its commission percent (the invoice's own
    /// IM_AgentCommPer, else the agent's AD_Comm) on its bill amount, are saved as one bill of
    /// prefix "AC" through InvoiceDL.Save_AgentComm (agent as customer, commission account as
    /// sales account, TDS account in IM_OrderId, one line per invoice pointing at it by IT_RefId).
    /// The invoice lists open it with DirectFlag "T", the chosen invoice ids (strChallanId) and
    /// the agent; frmAgentcommList opens it for an edit with Fill_ControlsWithData.
    /// </summary>
    public partial class frmAgentcommNew : Form
    {
        /// <summary>
        /// With "T", Load passes strChallanId to Fill_Bills; any other value lists all open bills
        /// of the agent.
        /// </summary>
        public string DirectFlag = "F";
        public string strChallanId = "";
        /// <summary>
        /// Preselected in cmbAgent only for a new bill; with no matching item the agent stays
        /// unselected and the grid stays empty.
        /// </summary>
        public long AgentId;
        /// <summary>
        /// "New" builds a fresh object and takes a new number; "Edit" enables Save and sets
        /// WhereCondition and Id; any other value only shows the bill.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "";
        public long ItemId;
        public long GvId;
        /// <summary>
        /// Id of the bill being edited, passed as EditId to Fill_Bills so its own lines stay
        /// listed, and used in WhereCondition.
        /// </summary>
        public long GvEditId;
        private string LogMessage;
        /// <summary>
        /// True while code itself fills controls, so cmbAgent_SelectedIndexChanged and
        /// dataGridView1_CellValueChanged ignore those changes.
        /// </summary>
        private bool blnFilling;
        /// <summary>
        /// For an edit, the object read by Fill_ControlsWithData is reused by Set_DataObject, so
        /// fields the form does not set keep their stored values.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        public frmAgentcommNew()
        {
            InitializeComponent();
        }

        private void frmAgentcommNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                blnFilling = true;
                Fill_Combos();
                blnFilling = false;
                if (SaveFlag == "New")
                {
                    Get_InvNo();
                    // Runs with blnFilling false, so a match fires cmbAgent_SelectedIndexChanged
                    // and Fill_Bills(0, ""); the next line then refills the grid, and that second
                    // list is the one shown.
                    Select_Item(cmbAgent, AgentId);
                    Fill_Bills(0, DirectFlag == "T" ? strChallanId : "");
                }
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
            // Agents are the accounts under group GrpAgent.
            List<ABM6_Account.Account> lstAgent = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpAgent.ToString(), "", "", "");
            for (int i = 0; i < lstAgent.Count; i++)
            {
                cmbAgent.Items.Add(new Weldano.AmisysItem(lstAgent[i].Name__AM_AccName, lstAgent[i].Id__AM_AccId));
            }

            cmbsales.Items.Clear();
            // The commission account is the only item and is preselected, so Selected_Id(cmbsales)
            // is always that account.
            cmbsales.Items.Add(new Weldano.AmisysItem(Program.ObjAccountDL.GetName(Program.oGlobal.CommissionAcc), Program.oGlobal.CommissionAcc));
            cmbsales.SelectedIndex = 0;

            cmbTDS.Items.Clear();
            List<ABM6_Account.Account> lstTds = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpTdsGroup.ToString(), "", "", "");
            for (int i = 0; i < lstTds.Count; i++)
            {
                cmbTDS.Items.Add(new Weldano.AmisysItem(lstTds[i].Name__AM_AccName, lstTds[i].Id__AM_AccId));
            }
            // With no TDS accounts nothing is selected and Selected_Id returns 0 for it.
            if (cmbTDS.Items.Count > 0)
                cmbTDS.SelectedIndex = 0;
        }

        private static void Select_Item(ComboBox cmb, long Id)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                // Linear search; with no match the current selection is left as it is.
                if (((Weldano.AmisysItem)cmb.Items[i]).Value == Id)
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
        }

        private static long Selected_Id(ComboBox cmb)
        {
            // Gives 0 when nothing is selected; callers treat 0 or less as no agent.
            return cmb.SelectedItem == null ? 0 : ((Weldano.AmisysItem)cmb.SelectedItem).Value;
        }

        public void Get_InvNo()
        {
            // Next number for type "AC"; the display number is then built from it by
            // GetInvoiceNumber.
            txtInvNo.Text = Program.ObjInvoiceDL.GetInvNoTypeWise("AC").ToString();
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(txtInvNo.Text));
        }

        /// <summary>
        /// Lists the agent's bills open for commission (and those of bill EditId, ticked); with
        /// strId (comma-joined invoice ids) only those, all ticked.
        /// </summary>
        public void Fill_Bills(long EditId, string strId)
        {
            // Rows are cleared before the agent check, so switching to no agent leaves an empty
            // grid and a total of 0.00.
            dataGridView1.Rows.Clear();
            long lgAgentId = Selected_Id(cmbAgent);
            if (lgAgentId <= 0)
            {
                Calculate_Total();
                return;
            }
            List<ABM6_Invoice.Defination.Invoice> lstBills = Program.ObjInvoiceDL.Read_PendinAgentCommBill(lgAgentId, EditId, strId ?? "", Selected_Id(cmbsales));
            if (lstBills == null) return;
            // Suppresses dataGridView1_CellValueChanged while rows are added, so the total is
            // computed once at the end.
            blnFilling = true;
            foreach (ABM6_Invoice.Defination.Invoice ObjBill in lstBills)
            {
                // Example: IM_AgentCommPer 0 and AD_Comm 2.5 on a bill of 10000 give percent 2.5
                // and commission 250.00.
                double dblPer = ObjBill.AgentCommPer__IM_AgentCommPer > 0 ? ObjBill.AgentCommPer__IM_AgentCommPer : ObjBill.AgentMasterCommPer;
                // A row starts ticked when strId has more than one character, or when
                // ReceivedClear is "T"; with strId empty only the cleared bills start ticked.
                bool blnSel = (strId ?? "").Length > 1 || ObjBill.ReceivedClear == "T";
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
                // Convert.ToBoolean(null) is false, so rows with an unset check count as unticked.
                if (Convert.ToBoolean(ObjRow.Cells["Check"].Value))
                    dblTotal += Convert.ToDouble(ObjRow.Cells["CommAmt"].Value);
            }
            // Set_DataObject parses this text back as the bill amount, so the total must be
            // current before saving.
            txtTotal.Text = Math.Round(dblTotal, 2).ToString("0.00");
        }

        /// <summary>
        /// Shows commission bill Id for an edit (SaveFlag "Edit") or a look (any other flag).
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_AgentComm(Id);
                // An unknown Id leaves the form unchanged.
                if (ObjInvoice == null) return;
                GvEditId = Id;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The agent is selected with the handler muted; Fill_Bills below then runs once
                // with this bill's Id, so its own invoices are listed too.
                blnFilling = true;
                Select_Item(cmbAgent, ObjInvoice.CustomerId__IM_CustId);
                // The TDS account is stored in IM_OrderId.
                Select_Item(cmbTDS, ObjInvoice.OrderId__IM_OrderId);
                blnFilling = false;
                Fill_Bills(Id, "");
                btnSave.Enabled = SaveFlag == "Edit";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Set_DataObject()
        {
            // An edit keeps the object read earlier, including its entry date.
            if (SaveFlag == "New")
            {
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
            }
            long lgAgentId = Selected_Id(cmbAgent);
            ObjInvoice.UserId__IM_UserId = Program.UserId;
            ObjInvoice.Year__IM_Year = Program.CurrentYear;
            ObjInvoice.Type__IM_Type = "AC";
            ObjInvoice.Prefix__IM_Prefix = "AC";
            // Non-numeric text throws here; btnSave_Click catches it and shows the message.
            ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(txtInvNo.Text);
            ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
            ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
            ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
            // The agent id is written both as customer and as agent.
            ObjInvoice.CustomerId__IM_CustId = (int)lgAgentId;
            ObjInvoice.AgentId__IM_AgentId = (int)lgAgentId;
            ObjInvoice.SalesAccId__IM_SalesAccId = (int)Selected_Id(cmbsales);
            ObjInvoice.OrderId__IM_OrderId = Selected_Id(cmbTDS);
            ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
            ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtTotal.Text);
            ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.BillAmt__IM_BillAmt;
            ObjInvoice.SaveFlag = SaveFlag;
            // Example: GvEditId 42 gives "IM_Id=42"; a new bill gets an empty condition.
            ObjInvoice.WhereCondition = SaveFlag == "Edit" ? "IM_Id=" + GvEditId : "";
            if (SaveFlag == "Edit")
                ObjInvoice.Id__IM_Id = GvEditId;

            ObjInvoice.InvoiceItemDetail = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
            // Numbered over ticked rows only: ticking rows 1 and 3 gives SrNo 1 and 2.
            int intSrNo = 0;
            foreach (DataGridViewRow ObjRow in dataGridView1.Rows)
            {
                if (!Convert.ToBoolean(ObjRow.Cells["Check"].Value)) continue;
                intSrNo++;
                ABM6_Invoice.Defination.InvoiceTransaction ObjTran = new ABM6_Invoice.Defination.InvoiceTransaction();
                ObjTran.SrNo__IT_SrNo = intSrNo;
                // ItemId carries the invoice's customer id; InvQty the bill amount, Rate the
                // percent, SubTotal the commission, Extra1 the invoice number and RefId the
                // invoice id.
                ObjTran.ItemId__IT_ItemId = Convert.ToInt32(ObjRow.Cells["CustId"].Value);
                ObjTran.Pcs__IT_Pcs = 1;
                ObjTran.InvQty__IT_InvQty = Convert.ToDouble(ObjRow.Cells["IM_BillAmt"].Value);
                ObjTran.Rate__IT_Rate = Convert.ToDouble(ObjRow.Cells["CommPer"].Value);
                ObjTran.SubTotal__IT_SubTotal = Convert.ToDouble(ObjRow.Cells["CommAmt"].Value);
                ObjTran.Extra1__IT_Extra1 = Convert.ToString(ObjRow.Cells["IM_InvoiceNo"].Value);
                ObjTran.RefId__IT_refId = Convert.ToInt64(ObjRow.Cells["IM_Id"].Value);
                ObjTran.RefType__IT_RefType = "AC";
                ObjInvoice.InvoiceItemDetail.Add(ObjTran);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Recomputed first because Set_DataObject reads the bill amount from txtTotal.
                Calculate_Total();
                if (Selected_Id(cmbAgent) <= 0)
                {
                    MessageBox.Show("Please Select Agent.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Set_DataObject();
                // With nothing ticked a warning is shown and nothing is saved.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                long lgId = Program.ObjInvoiceDL.Save_AgentComm(ObjInvoice);
                // An id of 0 or less keeps the form open with no message from this method.
                if (lgId > 0)
                {
                    GvId = lgId;
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~ Saved commission bill " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " Id : " + lgId);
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
            if (blnFilling) return;
            // A new bill passes 0; otherwise GvEditId, so the edited bill's own invoices stay
            // listed.
            Fill_Bills(SaveFlag == "New" ? 0 : GvEditId, "");
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row.
            if (blnFilling || e.RowIndex < 0) return;
            DataGridViewRow ObjRow = dataGridView1.Rows[e.RowIndex];
            if (dataGridView1.Columns[e.ColumnIndex].Name == "CommPer")
            {
                double dblPer = 0;
                // Text that does not parse gives percent 0 and commission 0; example: 10000 at 1.5
                // gives 150.00.
                double.TryParse(Convert.ToString(ObjRow.Cells["CommPer"].Value), out dblPer);
                // Muted so writing CommAmt does not run the rest of this handler a second time;
                // the total is computed once below.
                blnFilling = true;
                ObjRow.Cells["CommAmt"].Value = Math.Round(Convert.ToDouble(ObjRow.Cells["IM_BillAmt"].Value) * dblPer / 100, 2);
                blnFilling = false;
            }
            // Changes in any other column, such as Check, also recompute the total.
            Calculate_Total();
        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox change stays uncommitted until the cell loses focus; committing now
            // raises CellValueChanged at once, so the total follows each click.
            if (dataGridView1.IsCurrentCellDirty && dataGridView1.CurrentCell is DataGridViewCheckBoxCell)
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}

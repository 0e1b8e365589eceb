using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// Agency commission bill (the agency twin of frmAgentcommNew): the commission a supplier owes
    /// the agency on the sales made for it. The supplier's paid sales bills not yet on another
    /// commission bill are listed through InvoiceDL.Read_PendinCommBill_Agency; each ticked bill
    /// earns its commission percent (IM_CommPer, set in the commission report) on its payment
    /// amount (IM_Chrg1Amt + IM_Chrg8Amt, the base the commission reports use for paid bills).
    /// They are saved as one bill of prefix "AC" through InvoiceDL.Save_AgentComm_Agency with
    /// type "AC" (the supplier in IM_SuppId and IM_CustId, the commission account in
    /// IM_SalesAccId, the TDS account in IM_OrderId, the TDS in Charges05; the bill amount is the
    /// commission less the TDS), which posts the supplier's 'AC' reference that the commission
    /// receipt (frmAgentCommReceiptNewAgency) settles. One line per bill: the bill's customer in
    /// IT_ItemId, the payment amount in IT_InvQty, the percent in IT_Rate, the commission in
    /// IT_SubTotal and the bill in IT_RefId with IT_RefType "AC", as the commission reports
    /// (PaidComm), the pending read and the bill print (InsertData_FromInvoiceAgent_ToRptInvoice_Agency)
    /// read them.
    /// The commission reports open it with DirectFlag "T", the ticked bill ids (strChallanId), the
    /// supplier and today's received dates; the agency commission list (frmAgentcomm1GPAList)
    /// opens it for an edit or a look with Fill_ControlsWithData.
    /// </summary>
    public partial class frmAgentcommNewAgency : Form
    {
        public string DirectFlag = "F";
        public string strChallanId = "";
        public long SupplierId;
        public DateTime FromDate_Rcvd = DateTime.Now;
        public DateTime ToDate_Rcvd = DateTime.Now;
        public string SaveFlag = "New";
        public string Flag = "";
        public long ItemId;
        public long GvId;
        public long GvEditId;
        private string LogMessage;
        private bool blnFilling;
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        public frmAgentcommNewAgency()
        {
            InitializeComponent();
        }

        private void frmAgentcommNewAgency_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (SaveFlag == "New")
                {
                    blnFilling = true;
                    Fill_Combos();
                    dtpFromRcvd.Value = FromDate_Rcvd.Date;
                    dtpToRcvd.Value = ToDate_Rcvd.Date;
                    Select_Item(cmbSupplier, SupplierId);
                    blnFilling = false;
                    Get_InvNo();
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
            cmbSupplier.Items.Clear();
            List<ABM6_Account.Account> lstSupp = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSupplier.ToString(), "", "", "");
            for (int i = 0; i < lstSupp.Count; i++)
            {
                cmbSupplier.Items.Add(new Weldano.AmisysItem(lstSupp[i].Name__AM_AccName, lstSupp[i].Id__AM_AccId));
            }

            cmbsales.Items.Clear();
            cmbsales.Items.Add(new Weldano.AmisysItem(Program.ObjAccountDL.GetName(Program.oGlobal.CommissionAcc), Program.oGlobal.CommissionAcc));
            cmbsales.SelectedIndex = 0;

            cmbTDS.Items.Clear();
            List<ABM6_Account.Account> lstTds = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpTdsGroup.ToString(), "", "", "");
            for (int i = 0; i < lstTds.Count; i++)
            {
                cmbTDS.Items.Add(new Weldano.AmisysItem(lstTds[i].Name__AM_AccName, lstTds[i].Id__AM_AccId));
            }
            if (cmbTDS.Items.Count > 0)
                cmbTDS.SelectedIndex = 0;
        }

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

        private static long Selected_Id(ComboBox cmb)
        {
            return cmb.SelectedItem == null ? 0 : ((Weldano.AmisysItem)cmb.SelectedItem).Value;
        }

        public void Get_InvNo()
        {
            txtInvNo.Text = Program.ObjInvoiceDL.GetInvNoTypeWise("AC").ToString();
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(txtInvNo.Text));
        }

        /// <summary>
        /// Lists the supplier's bills open for commission. With strId (comma-joined bill ids) only
        /// those, all ticked; else the bills of commission bill EditId (ticked) and the pending
        /// bills received between the two received dates (unticked).
        /// </summary>
        public void Fill_Bills(long EditId, string strId)
        {
            dataGridView1.Rows.Clear();
            long lgSuppId = Selected_Id(cmbSupplier);
            if (lgSuppId <= 0)
            {
                Calculate_Total();
                return;
            }
            bool blnDirect = (strId ?? "").Length > 1;
            List<ABM6_Invoice.Defination.Invoice> lstBills = Program.ObjInvoiceDL.Read_PendinCommBill_Agency(lgSuppId.ToString(), EditId, strId ?? "", Selected_Id(cmbsales), "Supp", SaveFlag == "Edit");
            if (lstBills == null) return;
            blnFilling = true;
            foreach (ABM6_Invoice.Defination.Invoice ObjBill in lstBills)
            {
                bool blnSel = blnDirect || ObjBill.ReceivedClear == "T";
                if (!blnSel && (ObjBill.RcvdDate__IM_RcvdDate.Date < dtpFromRcvd.Value.Date || ObjBill.RcvdDate__IM_RcvdDate.Date > dtpToRcvd.Value.Date))
                    continue;
                double dblBase = ObjBill.Chrg1Amt__IM_Chrg1Amt + ObjBill.Chrg8Amt__IM_Chrg8Amt;
                dataGridView1.Rows.Add(blnSel, ObjBill.Id__IM_Id, ObjBill.CustomerId__IM_CustId, ObjBill.InvoiceNumber__IM_InvoiceNo,
                    ObjBill.Date__IM_Date.ToString("dd/MM/yyyy"), ObjBill.CustName, ObjBill.BillAmt__IM_BillAmt, dblBase,
                    ObjBill.CommPer__IM_CommPer, Math.Round(dblBase * ObjBill.CommPer__IM_CommPer / 100, 2, MidpointRounding.AwayFromZero));
            }
            blnFilling = false;
            Calculate_Total();
        }

        /// <summary>
        /// Total commission of the ticked bills, the TDS at the TDS percent on it, and the bill
        /// amount (commission less TDS).
        /// </summary>
        public void Calculate_Total()
        {
            double dblTotal = 0;
            foreach (DataGridViewRow ObjRow in dataGridView1.Rows)
            {
                if (Convert.ToBoolean(ObjRow.Cells["Check"].Value))
                    dblTotal += Convert.ToDouble(ObjRow.Cells["CommAmt"].Value);
            }
            double dblTdsPer = 0;
            double.TryParse(txtTdsPer.Text, out dblTdsPer);
            double dblTds = Math.Round(dblTotal * dblTdsPer / 100, 2, MidpointRounding.AwayFromZero);
            txtTotal.Text = Math.Round(dblTotal, 2).ToString("0.00");
            txtTdsAmt.Text = dblTds.ToString("0.00");
            txtNetAmt.Text = Math.Round(dblTotal - dblTds, 2).ToString("0.00");
        }

        /// <summary>
        /// Shows commission bill Id for an edit (SaveFlag "Edit") or a look (any other flag).
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                blnFilling = true;
                Fill_Combos();
                blnFilling = false;
                ObjInvoice = Program.ObjInvoiceDL.Read_AgentComm(Id);
                if (ObjInvoice == null) return;
                GvEditId = Id;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The percent is the third field of the TDS charge text (see Set_DataObject).
                string[] strTds = (ObjInvoice.Charges05Perc__IM_Charges05Perc ?? "").Split(',');
                txtTdsPer.Text = strTds.Length > 2 ? strTds[2] : "0";
                blnFilling = true;
                Select_Item(cmbSupplier, ObjInvoice.SuppId__IM_SuppId);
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
            if (SaveFlag == "New")
            {
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
            }
            long lgSuppId = Selected_Id(cmbSupplier);
            ObjInvoice.UserId__IM_UserId = Program.UserId;
            ObjInvoice.Year__IM_Year = Program.CurrentYear;
            ObjInvoice.Type__IM_Type = "AC";
            ObjInvoice.Prefix__IM_Prefix = "AC";
            ObjInvoice.InvNo__IM_InvNo = Convert.ToInt32(txtInvNo.Text);
            ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
            ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
            ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
            ObjInvoice.CashCredit__IM_CashCredit = "Credit";
            ObjInvoice.SuppId__IM_SuppId = (int)lgSuppId;
            ObjInvoice.CustomerId__IM_CustId = (int)lgSuppId;
            ObjInvoice.SalesAccId__IM_SalesAccId = (int)Selected_Id(cmbsales);
            ObjInvoice.OrderId__IM_OrderId = Selected_Id(cmbTDS);
            ObjInvoice.TDSAccId = Selected_Id(cmbTDS);
            ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
            ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(txtTotal.Text);
            // The TDS charge text is laid out as the charge grids lay out a charge's percent
            // (formula, amount, rate, remark, operator), with no formula and a blank remark, so the
            // commission list's TdsPer and the bill print's "@ x%" both read the rate back.
            ObjInvoice.Charges05Desc__IM_Charges05Desc = "TDS";
            ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(txtTdsAmt.Text);
            double dblTdsPer = 0;
            double.TryParse(txtTdsPer.Text, out dblTdsPer);
            ObjInvoice.Charges05Perc__IM_Charges05Perc = "," + ObjInvoice.Charges05Amt__IM_Charges05Amt + "," + dblTdsPer + ", ,%";
            ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtNetAmt.Text);
            ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.BillAmt__IM_BillAmt;
            ObjInvoice.SaveFlag = SaveFlag;
            ObjInvoice.WhereCondition = SaveFlag == "Edit" ? "IM_Id=" + GvEditId : "";
            if (SaveFlag == "Edit")
                ObjInvoice.Id__IM_Id = GvEditId;

            ObjInvoice.InvoiceItemDetail = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
            int intSrNo = 0;
            foreach (DataGridViewRow ObjRow in dataGridView1.Rows)
            {
                if (!Convert.ToBoolean(ObjRow.Cells["Check"].Value)) continue;
                intSrNo++;
                ABM6_Invoice.Defination.InvoiceTransaction ObjTran = new ABM6_Invoice.Defination.InvoiceTransaction();
                ObjTran.SrNo__IT_SrNo = intSrNo;
                ObjTran.ItemId__IT_ItemId = Convert.ToInt32(ObjRow.Cells["CustId"].Value);
                ObjTran.Pcs__IT_Pcs = 1;
                ObjTran.InvQty__IT_InvQty = Convert.ToDouble(ObjRow.Cells["PymtAmt"].Value);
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
                Calculate_Total();
                if (Selected_Id(cmbSupplier) <= 0)
                {
                    MessageBox.Show("Please Select Supplier.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Selected_Id(cmbTDS) <= 0)
                {
                    MessageBox.Show("Please Select TDS Account.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                long lgId = Program.ObjInvoiceDL.Save_AgentComm_Agency(ObjInvoice, "AC");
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

        private void btnShow_Click(object sender, EventArgs e)
        {
            Fill_Bills(SaveFlag == "New" ? 0 : GvEditId, "");
        }

        private void cmbSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (blnFilling) return;
            Fill_Bills(SaveFlag == "New" ? 0 : GvEditId, "");
        }

        private void txtTdsPer_TextChanged(object sender, EventArgs e)
        {
            if (blnFilling) return;
            Calculate_Total();
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (blnFilling || e.RowIndex < 0) return;
            DataGridViewRow ObjRow = dataGridView1.Rows[e.RowIndex];
            if (dataGridView1.Columns[e.ColumnIndex].Name == "CommPer")
            {
                double dblPer = 0;
                double.TryParse(Convert.ToString(ObjRow.Cells["CommPer"].Value), out dblPer);
                blnFilling = true;
                ObjRow.Cells["CommAmt"].Value = Math.Round(Convert.ToDouble(ObjRow.Cells["PymtAmt"].Value) * dblPer / 100, 2, MidpointRounding.AwayFromZero);
                blnFilling = false;
            }
            Calculate_Total();
        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridView1.IsCurrentCellDirty && dataGridView1.CurrentCell is DataGridViewCheckBoxCell)
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}

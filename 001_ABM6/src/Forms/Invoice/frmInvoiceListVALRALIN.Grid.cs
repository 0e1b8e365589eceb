/*
 * Loads invoices into dataGridView1 and lets the user edit, refresh or delete them. FillGV clears
 * the grid, reads the invoice list through Program.ObjInvoiceDL and writes one row per invoice at
 * fixed column indexes, then colours each row by payment state and marks rows that may not be
 * edited. Update_Fill_GridView rewrites one existing row from a fresh read of a single invoice.
 * btnEdit_Click and DELETE_Function both work on the shared GvId and intRow fields, and both rely
 * on column 2 holding the invoice Id and on the colours FillGV sets. After any change to rows,
 * Calculate_BillTotal is called to recompute the totals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using static ABM6_Invoice.BaseInvoice;
using static Weldano.InvoiceFilter;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceListVALRALIN : Form
    {
        #region btnEdit_Click
        /// <summary>
        /// Picks one invoice and opens it in frmInvoiceNewVALRALIN for editing. It stops at the
        /// first check that fails: a wrong selection count, a LightYellow lock on column 1, a Green
        /// commission mark on column 10, a refused receipt warning, or a GST invoice.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int i = 0;

                // With CurrentRowFlag "T" the selection comes from the checkbox column 0.
                // Get_Selected_Invoices fills the count in i and the Id in GvId, and only a count
                // of exactly one goes on.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref i, ref GvId);
                    if (i > 1 || i == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // On a wrong count every checkbox in column 0 is reset to 0, so the user
                        // starts the selection again from nothing.
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus returns to column 0 of the current row before the handler leaves.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last grid row is never edited. With 10 rows, a current index of 9
                    // returns at once, while an index of 8 sets intRow to 8.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 holds the Id that FillGV writes. If that cell has no value, the
                        // ToString call throws and the catch block reports the error.
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else { return; }
                }

                // FillGV paints column 1 LightYellow for invoices from another year than
                // Program.CurrentYear and for "reference" rows. The dark blue painting for SR rows
                // leaves that yellow in place, so this lock still holds on those rows.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // FillGV sets column 10 to Green only when the invoice's GenerateComm is "T".
                if (dataGridView1.Rows[intRow].Cells[10].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A true result only raises a warning: the user may answer Yes and go on editing
                // an invoice that has receipts against it.
                bool valid_rcpt = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (valid_rcpt == true)
                {
                    DialogResult result1 = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No) { return; }
                }
                // A true result here blocks the edit outright, and the message is also written to
                // the log.
                bool valid_invoice = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (valid_invoice == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + System.Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvNo = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);
                // The form is shown first and then filled with Fill_ControlsWithData for the same
                // Id. Both ItemId and GvId on the new form get the selected Id, and it shares this
                // form's MDI parent.
                var obj = new frmInvoiceNewVALRALIN();
                obj.SaveFlag = "Edit";
                obj.Flag = "N";
                obj.ItemId = Convert.ToInt64(GvId.ToString());
                obj.GvId = Convert.ToInt64(GvId.ToString());
                obj.MdiParent = this.MdiParent;
                obj.Show();
                obj.Fill_ControlsWithData(GvId);
               
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any exception in the checks or while opening the form is shown to the user and
                // written to the exception log, and the handler then ends.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion btnEdit_Click

        #region Cancel_Invoice_Click

        /// <summary>
        /// Closes the list form; an exception raised while closing is reported the same way as in
        /// the other handlers.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
			{ this.Close(); }
			catch (Exception ex)
			{
				LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
				MessageBox.Show(LogMessage);
				Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
			}
        }

        #endregion Cancel_Invoice_Click

        #region Update_Fill_GridView

        /// <summary>
        /// Re-reads invoice Id and overwrites columns 3 to 38 of the existing row i, then
        /// recomputes the totals. The caller must pass a valid row index. Columns 0 to 2, the
        /// tooltips, the year and reference colouring and the SR colouring are left as they were.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id, int i)
        {
            try
            {
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                string InvNo = "";
                // The invoice number is built from its parts: prefix "A", number "12" and suffix
                // "X" give "A-12-X", while no prefix gives "12-X".
                if (ObjInvoice.Prefix__IM_Prefix.ToString() != "")
                {
                    dataGridView1[3, i].Value = ObjInvoice.Prefix__IM_Prefix + "-" + ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                    InvNo = ObjInvoice.Prefix__IM_Prefix + "-" + ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                else
                {
                    dataGridView1[3, i].Value = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                    InvNo = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                if (ObjInvoice.Suffix__IM_Suffix.ToString() != "")
                {
                    dataGridView1[3, i].Value = InvNo + "-" + ObjInvoice.Suffix__IM_Suffix;
                }
                dataGridView1[4, i].Value = ObjInvoice.Date__IM_Date.ToShortDateString();
                dataGridView1[5, i].Value = ObjInvoice.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = ObjInvoice.LRDate__IM_LRDate.ToShortDateString();
                dataGridView1[7, i].Value = ObjInvoice.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = ObjInvoice.CustName;
                dataGridView1[9, i].Value = ObjInvoice.City;
                dataGridView1[10, i].Value = ObjInvoice.AgentName;
                dataGridView1[11, i].Value = ObjInvoice.AgentCommPer__IM_AgentCommPer;
                dataGridView1[12, i].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01;
                dataGridView1[13, i].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt;
                dataGridView1[14, i].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt;
                dataGridView1[15, i].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt;
                dataGridView1[16, i].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt;
                // A zero bill amount is not written, so column 17 keeps whatever value the row
                // already held.
                if (ObjInvoice.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, i].Value = ObjInvoice.BillAmt__IM_BillAmt;
                }

                dataGridView1[18, i].Value = ObjInvoice.CashCredit__IM_CashCredit;
                dataGridView1[19, i].Value = ObjInvoice.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = ObjInvoice.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, i].Value = ObjInvoice.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = ObjInvoice.Chrg4Amt__IM_Chrg4Amt;
                // This single-row refresh adds SRAmt to ReceivedAmount when testing for a settled
                // row, as FillGV does. It also never sets the column 10 commission colour.
                if ((ObjInvoice.ReceivedAmount + ObjInvoice.SRAmt) == ObjInvoice.BillAmt__IM_BillAmt || ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[29, i].Value = "C";
                }
                else if (ObjInvoice.ReceivedAmount > 0 && ObjInvoice.ReceivedAmount != ObjInvoice.BillAmt__IM_BillAmt)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, i].Value = "I";
                }
                else if (ObjInvoice.ReceivedAmount == 0)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }
                // Columns 26 and 28 take ReceivedAmount and PendingAmount unchanged. FillGV
                // instead adjusts the pending column by SRAmt.
                dataGridView1[26, i].Value = ObjInvoice.ReceivedAmount;

                DateTime RecDt = ObjInvoice.ReceivedDate;
                // DateTime.ToString never returns empty, so this test always passes. An unset
                // date, DateTime.MinValue, is detected by comparing the date itself, whatever the
                // culture date format.
                if (ObjInvoice.ReceivedDate.ToString() != "")
                {
                    if (ObjInvoice.ReceivedDate.Date != DateTime.MinValue.Date)
                    {
                        dataGridView1[27, i].Value = ObjInvoice.ReceivedDate.ToShortDateString();
                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }
                }
                dataGridView1[28, i].Value = ObjInvoice.PendingAmount;
                dataGridView1[30, i].Value = ObjInvoice.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = ObjInvoice.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = ObjInvoice.TransportName__IM_Transport;
                dataGridView1[33, i].Value = ObjInvoice.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = ObjInvoice.Remarks2__IM_Remarks2;
                // Any value other than "Y", null included, is shown as "N".
                if (ObjInvoice.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, i].Value = ObjInvoice.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    dataGridView1[35, i].Value = "N";
                }
                dataGridView1[36, i].Value = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                // Pending days count from the invoice date. An invoice 50 days old with 30 payment
                // days gives 20 when chkWithPymtDays is ticked. A 20-day-old invoice gives 0, and
                // with the box unticked the result is 50.
                TimeSpan a = System.DateTime.Now - ObjInvoice.Date__IM_Date;
                int PnddgDys = 0;
                if (chkWithPymtDays.Checked)
                {
                    if (a.Days > ObjInvoice.PymtDays__IM_PymtDays)
                    {
                        PnddgDys = a.Days - ObjInvoice.PymtDays__IM_PymtDays;
                    }
                }
                else
                {
                    PnddgDys = a.Days;
                }
                // Settled rows ("C") do not get column 37 written, so they keep their previous
                // pending-days value.
                if (dataGridView1[29, i].Value.ToString() != "C")
                {
                    dataGridView1[37, i].Value = PnddgDys;
                }
                dataGridView1[38, i].Value = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                // The totals are recomputed after every single-row refresh.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Update_Fill_GridView

        #region Fill_GridView
        /// <summary>
        /// Rebuilds the whole grid from the filter. Rows are numbered 1 to n in column 1, with the
        /// Id in column 2 and in the tooltip of column 1. Each row is coloured from its received,
        /// SR and bill amounts and marked for year, reference and SR status. Afterwards
        /// FillGV_BYBillWise and Calculate_BillTotal run.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // rdall is set checked again each time the list is reloaded.
                rdall.Checked = true;
                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
								// When chkShowreference is ticked, opening-reference entries are
								// read into the same list before ReadAll_InvoiceList is called on
								// it.
								if (chkShowreference.Checked) { Program.ObjInvoiceDL.ReadAll_Openingreference(ref lstInvoice, ObjInvoiceFilter); }
                Program.ObjInvoiceDL.ReadAll_InvoiceList(ref lstInvoice, ObjInvoiceFilter);
                double Tot_BillAmt = 0.00;
                double Tot_RcpAmt = 0.00;
                double Tot_PndAmt = 0.00;
                // An empty list leaves the grid cleared and skips FillGV_BYBillWise and
                // Calculate_BillTotal.
                if (lstInvoice.Count == 0)
                {
                }
                else
                {
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        // Row i is the row just added, because the grid was cleared at the start
                        // and rows are added in list order.
                        dataGridView1.Rows.Add();
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = i + 1;
                        dataGridView1.Rows[i].Cells[1].ToolTipText = lstInvoice[i].Id__IM_Id.ToString();
                        dataGridView1[2, i].Value = lstInvoice[i].Id__IM_Id;
                        String InvNo = "";
                        if (lstInvoice[i].Prefix__IM_Prefix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = lstInvoice[i].Prefix__IM_Prefix + "-" + lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                            InvNo = lstInvoice[i].Prefix__IM_Prefix + "-" + lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        }
                        else
                        {
                            dataGridView1[3, i].Value = lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                            InvNo = lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        }
                        if (lstInvoice[i].Suffix__IM_Suffix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = InvNo + "-" + lstInvoice[i].Suffix__IM_Suffix;
                        }
                        dataGridView1[4, i].Value = lstInvoice[i].Date__IM_Date.ToShortDateString();

                        /// Start Opening Invoice
												if (lstInvoice[i].Suffix__IM_Suffix == "reference") { dataGridView1[5, i].Value = lstInvoice[i].Suffix__IM_Suffix; }
                        else
                        {
                            // The LR date is written only when an LR number exists, so both cells
                            // stay empty together.
                            if (lstInvoice[i].LRNo__IM_LRNo != null)
                            {
                                dataGridView1[5, i].Value = lstInvoice[i].LRNo__IM_LRNo;
                                dataGridView1[6, i].Value = lstInvoice[i].LRDate__IM_LRDate.ToShortDateString();
                            }
                        }
                        /// End Opening Invoice

                        dataGridView1[7, i].Value = lstInvoice[i].CustomerId__IM_CustId;
                        dataGridView1[8, i].Value = lstInvoice[i].CustName;
                        dataGridView1.Rows[i].Cells[8].ToolTipText = lstInvoice[i].CustomerId__IM_CustId.ToString();
                        
                        dataGridView1[9, i].Value = lstInvoice[i].City;
                        dataGridView1[10, i].Value = lstInvoice[i].AgentName;
                        dataGridView1[11, i].Value = lstInvoice[i].AgentCommPer__IM_AgentCommPer;
                        dataGridView1[12, i].Value = lstInvoice[i].TotalAmt01__IM_TotalAmt01;
                        dataGridView1[13, i].Value = lstInvoice[i].Charges02Amt__IM_Charges02Amt;
                        dataGridView1[14, i].Value = lstInvoice[i].Charges03Amt__IM_Charges03Amt;
                        dataGridView1[15, i].Value = lstInvoice[i].Charges04Amt__IM_Charges04Amt;
                        dataGridView1[16, i].Value = lstInvoice[i].Charges05Amt__IM_Charges05Amt;
                        // Column 17 is typed as Double. Only nonzero bill amounts are written
                        // there and added to Tot_BillAmt.
                        dataGridView1.Rows[i].Cells[17].ValueType = typeof(Double);
                        if (lstInvoice[i].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[17, i].Value = lstInvoice[i].BillAmt__IM_BillAmt;
                            Tot_BillAmt += Convert.ToDouble(lstInvoice[i].BillAmt__IM_BillAmt.ToString());
                        }

                        if (lstInvoice[i].CashCredit__IM_CashCredit != null)
                        {
                            dataGridView1[18, i].Value = lstInvoice[i].CashCredit__IM_CashCredit;
                        }
                        dataGridView1[19, i].Value = lstInvoice[i].Chrg1Amt__IM_Chrg1Amt;
                        dataGridView1[20, i].Value = lstInvoice[i].Chrg2Amt__IM_Chrg2Amt;
                        dataGridView1[21, i].Value = lstInvoice[i].Chrg3Amt__IM_Chrg3Amt;
                        dataGridView1[22, i].Value = lstInvoice[i].Chrg4Amt__IM_Chrg4Amt;
                        // A row counts as settled when received plus SR equals the bill, or when
                        // it is a Cash invoice. For example, bill 1000 with 800 received and 200
                        // SR gives LightGreen and "C". Column 10 then turns Green if commission
                        // was generated, otherwise LightGreen.
                        if ((lstInvoice[i].ReceivedAmount + lstInvoice[i].SRAmt) == lstInvoice[i].BillAmt__IM_BillAmt || lstInvoice[i].CashCredit__IM_CashCredit == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1[29, i].Value = "C";
                            if (lstInvoice[i].GenerateComm == "T")
                            {
                                dataGridView1.Rows[i].Cells[10].Style.BackColor = Color.Green;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[10].Style.BackColor = Color.LightGreen;
                            }
                        }
                        else if ((lstInvoice[i].ReceivedAmount + lstInvoice[i].SRAmt) > 0 && lstInvoice[i].ReceivedAmount != lstInvoice[i].BillAmt__IM_BillAmt)
                        {
                            // This branch is reached, for example, with bill 1000, nothing
                            // received and 300 SR. The sum of 300 is above 0 and the received
                            // amount differs from the bill, so the row is LightBlue with "I".
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1[29, i].Value = "I";
                        }
                        else if (lstInvoice[i].ReceivedAmount == 0)
                        {
                            // The pink case is nothing received and no positive SR. For example,
                            // bill 1000 with 0 received and 0 SR gives LightPink with "I".
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1[29, i].Value = "I";
                        }
                        dataGridView1[26, i].Value = lstInvoice[i].ReceivedAmount;
                        // Tot_RcpAmt adds the received amount of every row, settled or not.
                        Tot_RcpAmt+= Convert.ToDouble(lstInvoice[i].ReceivedAmount.ToString());
                        DateTime RecDt = lstInvoice[i].ReceivedDate;
                        if (lstInvoice[i].ReceivedDate.ToString() != "")
                        {
                            // A received date whose short form equals "01/01/0001" is shown blank,
                            // and any other date is shown as its short date.
                            if (lstInvoice[i].ReceivedDate.ToShortDateString() != "01/01/0001")
                            {
                                dataGridView1[27, i].Value = lstInvoice[i].ReceivedDate.ToShortDateString();
                            }
                            else
                            {
                                dataGridView1[27, i].Value = "";
                            }
                        }
                        // The pending column is netted against SR. Pending 500 with SR 200 shows
                        // 300, and pending -100 with SR 50 shows 150. Tot_PndAmt still adds the
                        // raw PendingAmount.
                        if (lstInvoice[i].PendingAmount > 0) { dataGridView1[28, i].Value = lstInvoice[i].PendingAmount - lstInvoice[i].SRAmt; }
                        else { dataGridView1[28, i].Value = lstInvoice[i].SRAmt - lstInvoice[i].PendingAmount; }
                        Tot_PndAmt+= Convert.ToDouble(lstInvoice[i].PendingAmount.ToString());
                        // The bale, transport and remark cells are written only when a value
                        // exists, so missing data leaves them empty.
                        if (lstInvoice[i].BaleNo__IM_BaleNo != null)
                        {
                            dataGridView1[30, i].Value = lstInvoice[i].BaleNo__IM_BaleNo;
                        }
                        if (lstInvoice[i].NoOFBale__IM_NoOfBale != 0)
                        {
                            dataGridView1[31, i].Value = lstInvoice[i].NoOFBale__IM_NoOfBale;
                        }
                        if (lstInvoice[i].TransportName__IM_Transport != null)
                        {
                            dataGridView1[32, i].Value = lstInvoice[i].TransportName__IM_Transport;
                        }
                        if (lstInvoice[i].Remarks1__IM_Remarks1 != null)
                        {
                            dataGridView1[33, i].Value = lstInvoice[i].Remarks1__IM_Remarks1;
                        }
                        if (lstInvoice[i].Remarks2__IM_Remarks2 != null)
                        {
                            dataGridView1[34, i].Value = lstInvoice[i].Remarks2__IM_Remarks2;
                        }
                        if (lstInvoice[i].RcvdChallan__IM_RcvdChallan == "Y")
                        {
                            dataGridView1[35, i].Value = lstInvoice[i].RcvdChallan__IM_RcvdChallan;
                        }
                        else
                        {
                            dataGridView1[35, i].Value = "N";
                        }
                        // Column 10 turns Green whenever commission was generated, also on
                        // unsettled rows. The earlier settled branch only adds LightGreen for rows
                        // without commission.
                        if (lstInvoice[i].GenerateComm == "T")
                        {
                            dataGridView1.Rows[i].Cells[10].Style.BackColor = Color.Green;
                        }
                        dataGridView1[36, i].Value = lstInvoice[i].PymtDays__IM_PymtDays.ToString();
                        TimeSpan a = System.DateTime.Now - lstInvoice[i].Date__IM_Date;
                        int PnddgDys = 0;
                        if (chkWithPymtDays.Checked)
                        {
                            if (a.Days > lstInvoice[i].PymtDays__IM_PymtDays)
                            {
                                PnddgDys = a.Days - lstInvoice[i].PymtDays__IM_PymtDays;
                            }
                        }
                        else
                        {
                            PnddgDys = a.Days;
                        }
                        // Settled rows get no pending-days value. The days are worked out as in
                        // Update_Fill_GridView: 50 days old with 30 payment days and the box
                        // ticked gives 20.
                        if (dataGridView1[29, i].Value.ToString() != "C")
                        {
                            dataGridView1[37, i].Value = PnddgDys;
                        }

                        // Rows from another year are marked LightYellow on columns 0, 1, 3 and 4.
                        // btnEdit_Click reads column 1's colour to refuse the edit.
                        if (lstInvoice[i].Year__IM_Year != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                        }
                      
                        // "reference" rows get the same LightYellow mark, so they cannot be edited
                        // either.
                        if(lstInvoice[i].Suffix__IM_Suffix=="reference")
						{
						   dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
						}
                        if (lstInvoice[i].OrderNo__IM_OrderNo != null)
                        {
                            dataGridView1[38, i].Value = lstInvoice[i].OrderNo__IM_OrderNo.ToString();
                        }
                        // Rows with a positive SR amount paint columns 0 to 7 dark blue with white
                        // text. Cell 1 is skipped when it is already LightYellow, so the edit lock
                        // is kept.
                        if (lstInvoice[i].SRAmt>0)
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
                        // The SR amount is always written to column 40's neighbour, column 39, as
                        // text, so a row without SR shows "0".
                        dataGridView1[39, i].Value = lstInvoice[i].SRAmt.ToString();

                        if (lstInvoice[i].VoucherNo != null)
                        {
                            dataGridView1[40, i].Value = lstInvoice[i].VoucherNo.ToString();
                        }
                    }
                    // The bill-wise fill and the totals run once, after all rows are in place.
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
        #endregion Fill_GridView


        #region DELETE_Function

        /// <summary>
        /// Deletes the invoice in GvId through DeleteInvoice(GvId, false) and removes grid row
        /// intRow. Both fields must already point at the same invoice before this is called,
        /// because they are not checked here.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed only after DeleteInvoice returns without an exception. If it
                // throws, the catch block reports the error and the grid is left unchanged.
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

        #endregion DELETE_Function
    }
}

/*
 * Loads invoices for a VAT listing into dataGridView1, refreshes one row from a fresh read, and
 * deletes a single invoice from the list. FillGV clears the grid, reads every invoice that matches
 * a filter, writes each one into fixed column positions and colours it by payment status, then
 * calls FillGV_BYBillWise and Calculate_BillTotal. Update_Fill_GridView rereads one invoice into
 * an existing row with the same column layout, and takes the return amount from column 39, which
 * FillGV wrote. btnDelete_Click sets intRow and GvId, runs its checks and, once the user confirms,
 * calls DELETE_Function, which deletes through ObjInvoiceDL and removes the row. The light yellow
 * that FillGV puts on column 1 is what btnDelete_Click later reads to refuse a delete.
 */
using System;
using Weldano;
using ABM6_Invoice;
using IxveRix;
using ABM6_Invoice.Defination;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Reference;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceVATMtrsList : Form
    {
        /// <summary>
        /// Rewrites row i from a fresh read of invoice Id, using the same columns as FillGV. It
        /// leaves column 0, column 2, the tooltips, and the yellow and dark blue cell styles as
        /// they were, and it only reads column 39.
        /// </summary>
        public void Update_Fill_GridView(long Id, int i)
        {
            try
            {
                // The new Invoice object is replaced at once by the object the read returns.
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                oInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "");
                // The read does not fill SRAmt, so the amount FillGV wrote in column 39 is taken.
                oInvoice.SRAmt = Convert.ToDouble(dataGridView1[39, i].Value);
                string InvNo = "";
                // The shown number is Prefix-Number, followed by -Suffix when a suffix exists; for
                // example, prefix "A", number "12" and suffix "R" give "A-12-R", and with no
                // prefix they give "12-R".
                if (oInvoice.Prefix__IM_Prefix.ToString() != "")
                {
                    dataGridView1[3, i].Value = oInvoice.Prefix__IM_Prefix + "-" + oInvoice.InvoiceNumber__IM_InvoiceNo;
                    InvNo = oInvoice.Prefix__IM_Prefix + "-" + oInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                else
                {
                    dataGridView1[3, i].Value = oInvoice.InvoiceNumber__IM_InvoiceNo;
                    InvNo = oInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                if (oInvoice.Suffix__IM_Suffix.ToString() != "")
                {
                    dataGridView1[3, i].Value = InvNo + "-" + oInvoice.Suffix__IM_Suffix;
                }
                dataGridView1[4, i].Value = oInvoice.Date__IM_Date;
                dataGridView1[5, i].Value = oInvoice.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = oInvoice.LRDate__IM_LRDate;
                dataGridView1[7, i].Value = oInvoice.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = oInvoice.CustName;
                dataGridView1[9, i].Value = oInvoice.City;
                dataGridView1[11, i].Value = oInvoice.AgentName;
                dataGridView1[12, i].Value = oInvoice.AgentCommPer__IM_AgentCommPer;
                // A null HasteName leaves the old column 13 value in place, whereas FillGV writes
                // it unconditionally.
                if (oInvoice.HasteName != null)
                    dataGridView1[13, i].Value = oInvoice.HasteName;
                dataGridView1[14, i].Value = oInvoice.ChallanNo__IM_ChallanNo;
                dataGridView1[15, i].Value = oInvoice.ChallanDate__IM_ChallanDate;
                dataGridView1[16, i].Value = oInvoice.TransportName__IM_Transport;
                // A zero bill amount leaves column 17 holding its earlier value rather than
                // writing 0.
                if (oInvoice.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, i].Value = oInvoice.BillAmt__IM_BillAmt;
                }
                dataGridView1[18, i].Value = oInvoice.PymtDays__IM_PymtDays;
                dataGridView1[19, i].Value = oInvoice.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = oInvoice.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, i].Value = oInvoice.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = oInvoice.Chrg4Amt__IM_Chrg4Amt;
                // As in FillGV, the status adds the return amount to the received amount.
                if (oInvoice.ReceivedAmount + oInvoice.SRAmt == oInvoice.BillAmt__IM_BillAmt || oInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                    dataGridView1[29, i].Value = "C";
                }
                else if (oInvoice.ReceivedAmount + oInvoice.SRAmt > 0 && oInvoice.ReceivedAmount + oInvoice.SRAmt != oInvoice.BillAmt__IM_BillAmt)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                    dataGridView1[29, i].Value = "I";
                }
                else if (oInvoice.ReceivedAmount == 0)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }
                dataGridView1[26, i].Value = oInvoice.ReceivedAmount;

                // Rdt is assigned here but not read afterwards in this method.
                DateTime Rdt = oInvoice.ReceivedDate;

                if (oInvoice.ReceivedDate.ToString() != "")
                {
                    // An unset DateTime prints as 01/01/0001, and that case is shown as a blank
                    // cell instead of a date.
                    if (oInvoice.ReceivedDate.ToShortDateString() != "01/01/0001")
                    {
                        dataGridView1[27, i].Value = oInvoice.ReceivedDate;
                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }
                }

                // Pending column example: pending 500 with a return of 200 shows 300, and pending
                // 0 with a return of 200 shows 200.
                if (oInvoice.PendingAmount > 0)
                {
                    dataGridView1[28, i].Value = oInvoice.PendingAmount - oInvoice.SRAmt;
                }
                else
                {
                    dataGridView1[28, i].Value = oInvoice.SRAmt - oInvoice.PendingAmount;
                }
                dataGridView1[30, i].Value = oInvoice.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = oInvoice.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = oInvoice.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, i].Value = oInvoice.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = oInvoice.Remarks2__IM_Remarks2;
                // Column 35 only ever holds "Y" or "N"; any other stored value is shown as "N".
                if (oInvoice.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, i].Value = oInvoice.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    dataGridView1[35, i].Value = "N";
                }
                dataGridView1[36, i].Value = oInvoice.CashCredit__IM_CashCredit.ToString();
                // ts.Days counts whole days since the invoice date. With chkWithPymtDays checked,
                // only the days past the payment term count, never below 0: an invoice 45 days old
                // with 30 payment days gives 15, and one 20 days old gives 0. Unchecked, the same
                // invoice gives 45.
                TimeSpan ts = System.DateTime.Now - oInvoice.Date__IM_Date;
                int days = 0;
                if (chkWithPymtDays.Checked == true)
                {
                    if (ts.Days > oInvoice.PymtDays__IM_PymtDays)
                    {
                        days = ts.Days - oInvoice.PymtDays__IM_PymtDays;
                    }
                }
                else
                {
                    days = ts.Days;
                }

                // Overdue days are written only for rows that are not settled, so column 37 of a
                // "C" row keeps whatever it held before.
                if (dataGridView1[29, i].Value.ToString() != "C")
                {
                    dataGridView1[37, i].Value = days;
                }
                // The order number goes into both column 38 and column 10, matching where FillGV
                // places it.
                dataGridView1[38, i].Value = oInvoice.OrderNo__IM_OrderNo.ToString();
                dataGridView1[10, i].Value = oInvoice.OrderNo__IM_OrderNo.ToString();
                // Totals are recomputed after this one row changes, so the totals row follows the
                // edit.
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                // When an exception occurs, the cells already written stay updated and the rest
                // keep their old values; the message names the form and the method, is shown to
                // the user and goes to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the whole grid for the filter, so row index j always equals list index j. This
        /// holds because the rows are cleared first and each Rows.Add appends row j.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The rdall option is selected before each reload.
                rdall.Checked = true;
                // Clearing first means no row from an earlier filter survives and the j-based cell
                // addressing below lines up.
                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Invoice> ObjInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_ForVat(ref ObjInvoice, ObjInvoiceFilter);

                double SumAmt = 0, SumReceivedAmt = 0, SumPendingAmt = 0;
                if (ObjInvoice.Count == 0)
                {
                    // An empty result still recomputes the totals row, which would otherwise keep
                    // the previous result's sums.
                    Calculate_BillTotal();
                }
                else
                {
                    for (int j = 0; j < ObjInvoice.Count; j++)
                    {
                        dataGridView1.Rows.Add();
                        // Column 0 starts at 0, the unchecked value that btnDelete_Click and
                        // btnPrint_Click1 also reset rows to.
                        dataGridView1[0, j].Value = 0;
                        // Column 1 shows the serial number j+1, while its tooltip and column 2
                        // hold the invoice id; btnDelete_Click parses column 2 into GvId.
                        dataGridView1[1, j].Value = j + 1;
                        dataGridView1.Rows[j].Cells[1].ToolTipText = ObjInvoice[j].Id__IM_Id.ToString();
                        dataGridView1[2, j].Value = ObjInvoice[j].Id__IM_Id;
                        string InvNo = "";
                        if (ObjInvoice[j].Prefix__IM_Prefix.ToString() != "")
                        {
                            dataGridView1[3, j].Value = ObjInvoice[j].Prefix__IM_Prefix + "-" + ObjInvoice[j].InvoiceNumber__IM_InvoiceNo;
                            InvNo = ObjInvoice[j].Prefix__IM_Prefix + "-" + ObjInvoice[j].InvoiceNumber__IM_InvoiceNo;
                        }
                        else
                        {
                            dataGridView1[3, j].Value = ObjInvoice[j].InvoiceNumber__IM_InvoiceNo;
                            InvNo = ObjInvoice[j].InvoiceNumber__IM_InvoiceNo;
                        }
                        if (ObjInvoice[j].Suffix__IM_Suffix.ToString() != "")
                        {
                            dataGridView1[3, j].Value = InvNo + "-" + ObjInvoice[j].Suffix__IM_Suffix;
                        }
                        dataGridView1[4, j].Value = ObjInvoice[j].Date__IM_Date;
                        dataGridView1[5, j].Value = ObjInvoice[j].LRNo__IM_LRNo;
                        dataGridView1[6, j].Value = ObjInvoice[j].LRDate__IM_LRDate;
                        dataGridView1[7, j].Value = ObjInvoice[j].CustomerId__IM_CustId;
                        dataGridView1[8, j].Value = ObjInvoice[j].CustName;
                        // The customer id is kept as the tooltip of the name cell, in addition to
                        // column 7.
                        dataGridView1.Rows[j].Cells[8].ToolTipText = ObjInvoice[j].CustomerId__IM_CustId.ToString();
                        dataGridView1[9, j].Value = ObjInvoice[j].City;
                        dataGridView1[11, j].Value = ObjInvoice[j].AgentName;
                        dataGridView1[12, j].Value = ObjInvoice[j].AgentCommPer__IM_AgentCommPer;
                        dataGridView1[13, j].Value = ObjInvoice[j].HasteName;
                        dataGridView1[14, j].Value = ObjInvoice[j].ChallanNo__IM_ChallanNo;
                        dataGridView1[15, j].Value = ObjInvoice[j].ChallanDate__IM_ChallanDate;
                        dataGridView1[16, j].Value = ObjInvoice[j].TransportName__IM_Transport;
                        // Column 17 is typed as Double before its value is set, so the bill amount
                        // is held as a number rather than as text.
                        dataGridView1.Rows[j].Cells[17].ValueType = typeof(System.Double);
                        if (ObjInvoice[j].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[17, j].Value = ObjInvoice[j].BillAmt__IM_BillAmt;
                            SumAmt = SumAmt + Convert.ToDouble(ObjInvoice[j].BillAmt__IM_BillAmt.ToString());
                        }
                        dataGridView1[18, j].Value = ObjInvoice[j].PymtDays__IM_PymtDays;
                        dataGridView1[19, j].Value = ObjInvoice[j].Chrg1Amt__IM_Chrg1Amt;
                        dataGridView1[20, j].Value = ObjInvoice[j].Chrg2Amt__IM_Chrg2Amt;
                        dataGridView1[21, j].Value = ObjInvoice[j].Chrg3Amt__IM_Chrg3Amt;
                        dataGridView1[22, j].Value = ObjInvoice[j].Chrg4Amt__IM_Chrg4Amt;
                        // Same status rule as in Update_Fill_GridView. For settled rows, the agent
                        // cell in column 11 is also coloured: dark green when GenerateComm is "T",
                        // light green otherwise.
                        if (ObjInvoice[j].ReceivedAmount + ObjInvoice[j].SRAmt == ObjInvoice[j].BillAmt__IM_BillAmt || ObjInvoice[j].CashCredit__IM_CashCredit == "Cash")
                        {

                            dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            dataGridView1[29, j].Value = "C";
                            if (ObjInvoice[j].GenerateComm == "T")
                            {
                                dataGridView1.Rows[j].Cells[11].Style.BackColor = System.Drawing.Color.Green;
                            }
                            else
                            {
                                dataGridView1.Rows[j].Cells[11].Style.BackColor = System.Drawing.Color.LightGreen;
                            }
                        }
                        else if (ObjInvoice[j].ReceivedAmount + ObjInvoice[j].SRAmt > 0 && ObjInvoice[j].ReceivedAmount + ObjInvoice[j].SRAmt != ObjInvoice[j].BillAmt__IM_BillAmt)
                        {
                            dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                            dataGridView1[29, j].Value = "I";
                        }
                        else if (ObjInvoice[j].ReceivedAmount == 0)
                        {
                            dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                            dataGridView1[29, j].Value = "I";
                        }
                        dataGridView1[26, j].Value = ObjInvoice[j].ReceivedAmount;
                        SumReceivedAmt = SumReceivedAmt + Convert.ToDouble(ObjInvoice[j].ReceivedAmount.ToString());

                        DateTime Rdt = ObjInvoice[j].ReceivedDate;
                        // A default received date shows as blank, exactly as in
                        // Update_Fill_GridView.
                        if (ObjInvoice[j].ReceivedDate.ToString() != "")
                        {
                            if (ObjInvoice[j].ReceivedDate.ToShortDateString() != "01/01/0001")
                            {
                                dataGridView1[27, j].Value = ObjInvoice[j].ReceivedDate;
                            }
                            else
                            {
                                dataGridView1[27, j].Value = "";
                            }
                        }

                        // Same pending rule as in Update_Fill_GridView: a positive PendingAmount
                        // is reduced by the return amount.
                        if (ObjInvoice[j].PendingAmount > 0)
                        {
                            dataGridView1[28, j].Value = ObjInvoice[j].PendingAmount - ObjInvoice[j].SRAmt;
                        }
                        else
                        {
                            dataGridView1[28, j].Value = ObjInvoice[j].SRAmt - ObjInvoice[j].PendingAmount;
                        }

                        SumPendingAmt = SumPendingAmt + Convert.ToDouble(ObjInvoice[j].PendingAmount.ToString());
                        dataGridView1[30, j].Value = ObjInvoice[j].BaleNo__IM_BaleNo;
                        dataGridView1[31, j].Value = ObjInvoice[j].NoOFBale__IM_NoOfBale;
                        dataGridView1[31, j].Value = ObjInvoice[j].NoOFBale__IM_NoOfBale;
                        dataGridView1[32, j].Value = ObjInvoice[j].DeliveryAt__IM_DeliveryAt;
                        dataGridView1[33, j].Value = ObjInvoice[j].Remarks1__IM_Remarks1;
                        dataGridView1[34, j].Value = ObjInvoice[j].Remarks2__IM_Remarks2;
                        if (ObjInvoice[j].RcvdChallan__IM_RcvdChallan == "Y")
                        {
                            dataGridView1[35, j].Value = ObjInvoice[j].RcvdChallan__IM_RcvdChallan;
                        }
                        else
                        {
                            dataGridView1[35, j].Value = "N";
                        }

                        // This sets the dark green agent cell for any status, so a blue or pink
                        // row with GenerateComm "T" also gets a green column 11.
                        if (ObjInvoice[j].GenerateComm == "T")
                        {
                            dataGridView1.Rows[j].Cells[11].Style.BackColor = System.Drawing.Color.Green;
                        }

                        dataGridView1[36, j].Value = ObjInvoice[j].CashCredit__IM_CashCredit.ToString();
                        TimeSpan ts = System.DateTime.Now - ObjInvoice[j].Date__IM_Date;
                        int days = 0;
                        if (chkWithPymtDays.Checked == true)
                        {
                            if (ts.Days > ObjInvoice[j].PymtDays__IM_PymtDays)
                            {
                                days = ts.Days - ObjInvoice[j].PymtDays__IM_PymtDays;
                            }
                        }
                        else
                        {
                            days = ts.Days;
                        }

                        // As in Update_Fill_GridView, settled rows get no overdue days.
                        if (dataGridView1[29, j].Value.ToString() != "C")
                        {
                            dataGridView1[37, j].Value = days;
                        }

                        // Rows from a year other than Program.CurrentYear, and rows whose suffix
                        // is exactly "reference", get columns 0, 1, 3 and 4 in light yellow; the
                        // colour on column 1 later blocks deletion in btnDelete_Click.
                        if (ObjInvoice[j].Year__IM_Year != Program.CurrentYear)
                        {
                            dataGridView1[0, j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[1, j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[3, j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[4, j].Style.BackColor = System.Drawing.Color.LightYellow;
                        }

                        if (ObjInvoice[j].Suffix__IM_Suffix == "reference")
                        {
                            dataGridView1[0, j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[1, j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[3, j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[4, j].Style.BackColor = System.Drawing.Color.LightYellow;
                        }

                        // The order number is written only when it is non-null and non-empty;
                        // otherwise columns 10 and 38 stay empty.
                        if (ObjInvoice[j].OrderNo__IM_OrderNo != null && ObjInvoice[j].OrderNo__IM_OrderNo.ToString() != "")
                        {
                            dataGridView1[10, j].Value = ObjInvoice[j].OrderNo__IM_OrderNo.ToString();
                            dataGridView1[38, j].Value = ObjInvoice[j].OrderNo__IM_OrderNo.ToString();
                        }

                        // Rows with a return amount get their first eight cells shown dark blue
                        // with white text, except a yellow column 1, which the delete check reads.
                        if (ObjInvoice[j].SRAmt > 0)
                        {
                            // The dark blue block runs after the yellow marking on purpose, so its
                            // check on column 1 can see the yellow and keep it; moving the yellow
                            // marking below this block would let the dark blue hide it.
                            dataGridView1.Rows[j].Cells[0].Style.BackColor = System.Drawing.Color.DarkBlue;
                            if (dataGridView1.Rows[j].Cells[1].Style.BackColor != System.Drawing.Color.LightYellow)
                                dataGridView1.Rows[j].Cells[1].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[2].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[3].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[4].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[5].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[6].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[7].Style.BackColor = System.Drawing.Color.DarkBlue;

                            dataGridView1.Rows[j].Cells[0].Style.ForeColor = System.Drawing.Color.White;
                            if (dataGridView1.Rows[j].Cells[1].Style.BackColor != System.Drawing.Color.LightYellow)
                                dataGridView1.Rows[j].Cells[1].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[2].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[3].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[4].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[5].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[6].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[7].Style.ForeColor = System.Drawing.Color.White;


                        }

                        dataGridView1[39, j].Value = ObjInvoice[j].SRAmt.ToString();
                        // The voucher number is written only when present, leaving column 40 empty
                        // otherwise.
                        if (ObjInvoice[j].VoucherNo != null)
                        {
                            dataGridView1[40, j].Value = ObjInvoice[j].VoucherNo.ToString();
                        }

                        // A received challan recolours column 1, but not over the yellow marking
                        // that btnDelete_Click tests.
                        if (ObjInvoice[j].RcvdChallan__IM_RcvdChallan == "Y" && dataGridView1[1, j].Style.BackColor != System.Drawing.Color.LightYellow)
                        {
                            // This runs after the dark blue block, so for a row with a return
                            // amount, a received challan overrides the dark blue on column 1 with
                            // sea green.
                            dataGridView1[1, j].Style.BackColor = System.Drawing.Color.LightSeaGreen;
                        }
                    }

                    // Bill-wise filling and the totals run once after all rows exist, not once per
                    // row.
                    FillGV_BYBillWise();
                    Calculate_BillTotal();
                }
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Deletes invoice GvId and removes grid row intRow; both must be set, as btnDelete_Click
        /// does, before this is called.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // A row whose column 28 text is "C" is refused with a warning before any delete is
                // attempted.
                if (dataGridView1[28, intRow].Value.ToString() == "C")
                {
                    LogMessage = "User can not delete this record";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The grid row is removed only after DeleteInvoice returns normally; if it throws,
                // the catch block leaves the row in place.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Removing the row shifts the rows below it up by one, so their serial numbers in
                // column 1 are not renumbered.
                dataGridView1.Rows.RemoveAt(intRow);
                // Totals are recomputed without the removed row.
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Finds the one invoice to delete, in one of two ways depending on
        /// Program.oGlobal.CurrentRowFlag, then runs the yellow-row check, two data-layer checks
        /// and a confirmation before calling DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int count = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // With CurrentRowFlag "T", the row to delete comes from the checked rows;
                    // Get_Selected_Invoices returns how many are checked and fills GvId.
                    Get_Selected_Invoices(ref count, ref GvId);
                    // Exactly one checked row is required; with none or several, every check cell
                    // is reset to 0 and focus goes to column 0 of the current row.
                    if (count > 1 || count == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0,
                        dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    // Otherwise the current row is used; when there is no current row, or it is
                    // the last row in the grid, nothing happens.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    if ((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // The invoice id is parsed from column 2, where FillGV stores Id__IM_Id.
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                }

                // The colours are compared through their ToString text, and the light yellow from
                // FillGV, which marks other-year or "reference" rows, blocks the delete.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A true result from Validate_InvoiceDelete means the invoice must not be deleted,
                // so the method stops with a warning.
                bool IsValidate = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (IsValidate == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // A true result here marks a GST invoice, which the message sends to the GST
                // invoice list to delete.
                IsValidate = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (IsValidate == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string inv = "";
                // The confirmation shows the formatted invoice number from column 3.
                inv = dataGridView1[3, intRow].Value.ToString();
                DialogResult dialogResult = MessageBox.Show("Are You sure want to delete This Invoice No : " + inv + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dialogResult)
                {

                    case DialogResult.Yes:
                        Program.oGlobal.objLog.WriteLog("Deleted Id : " + GvId + " and  InvNo : " + inv + "");
                        // Only a Yes answer deletes; any other answer simply falls through.
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is reset to 0 after either answer, but the early returns above skip this
                // reset and leave it holding the last id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints from the invoice data, then unchecks select-all and sets column 0 of every row
        /// back to 0. Because the reset runs after the print call, the checked rows are cleared
        /// only once that call has returned.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int count = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

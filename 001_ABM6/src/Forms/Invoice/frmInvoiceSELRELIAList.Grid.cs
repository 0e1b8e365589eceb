/*
 * Fills an invoice list grid on a Windows Forms screen and handles deleting and printing from it.
 * FillGV clears the grid and writes one row per invoice that the data layer returns for a filter,
 * colouring each row by payment status and marking some cells. Update_Fill_GridView reads one
 * invoice again by id and rewrites its existing row in place, reusing the SR amount that FillGV
 * stored as text in column 39. btnDelete_Click works out the target row and id into the shared
 * fields intRow and GvId, runs its checks and asks for confirmation before calling
 * DELETE_Function, which reads those same fields. After a fill, a row update or a completed
 * delete, Calculate_BillTotal is called so the totals follow the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ABM6_Invoice.Defination;

using Weldano;


using ABM6_Account.Defination;

using ABM6_Reference.Defination;

using ABM6_Reports;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIAList : Form
    {
        #region ---------------- New Code -------------

        /// <summary>
        /// Rewrites grid row i from a fresh read of invoice Id; row i must already exist, as FillGV
        /// leaves it. Columns 0 to 2 (tick box, serial number and id) are not touched, and neither
        /// are the per-cell colours FillGV sets for prior-year, reference, SR, commission and
        /// challan rows. Only the row's background colour and the values written below change.
        /// </summary>
        public void Update_Fill_GridView(long Id, int i)
        {
            // Any exception is reported by the catch block below and not rethrown, so the caller
            // carries on with the row possibly half updated.
            try
            {
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                // The object built on the line above is replaced by the one this read returns.
                oInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "");
                // The read does not fill SRAmt, so the amount FillGV wrote in column 39 is taken.
                oInvoice.SRAmt = Convert.ToDouble(dataGridView1[39, i].Value);

                string InvoiceNumber = "";
                // The shown number is joined with dashes: prefix "A", number "12" and suffix "X"
                // give "A-12-X", and with no prefix the result is "12-X". The suffix step adds to
                // the prefix-and-number string kept in InvoiceNumber.
                if (oInvoice.Prefix__IM_Prefix.ToString() != "")
                {
                    dataGridView1[3, i].Value = oInvoice.Prefix__IM_Prefix + "-" + oInvoice.InvoiceNumber__IM_InvoiceNo;
                    InvoiceNumber = oInvoice.Prefix__IM_Prefix + "-" + oInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                else
                {
                    dataGridView1[3, i].Value = oInvoice.InvoiceNumber__IM_InvoiceNo;
                    InvoiceNumber = oInvoice.InvoiceNumber__IM_InvoiceNo;
                }

                if (oInvoice.Suffix__IM_Suffix.ToString() != "")
                {
                    dataGridView1[3, i].Value = InvoiceNumber + "-" + oInvoice.Suffix__IM_Suffix;
                }
                dataGridView1[4, i].Value = oInvoice.Date__IM_Date;
                dataGridView1[5, i].Value = oInvoice.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = oInvoice.LRDate__IM_LRDate;
                dataGridView1[7, i].Value = oInvoice.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = oInvoice.CustName;
                dataGridView1[9, i].Value = oInvoice.City;

                dataGridView1[11, i].Value = oInvoice.AgentName;
                dataGridView1[12, i].Value = oInvoice.AgentCommPer__IM_AgentCommPer;
                // A null HasteName leaves whatever column 13 already held, whereas FillGV writes
                // the value without this check.
                if (oInvoice.HasteName != null)
                {
                    dataGridView1[13, i].Value = oInvoice.HasteName;
                }
                dataGridView1[14, i].Value = oInvoice.ChallanNo__IM_ChallanNo;
                dataGridView1[15, i].Value = oInvoice.ChallanDate__IM_ChallanDate;
                dataGridView1[16, i].Value = oInvoice.TransportName__IM_Transport;

                // A zero bill amount leaves column 17 as it was rather than writing 0.
                if (oInvoice.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, i].Value = oInvoice.BillAmt__IM_BillAmt;
                }
                dataGridView1[18, i].Value = oInvoice.PymtDays__IM_PymtDays;
                dataGridView1[19, i].Value = oInvoice.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = oInvoice.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, i].Value = oInvoice.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = oInvoice.Chrg4Amt__IM_Chrg4Amt;

                // As in FillGV, the status rule adds SRAmt to ReceivedAmount before comparing with
                // the bill amount. Either full payment or a Cash invoice marks the row "C"
                // in green; a part payment gives "I" in blue; nothing received gives "I" in pink.
                if (oInvoice.ReceivedAmount + oInvoice.SRAmt == oInvoice.BillAmt__IM_BillAmt || oInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    // Example: a bill of 1000 with 600 received and 400 SR adds up to exactly
                    // 1000, so it lands here.
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[29, i].Value = "C";
                }
                else if (oInvoice.ReceivedAmount + oInvoice.SRAmt > 0 && oInvoice.ReceivedAmount + oInvoice.SRAmt != oInvoice.BillAmt__IM_BillAmt)
                {
                    // Example: 300 received and no SR on a bill of 1000 gives a positive sum that
                    // differs from the bill, so it lands here.
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, i].Value = "I";
                }
                else if (oInvoice.ReceivedAmount == 0)
                {
                    // If none of the three branches matches, column 29 and the row colour keep
                    // their earlier values.
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }
                dataGridView1[26, i].Value = oInvoice.ReceivedAmount;
                DateTime dt = oInvoice.ReceivedDate;
                if (oInvoice.ReceivedDate.ToString() != "")
                {
                    // A ReceivedDate of DateTime.MinValue stands for no receipt and is shown as an
                    // empty cell instead of that date.
                    if (oInvoice.ReceivedDate.Date != DateTime.MinValue)
                    {
                        dataGridView1[27, i].Value = oInvoice.ReceivedDate;
                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }
                }
                // Column 28 shows pending less SR when pending is positive, and otherwise SR minus
                // pending. Example: pending 500 with SR 200 shows 300; pending 0 with SR 200 shows
                // 200; pending -50 with SR 0 shows 50.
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
                // Any value other than "Y", null included, is shown as "N".
                if (oInvoice.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, i].Value = oInvoice.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    dataGridView1[35, i].Value = "N";
                }
                dataGridView1[36, i].Value = oInvoice.CashCredit__IM_CashCredit.ToString();
                // TimeSpan.Days counts whole days and drops the rest. With chkWithPymtDays ticked,
                // only days past the payment term count: an invoice 40 days old with 30 payment
                // days gives 10, and one 20 days old gives 0. With it unticked, the full 40 is
                // used.
                TimeSpan datediff = (DateTime.Now) - oInvoice.Date__IM_Date;
                int LateDays = 0;
                if (chkWithPymtDays.Checked == true)
                {
                    if (datediff.Days > oInvoice.PymtDays__IM_PymtDays)
                    {
                        LateDays = datediff.Days - oInvoice.PymtDays__IM_PymtDays;
                    }
                }
                else
                {
                    LateDays = datediff.Days;
                }
                // Rows marked "C" get no late-day count, so column 37 holds a count only for open
                // invoices.
                if (dataGridView1[29, i].Value.ToString() != "C")
                {
                    dataGridView1[37, i].Value = LateDays;
                }
                // The order number goes into both column 38 and column 10.
                dataGridView1[38, i].Value = oInvoice.OrderNo__IM_OrderNo.ToString();
                dataGridView1[10, i].Value = oInvoice.OrderNo__IM_OrderNo.ToString();
                // Runs after the row changes so the totals include the new values.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                // The message holds the form name, the method name, the exception text and its
                // source. It is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the whole grid from the invoices that ReadAll_InvoiceList_ForVat returns for
        /// the filter. Row i matches list item i because the grid is cleared first and each pass
        /// appends one row.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                rdall.Checked = true;
                // Rows are cleared first, so an empty result leaves an empty grid. It also returns
                // before the bill-wise fill, so that is not rerun for an empty result; the totals
                // are recomputed before returning.
                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Invoice> Invoice = new List<ABM6_Invoice.Defination.Invoice>();

                // The data layer fills the list passed by ref.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_ForVat(ref Invoice, ObjInvoiceFilter);

                double BillTotal = 0;
                double ReceivedTotal = 0;
                double PendingTotal = 0;

                if (Invoice.Count == 0)
                {
                    Calculate_BillTotal();
                    return;
                }

                for (int i = 0; i < Invoice.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    // Column 0 is the selection tick and starts at 0. Column 1 is a serial number
                    // from 1, with the invoice id as its tooltip. Column 2 holds the id that the
                    // delete handler reads back.
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = (i + 1);
                    dataGridView1.Rows[i].Cells[1].ToolTipText = Invoice[i].Id__IM_Id.ToString();
                    dataGridView1[2, i].Value = Invoice[i].Id__IM_Id;

                    string InvoiceNumber = "";

                    if (Invoice[i].Prefix__IM_Prefix.ToString() != "")
                    {
                        dataGridView1[3, i].Value = Invoice[i].Prefix__IM_Prefix + "-" + Invoice[i].InvoiceNumber__IM_InvoiceNo;
                        InvoiceNumber = Invoice[i].Prefix__IM_Prefix + "-" + Invoice[i].InvoiceNumber__IM_InvoiceNo;
                    }
                    else
                    {
                        dataGridView1[3, i].Value = Invoice[i].InvoiceNumber__IM_InvoiceNo;
                        InvoiceNumber = Invoice[i].InvoiceNumber__IM_InvoiceNo;
                    }

                    if (Invoice[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        dataGridView1[3, i].Value = InvoiceNumber + "-" + Invoice[i].Suffix__IM_Suffix;
                    }
                    dataGridView1[4, i].Value = Invoice[i].Date__IM_Date;
                    dataGridView1[5, i].Value = Invoice[i].LRNo__IM_LRNo;
                    dataGridView1[6, i].Value = Invoice[i].LRDate__IM_LRDate;
                    dataGridView1[7, i].Value = Invoice[i].CustomerId__IM_CustId;
                    dataGridView1[8, i].Value = Invoice[i].CustName;
                    dataGridView1.Rows[i].Cells[8].ToolTipText = Invoice[i].CustomerId__IM_CustId.ToString();
                    dataGridView1[9, i].Value = Invoice[i].City;
                    dataGridView1[11, i].Value = Invoice[i].AgentName;
                    dataGridView1[12, i].Value = Invoice[i].AgentCommPer__IM_AgentCommPer;
                    dataGridView1[13, i].Value = Invoice[i].HasteName;//haste
                    dataGridView1[14, i].Value = Invoice[i].ChallanNo__IM_ChallanNo;
                    dataGridView1[15, i].Value = Invoice[i].ChallanDate__IM_ChallanDate;
                    dataGridView1[16, i].Value = Invoice[i].TransportName__IM_Transport;
                    // The bill amount column is given the type double for its values.
                    dataGridView1.Rows[i].Cells[17].ValueType = typeof(double);

                    // A zero bill amount leaves column 17 empty and is not added to BillTotal.
                    if (Invoice[i].BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[17, i].Value = Invoice[i].BillAmt__IM_BillAmt;
                        BillTotal += Convert.ToDouble(Invoice[i].BillAmt__IM_BillAmt.ToString());
                    }

                    dataGridView1[18, i].Value = Invoice[i].PymtDays__IM_PymtDays;
                    dataGridView1[19, i].Value = Invoice[i].Chrg1Amt__IM_Chrg1Amt;
                    dataGridView1[20, i].Value = Invoice[i].Chrg2Amt__IM_Chrg2Amt;
                    dataGridView1[21, i].Value = Invoice[i].Chrg3Amt__IM_Chrg3Amt;
                    dataGridView1[22, i].Value = Invoice[i].Chrg4Amt__IM_Chrg4Amt;

                    // Same status rule as in Update_Fill_GridView. On closed rows the agent cell
                    // (column 11) is also given dark green when GenerateComm is "T" and light
                    // green otherwise.
                    if (Invoice[i].ReceivedAmount + Invoice[i].SRAmt == Invoice[i].BillAmt__IM_BillAmt || Invoice[i].CashCredit__IM_CashCredit == "Cash")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1[29, i].Value = "C";
                        if (Invoice[i].GenerateComm == "T")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.LightGreen;
                        }

                    }
                    else if (Invoice[i].ReceivedAmount + Invoice[i].SRAmt > 0 && Invoice[i].ReceivedAmount + Invoice[i].SRAmt != Invoice[i].BillAmt__IM_BillAmt)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        dataGridView1[29, i].Value = "I";
                    }
                    else if (Invoice[i].ReceivedAmount == 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        dataGridView1[29, i].Value = "I";
                    }
                    dataGridView1[26, i].Value = Invoice[i].ReceivedAmount;
                    ReceivedTotal += Convert.ToDouble(Invoice[i].ReceivedAmount.ToString());

                    DateTime dt = Invoice[i].ReceivedDate;
                    // As in Update_Fill_GridView, a MinValue date is shown as an empty cell.
                    if (Invoice[i].ReceivedDate.ToString() != "")
                    {
                        if (Invoice[i].ReceivedDate.Date != DateTime.MinValue)
                        {
                            dataGridView1[27, i].Value = Invoice[i].ReceivedDate;
                        }
                        else
                        {
                            dataGridView1[27, i].Value = "";
                        }
                    }
                    // Same pending display as in Update_Fill_GridView. Example: pending 500 with
                    // SR 200 shows 300.
                    if (Invoice[i].PendingAmount > 0)
                    {
                        dataGridView1[28, i].Value = Invoice[i].PendingAmount - Invoice[i].SRAmt;
                    }
                    else
                    {
                        dataGridView1[28, i].Value = Invoice[i].SRAmt - Invoice[i].PendingAmount;
                    }

                    // The running total adds the raw PendingAmount, not the SR-adjusted value
                    // shown in column 28.
                    PendingTotal += Convert.ToDouble(Invoice[i].PendingAmount.ToString());

                    dataGridView1[30, i].Value = Invoice[i].BaleNo__IM_BaleNo;
                    dataGridView1[31, i].Value = Invoice[i].NoOFBale__IM_NoOfBale;
                    dataGridView1[31, i].Value = Invoice[i].NoOFBale__IM_NoOfBale;
                    dataGridView1[32, i].Value = Invoice[i].DeliveryAt__IM_DeliveryAt;
                    dataGridView1[33, i].Value = Invoice[i].Remarks1__IM_Remarks1;
                    dataGridView1[34, i].Value = Invoice[i].Remarks2__IM_Remarks2;
                    if (Invoice[i].RcvdChallan__IM_RcvdChallan == "Y")
                    {
                        dataGridView1[35, i].Value = Invoice[i].RcvdChallan__IM_RcvdChallan;
                    }
                    else
                    {
                        dataGridView1[35, i].Value = "N";
                    }

                    // This runs for every row, so the dark green commission mark on column 11 also
                    // appears on open invoices.
                    if (Invoice[i].GenerateComm == "T")
                    {
                        dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                    }

                    dataGridView1[36, i].Value = Invoice[i].CashCredit__IM_CashCredit.ToString();

                    // Same late-day rule as in Update_Fill_GridView, so it depends on
                    // chkWithPymtDays at the time of the fill.
                    TimeSpan datediff = (DateTime.Now) - Invoice[i].Date__IM_Date;
                    int LateDays = 0;
                    if (chkWithPymtDays.Checked == true)
                    {
                        if (datediff.Days > Invoice[i].PymtDays__IM_PymtDays)
                        {
                            LateDays = datediff.Days - Invoice[i].PymtDays__IM_PymtDays;
                        }
                    }
                    else
                    {
                        LateDays = datediff.Days;
                    }
                    if (dataGridView1[29, i].Value.ToString() != "C")
                    {
                        dataGridView1[37, i].Value = LateDays;
                    }

                    // Invoices from a year other than Program.CurrentYear get light yellow in
                    // columns 0, 1, 3 and 4. The delete handler refuses any row whose column 1 is
                    // light yellow.
                    if (Invoice[i].Year__IM_Year != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                    }
                    // A suffix of exactly "reference" gets the same yellow marker, so those rows
                    // cannot be deleted from here either.
                    if (Invoice[i].Suffix__IM_Suffix == "reference")
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                    }
                    // The order number is written only when it is neither null nor empty, so
                    // otherwise columns 10 and 38 stay empty.
                    if (Invoice[i].OrderNo__IM_OrderNo != null)
                    {
                        if (Invoice[i].OrderNo__IM_OrderNo.ToString() != "")
                        {
                            dataGridView1[10, i].Value = Invoice[i].OrderNo__IM_OrderNo.ToString();
                            dataGridView1[38, i].Value = Invoice[i].OrderNo__IM_OrderNo.ToString();
                        }
                    }
                    // Rows with an SR amount get dark blue cells with white text across columns 0
                    // to 7. This runs after the yellow marker but keeps it in column 1, which is
                    // the cell the delete check reads.
                    if (Invoice[i].SRAmt > 0)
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
                    dataGridView1[39, i].Value = Invoice[i].SRAmt.ToString();
                    // The voucher number column stays empty when VoucherNo is null.
                    if (Invoice[i].VoucherNo != null)
                    {
                        dataGridView1[40, i].Value = Invoice[i].VoucherNo.ToString();
                    }
                    // This runs last, so a received challan shows sea green in column 1 over the
                    // dark blue colour, but not over the yellow marker.
                    if (Invoice[i].RcvdChallan__IM_RcvdChallan == "Y" && dataGridView1[1, i].Style.BackColor != Color.LightYellow)
                    {
                        dataGridView1[1, i].Style.BackColor = Color.LightSeaGreen;
                    }
                }
                // The bill-wise fill runs only after every row is written, and the totals are
                // computed after it.
                FillGV_BYBillWise();
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Row DELETE Function

        /// <summary>
        /// Deletes the invoice in GvId and removes grid row intRow; both fields must be set first,
        /// as btnDelete_Click does. A row marked "C" in column 29 is refused before any delete. The
        /// grid row is removed only after DeleteInvoice returns, so if that call throws, the row
        /// stays and the error is shown.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                if (dataGridView1[29, intRow].Value.ToString() == "C")
                {
                    LogMessage = "User can not delete this record";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // The id is logged before the delete call, so the log holds it even if the call
                // fails.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                dataGridView1.Rows.RemoveAt(intRow);
                // Removing the row shifts later rows up, so the totals are computed again from
                // what is left.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Picks one invoice and deletes it after checks and confirmation. When CurrentRowFlag is
        /// "T", the target comes from the ticked rows through Get_Selected_Invoices, which returns
        /// the tick count and the id by ref. Otherwise the target is the grid's current row.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int SelCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelCount, ref GvId);
                    // Exactly one ticked row is accepted. With none or several, every tick is
                    // cleared and focus returns to column 0 of the current row.
                    if (SelCount > 1 || SelCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The grid's last row is skipped, so a current row there deletes nothing.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    // The id is parsed from column 2, where FillGV wrote Id__IM_Id.
                    GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                }

                // The colours are compared by their ToString text. Light yellow in column 1 is
                // FillGV's marker for prior-year or "reference" rows, which the SR and challan
                // colouring leave in place.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A true result from this check means the invoice may not be deleted, so the
                // handler stops.
                bool IsValidRecord = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (IsValidRecord == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // A true result here also blocks the delete, and the message points the user to
                // the GST invoice list instead.
                IsValidRecord = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (IsValidRecord == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";

                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The shown invoice number from column 3 is used in the confirmation text and the
                // log.
                string InvNo = dataGridView1[3, intRow].Value.ToString();

                DialogResult result = MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // A Yes/No box returns only these two results. Only Yes reaches DELETE_Function,
                // which can still refuse a row marked "C".
                switch (result)
                {
                    case DialogResult.Yes:
                        Program.oGlobal.objLog.WriteLog("Deleted Id : " + GvId + " and  InvNo : " + InvNo);
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // Reached after either answer; the early returns above leave GvId unchanged.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Same error reporting as in Update_Fill_GridView.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region ------------ Print -------------

        /// <summary>
        /// Prints with the "Invoice" option, then unticks select-all and clears every row's tick.
        /// The clearing runs after the print call, so that call sees the ticks as the user left
        /// them.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int TotalRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Same error reporting as in Update_Fill_GridView.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}

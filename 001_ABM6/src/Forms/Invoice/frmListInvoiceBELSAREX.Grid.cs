using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using System.Data.SqlClient;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using ABM6_Invoice;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using LorraTor;
using ABM6_Account;
using ABM6_Reports;
using ABM_6.Forms.Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceBELSAREX : Form
    {
        /// <summary>
        /// Re-reads a single invoice by Id through Read_Invoice_ForVat and rewrites the cells of
        /// grid row i, then recomputes the totals. It leaves columns 0 to 2, the tooltips and
        /// columns 39 and 40 as they were. Its payment status check uses ReceivedAmount alone, with
        /// no SRAmt, and it writes PendingAmount unadjusted. FillGV, by contrast, adds SRAmt in
        /// both places, so a refreshed row can show a different status or pending figure than the
        /// same row after a full fill.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id, Int32 i)
        {
            try
            {
                ABM6_Invoice.Defination.Invoice Data = new ABM6_Invoice.Defination.Invoice();
                Data = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "");
                string Invoice = "";
                // The displayed number joins prefix, number and suffix with dashes. For example,
                // prefix "A", number "12" and suffix "X" give "A-12-X", and with no prefix the
                // same invoice shows "12-X".
                if (Data.Prefix__IM_Prefix.ToString() != "")
                {
                    dataGridView1[3, i].Value = Data.Prefix__IM_Prefix + "-" + Data.InvoiceNumber__IM_InvoiceNo;
                    Invoice = Data.Prefix__IM_Prefix + "-" + Data.InvoiceNumber__IM_InvoiceNo;
                }
                else
                {
                    dataGridView1[3, i].Value = Data.InvoiceNumber__IM_InvoiceNo;
                    Invoice = Data.InvoiceNumber__IM_InvoiceNo;

                }
                if (Data.Suffix__IM_Suffix.ToString() != "")
                {
                    dataGridView1[3, i].Value = Invoice + "-" + Data.Suffix__IM_Suffix;
                }
                dataGridView1[4, i].Value = Data.Date__IM_Date.ToShortDateString();
                dataGridView1[5, i].Value = Data.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = Data.LRDate__IM_LRDate.ToShortDateString();
                dataGridView1[7, i].Value = Data.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = Data.CustName;
                dataGridView1[9, i].Value = Data.City;
                dataGridView1[11, i].Value = Data.AgentName;
                dataGridView1[12, i].Value = Data.AgentCommPer__IM_AgentCommPer;
                // When HasteName is null, column 13 keeps whatever the earlier fill put there.
                if (Data.HasteName != null)
                {
                    dataGridView1[13, i].Value = Data.HasteName;
                }
                dataGridView1[14, i].Value = Data.ChallanNo__IM_ChallanNo;
                dataGridView1[15, i].Value = Data.ChallanDate__IM_ChallanDate.ToShortDateString();
                dataGridView1[16, i].Value = Data.TotalQty;
                // A zero bill amount leaves column 17 untouched rather than writing 0.
                if (Data.BillAmt__IM_BillAmt != 0)
                    dataGridView1[17, i].Value = Data.BillAmt__IM_BillAmt;
                dataGridView1[18, i].Value = Data.PymtDays__IM_PymtDays;
                dataGridView1[19, i].Value = Data.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = Data.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, i].Value = Data.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = Data.Chrg4Amt__IM_Chrg4Amt;

                // Status rule: the row turns green with "C" in column 29 when the received amount
                // equals the bill or the invoice is Cash. Otherwise a positive partial receipt
                // gives blue "I" and nothing received gives pink "I". For example, bill 1000 and
                // received 400 gives blue "I". If no branch matches, column 29 and the row colour
                // keep their earlier values.
                if (Data.ReceivedAmount == Data.BillAmt__IM_BillAmt || Data.CashCredit__IM_CashCredit == "Cash")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[29, i].Value = "C";
                }
                else if (Data.ReceivedAmount > 0 && Data.ReceivedAmount != Data.BillAmt__IM_BillAmt)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, i].Value = "I";

                }
                else if (Data.ReceivedAmount == 0)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }

                dataGridView1[26, i].Value = Data.ReceivedAmount;

                if (Data.ReceivedDate.ToString() != "")
                {
                    // A received date that formats as 01/01/0001 counts as no payment date and
                    // blanks column 27.
                    if (Data.ReceivedDate.ToShortDateString() != "01/01/0001")
                    {
                        dataGridView1[27, i].Value = Data.ReceivedDate;
                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }
                }

                dataGridView1[28, i].Value = Data.PendingAmount;

                dataGridView1[30, i].Value = Data.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = Data.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = Data.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, i].Value = Data.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = Data.Remarks2__IM_Remarks2;
                if (Data.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, i].Value = Data.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    dataGridView1[35, i].Value = "N";
                }

                dataGridView1[36, i].Value = Data.CashCredit__IM_CashCredit.ToString();

                // Overdue age in days. Take an invoice 50 days old with 30 payment days: with
                // chkWithPymtDays ticked it shows 20. At 25 days old it shows 0. With the box
                // unticked it shows 50.
                TimeSpan NoOFDays = System.DateTime.Now - Data.Date__IM_Date;
                Int32 CurrentNoOFDays = 0;

                if (chkWithPymtDays.Checked)
                {
                    if (NoOFDays.Days > Data.PymtDays__IM_PymtDays)
                    {
                        CurrentNoOFDays = NoOFDays.Days - Data.PymtDays__IM_PymtDays;
                    }
                }
                else
                {
                    CurrentNoOFDays = NoOFDays.Days;
                }

                // Settled ("C") rows do not get the age written. Column 29 must already hold a
                // value, set above or by the earlier fill, or the ToString call throws into the
                // catch.
                if (dataGridView1[29, i].Value.ToString() != "C")
                {
                    dataGridView1[37, i].Value = CurrentNoOFDays;
                }
                dataGridView1[38, i].Value = Convert.ToString(Data.OrderNo__IM_OrderNo);
                // The order number goes into both column 10 and column 38, even when it is empty.
                dataGridView1[10, i].Value = Convert.ToString(Data.OrderNo__IM_OrderNo);

                // Totals are rebuilt from the grid so they reflect the refreshed row.
                Calculate_BillTotal();

            }
            catch (Exception ex)
            {
                // On failure the row may be left partly updated. The error is shown to the user
                // and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Rebuilds the whole invoice grid for the given filter and finishes by computing the bill
        /// totals. First it clears the rows and loads optional reference entries plus the invoice
        /// list into one shared list. Then it writes one row per entry, with columns for number,
        /// dates, party, amounts, status, age and order. It also applies colour codes that other
        /// handlers read back, for example the yellow on column 1 that the delete handler checks.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // Resets the row filter radio button to "all", because every row is reloaded.
                rdall.Checked = true;
                // Clearing first means grid row i lines up with list entry i for every index used
                // below.
                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Invoice> InvoiceEntryList = new List<ABM6_Invoice.Defination.Invoice>();

                if (chkShowreference.Checked)
                {
                    // Reference entries are requested only when chkShowreference is ticked. Both
                    // reads receive the same list by reference.
                    Program.ObjInvoiceDL.ReadAll_Openingreference(ref InvoiceEntryList, ObjInvoiceFilter);
                }

                Program.ObjInvoiceDL.ReadAll_InvoiceList_ForVat(ref InvoiceEntryList, ObjInvoiceFilter);

                // Running sums: bill amount counts only non-zero bills, paid counts every row, and
                // pending uses the raw PendingAmount, not the SRAmt-adjusted value that is
                // displayed.
                Double DoubleBillAmt = 0;
                Double DoublePaid = 0;
                Double DoublePending = 0;

                // When nothing is loaded, the grid stays empty, the bill-wise fill does not run
                // and the totals are worked out for the empty grid.
                if (InvoiceEntryList.Count == 0)
                {
                    Calculate_BillTotal();
                }
                else
                {
                    for (int i = 0; i < InvoiceEntryList.Count; i++)
                    {
                        // Column 0 is the selection checkbox, cleared to 0. Column 1 is a 1-based
                        // serial number whose tooltip carries the Id. Column 2 holds the Id that
                        // btnDelete_Click parses back.
                        dataGridView1.Rows.Add();
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = i + 1;
                        dataGridView1.Rows[i].Cells[1].ToolTipText = InvoiceEntryList[i].Id__IM_Id.ToString();
                        dataGridView1[2, i].Value = InvoiceEntryList[i].Id__IM_Id;


                        string Invoice = "";
                        if (InvoiceEntryList[i].Prefix__IM_Prefix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = InvoiceEntryList[i].Prefix__IM_Prefix + "-" + InvoiceEntryList[i].InvoiceNumber__IM_InvoiceNo;
                            Invoice = InvoiceEntryList[i].Prefix__IM_Prefix + "-" + InvoiceEntryList[i].InvoiceNumber__IM_InvoiceNo;
                        }
                        else
                        {
                            dataGridView1[3, i].Value = InvoiceEntryList[i].InvoiceNumber__IM_InvoiceNo;
                            Invoice = InvoiceEntryList[i].InvoiceNumber__IM_InvoiceNo;
                        }

                        if (InvoiceEntryList[i].Suffix__IM_Suffix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = Invoice + "-" + InvoiceEntryList[i].Suffix__IM_Suffix;
                        }

                        dataGridView1[4, i].Value = InvoiceEntryList[i].Date__IM_Date.ToShortDateString();
                        dataGridView1[5, i].Value = InvoiceEntryList[i].LRNo__IM_LRNo;
                        dataGridView1[6, i].Value = InvoiceEntryList[i].LRDate__IM_LRDate.ToShortDateString();
                        dataGridView1[7, i].Value = InvoiceEntryList[i].CustomerId__IM_CustId;
                        dataGridView1[8, i].Value = InvoiceEntryList[i].CustName;
                        // The customer Id is kept in the tooltip of the customer name cell.
                        dataGridView1.Rows[i].Cells[8].ToolTipText = InvoiceEntryList[i].CustomerId__IM_CustId.ToString();
                        dataGridView1[9, i].Value = InvoiceEntryList[i].City;
                        dataGridView1[11, i].Value = InvoiceEntryList[i].AgentName;
                        dataGridView1[12, i].Value = InvoiceEntryList[i].AgentCommPer__IM_AgentCommPer;
                        dataGridView1[13, i].Value = InvoiceEntryList[i].HasteName;
                        dataGridView1[14, i].Value = InvoiceEntryList[i].ChallanNo__IM_ChallanNo;
                        dataGridView1[15, i].Value = InvoiceEntryList[i].ChallanDate__IM_ChallanDate.ToShortDateString();
                        dataGridView1[16, i].Value = InvoiceEntryList[i].TotalQty;
                        // Declares the bill amount cell's value type as Double before any value is
                        // set.
                        dataGridView1.Rows[i].Cells[17].ValueType = typeof(Double);

                        if (InvoiceEntryList[i].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[17, i].Value = InvoiceEntryList[i].BillAmt__IM_BillAmt;
                            DoubleBillAmt += Convert.ToDouble(InvoiceEntryList[i].BillAmt__IM_BillAmt.ToString());
                        }
                        dataGridView1[18, i].Value = InvoiceEntryList[i].PymtDays__IM_PymtDays;
                        dataGridView1[19, i].Value = InvoiceEntryList[i].Chrg1Amt__IM_Chrg1Amt;
                        dataGridView1[20, i].Value = InvoiceEntryList[i].Chrg2Amt__IM_Chrg2Amt;
                        dataGridView1[21, i].Value = InvoiceEntryList[i].Chrg3Amt__IM_Chrg3Amt;
                        dataGridView1[22, i].Value = InvoiceEntryList[i].Chrg4Amt__IM_Chrg4Amt;

                        // Settled test including SRAmt. For example, bill 1000, received 700 and
                        // SRAmt 300 sum to 1000, so the row is green "C". Cash invoices are always
                        // "C". On settled rows the agent cell (column 11) is dark green when
                        // GenerateComm is "T", and light green otherwise.
                        if (InvoiceEntryList[i].ReceivedAmount + InvoiceEntryList[i].SRAmt == InvoiceEntryList[i].BillAmt__IM_BillAmt || InvoiceEntryList[i].CashCredit__IM_CashCredit == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            dataGridView1[29, i].Value = "C";
                            if (InvoiceEntryList[i].GenerateComm == "T")
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = System.Drawing.Color.Green;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = System.Drawing.Color.LightGreen;

                            }
                        }
                        else if (InvoiceEntryList[i].ReceivedAmount + InvoiceEntryList[i].SRAmt > 0 && (InvoiceEntryList[i].ReceivedAmount + InvoiceEntryList[i].SRAmt) != InvoiceEntryList[i].BillAmt__IM_BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                            dataGridView1[29, i].Value = "I";

                        }
                        else if (InvoiceEntryList[i].ReceivedAmount == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                            dataGridView1[29, i].Value = "I";
                        }

                        dataGridView1[26, i].Value = InvoiceEntryList[i].ReceivedAmount;
                        DoublePaid += Convert.ToDouble(InvoiceEntryList[i].ReceivedAmount.ToString());


                        if (InvoiceEntryList[i].ReceivedDate.ToString() != "")
                        {
                            if (InvoiceEntryList[i].ReceivedDate.ToShortDateString() != "01/01/0001")
                            {
                                dataGridView1[27, i].Value = InvoiceEntryList[i].ReceivedDate.ToShortDateString();
                            }
                            else
                            {
                                dataGridView1[27, i].Value = "";
                            }
                        }
                        // Displayed pending amount. Pending 500 with SRAmt 200 shows 300. Pending
                        // -100 with SRAmt 50 takes the other branch and shows 150.
                        if (InvoiceEntryList[i].PendingAmount > 0)
                        {
                            dataGridView1[28, i].Value = InvoiceEntryList[i].PendingAmount - InvoiceEntryList[i].SRAmt;
                        }
                        else
                        {
                            dataGridView1[28, i].Value = InvoiceEntryList[i].SRAmt - InvoiceEntryList[i].PendingAmount;
                        }
                        DoublePending += Convert.ToDouble(InvoiceEntryList[i].PendingAmount.ToString());

                        dataGridView1[30, i].Value = InvoiceEntryList[i].BaleNo__IM_BaleNo;
                        dataGridView1[31, i].Value = InvoiceEntryList[i].NoOFBale__IM_NoOfBale;
                        dataGridView1[31, i].Value = InvoiceEntryList[i].NoOFBale__IM_NoOfBale;
                        dataGridView1[32, i].Value = InvoiceEntryList[i].DeliveryAt__IM_DeliveryAt;
                        dataGridView1[33, i].Value = InvoiceEntryList[i].Remarks1__IM_Remarks1;
                        dataGridView1[34, i].Value = InvoiceEntryList[i].Remarks2__IM_Remarks2;

                        if (InvoiceEntryList[i].RcvdChallan__IM_RcvdChallan == "Y")
                        {
                            dataGridView1[35, i].Value = InvoiceEntryList[i].RcvdChallan__IM_RcvdChallan;
                        }
                        else
                        {
                            dataGridView1[35, i].Value = "N";
                        }

                        // Runs for every status, so unsettled rows also get a dark green agent
                        // cell when GenerateComm is "T".
                        if (InvoiceEntryList[i].GenerateComm == "T")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = System.Drawing.Color.Green;
                        }

                        dataGridView1[36, i].Value = InvoiceEntryList[i].CashCredit__IM_CashCredit.ToString();


                        TimeSpan NoOFDays = System.DateTime.Now - InvoiceEntryList[i].Date__IM_Date;
                        Int32 CurrentNoOFDays = 0;

                        if (chkWithPymtDays.Checked)
                        {
                            if (NoOFDays.Days > InvoiceEntryList[i].PymtDays__IM_PymtDays)
                            {
                                CurrentNoOFDays = NoOFDays.Days - InvoiceEntryList[i].PymtDays__IM_PymtDays;
                            }
                        }
                        else
                        {
                            CurrentNoOFDays = NoOFDays.Days;
                        }

                        // Unsettled rows show the overdue age. Column 29 must have been set by the
                        // status branches above, or the ToString call throws and the fill stops in
                        // the catch.
                        if (dataGridView1[29, i].Value.ToString() != "C")
                        {
                            dataGridView1[37, i].Value = CurrentNoOFDays;
                        }
                        else
                        {
                            // Settled rows instead show how long payment took. An invoice dated 1
                            // March and received 21 March shows 20. A received date that formats
                            // as 01/01/0001 leaves column 37 empty.
                            if (InvoiceEntryList[i].ReceivedDate.ToShortDateString() != "01/01/0001")
                            {
                                NoOFDays = InvoiceEntryList[i].ReceivedDate - InvoiceEntryList[i].Date__IM_Date;
                                CurrentNoOFDays = NoOFDays.Days;
                                dataGridView1[37, i].Value = CurrentNoOFDays;
                            }
                        }

                        // Rows from a year other than Program.CurrentYear are tinted yellow on
                        // columns 0, 1, 3 and 4. btnDelete_Click refuses any row whose column 1 is
                        // LightYellow.
                        if (InvoiceEntryList[i].Year__IM_Year != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                        }
                        // Entries whose suffix is "reference" get the same yellow tint, so they
                        // are blocked from deletion in the same way.
                        if (InvoiceEntryList[i].Suffix__IM_Suffix == "reference")
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                        }


                        // The order number is written to columns 10 and 38 only when it is present
                        // and non-empty.
                        if (InvoiceEntryList[i].OrderNo__IM_OrderNo != null && InvoiceEntryList[i].OrderNo__IM_OrderNo.ToString() != "")
                        {
                            dataGridView1[10, i].Value = InvoiceEntryList[i].OrderNo__IM_OrderNo.ToString();
                            dataGridView1[38, i].Value = InvoiceEntryList[i].OrderNo__IM_OrderNo.ToString();
                        }


                        // Rows with a positive SRAmt get dark blue cells with white text on
                        // columns 0 to 7. This overrides the yellow set above, so column 1 then no
                        // longer reads as LightYellow to the delete handler.
                        if (InvoiceEntryList[i].SRAmt > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[2].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[4].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[5].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[7].Style.BackColor = System.Drawing.Color.DarkBlue;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = System.Drawing.Color.White;
                        }

                        // SRAmt is stored as text in column 39, and the voucher number goes to
                        // column 40 when one exists.
                        dataGridView1[39, i].Value = InvoiceEntryList[i].SRAmt.ToString();

                        if (InvoiceEntryList[i].VoucherNo != null)
                        {
                            dataGridView1[40, i].Value = InvoiceEntryList[i].VoucherNo.ToString();
                        }

                        // This runs last, so for a row with RcvdChallan "Y" LightSeaGreen replaces
                        // any yellow or dark blue on column 1. That is the colour the delete check
                        // then sees.
                        if (InvoiceEntryList[i].RcvdChallan__IM_RcvdChallan == "Y")
                        {
                            dataGridView1[1, i].Style.BackColor = System.Drawing.Color.LightSeaGreen;
                        }
                    }

                    // The bill-wise pass runs only after every row has been written, and the
                    // totals after that.
                    FillGV_BYBillWise();

                    Calculate_BillTotal();
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the fill partway, so rows already added stay in the grid.
                // The error is shown and logged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Deletes the invoice identified by the form fields GvId and intRow, which btnDelete_Click
        /// sets before calling it. It refuses settled ("C") rows. The row is removed from the data
        /// store through DeleteInvoice_BELSAREX, then from the grid, and the totals are recomputed.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // A row marked "C" in column 29 is never deleted here, even after the user has
                // confirmed.
                if (dataGridView1[29, intRow].Value.ToString() == "C")
                {
                    LogMessage = "User can not delete this record";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The Id is logged before the delete call, so the log records an attempt even if
                // the call fails.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_BELSAREX(GvId);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The grid row is removed only after the store delete returns. If that call
                // throws, the catch leaves the row in place.
                dataGridView1.Rows.RemoveAt(intRow);

                // Totals are recomputed without the removed row.
                Calculate_BillTotal();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Picks the invoice to delete and then runs a chain of checks before DELETE_Function. The
        /// row must not carry the yellow tint, Validate_InvoiceDelete must not report it as
        /// blocked, and the user must answer Yes to the confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // With CurrentRowFlag "T" the target comes from the checkbox selection. Otherwise
                // it is the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Int32 SelectedCount = 0;

                    // This branch gets only the count and GvId back from Get_Selected_Invoices.
                    // intRow is used as it stands on the form.
                    Get_Selected_Invoices(ref SelectedCount, ref GvId);
                    // Exactly one ticked row is required. For zero or several, every checkbox is
                    // cleared and focus returns to the current row's checkbox cell.
                    if (SelectedCount > 1 || SelectedCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }

                else
                {
                    // With no current row there is nothing to delete, so the handler returns
                    // without a message.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The final grid row is never treated as a record, so selecting it returns
                    // without action.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // The Id comes from column 2, which FillGV fills with the invoice Id.
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Colours are compared through their ToString text. A LightYellow column 1,
                // meaning a prior-year or reference row, blocks deletion.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                Boolean InvoiceDelete;

                // A true result from Validate_InvoiceDelete means the invoice must be kept.
                InvoiceDelete = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());

                if (InvoiceDelete)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The invoice number shown in the confirmation is the formatted text from column
                // 3.
                String InvoiceNo = dataGridView1[3, intRow].Value.ToString();

                DialogResult dr = MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only Yes reaches DELETE_Function. No just logs the choice.
                switch (dr)
                {
                    case DialogResult.Yes:
                        Program.oGlobal.objLog.WriteLog("Deleted Id : " + GvId + " and  InvNo : " + InvoiceNo);
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }

                // GvId is cleared only on paths that reach this point. The early returns above
                // leave it holding the last Id.
                GvId = 0;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }

        }

        /// <summary>
        /// Prints through Read_InvoiceData_ToPrintNew with the "Invoice" mode, then unticks Select
        /// All and clears every row's checkbox so the next action starts with no selection.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                Int32 OrderCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (Int32 i = 0; i < OrderCount; i++)
                {
                    // If printing throws, control jumps to the catch and the checkboxes stay
                    // ticked.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

    }
}

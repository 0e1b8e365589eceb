/*
 * Loads invoices into the list grid, keeps single rows current, and handles deleting and printing
 * from that grid. FillGV clears the grid and asks Program.ObjInvoiceDL for opening references
 * (when chkShowreference is ticked) and then invoices, all added to one list. It writes each
 * record into fixed column positions and colours the row by payment state, then runs
 * FillGV_BYBillWise and Calculate_BillTotal. Update_Fill_GridView re-reads one invoice by id and
 * rewrites its row with the same column layout. btnDelete_Click sets the shared GvId field, and
 * intRow in one of its branches, runs its checks, and on confirmation calls DELETE_Function, which
 * acts on those same fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Security.Cryptography;
using System.Security.AccessControl;
using Weldano;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using ExpandableGridView;
using Microsoft.VisualBasic.FileIO;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSList : Form
    {
        /// <summary>
        /// Rewrites row i from a fresh read of invoice Id, leaving columns 0 to 2 (tick, serial
        /// number, id) untouched. It differs from FillGV in a few places: dates go in as DateTime
        /// values, not short date strings. Column 14 always gets the challan number, whatever its
        /// name. Column 28 gets PendingAmount without the SRAmt adjustment. The overdue days in
        /// column 37 are written even when they are zero or negative.
        /// </summary>
        public void Update_Fill_GridView(long Id, int i)
        {
            try
            {
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                // The Invoice created on the line above is replaced at once by the object this
                // read returns.
                objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                string GvValue = "";
                // The displayed number joins prefix, number and suffix with dashes. For example
                // prefix "A", number "12" and suffix "X" give "A-12-X". With no prefix they give
                // "12-X", and with neither prefix nor suffix just "12".
                if (objInvoice.Prefix__IM_Prefix.ToString() != "")
                {
                    dataGridView1[3, i].Value = objInvoice.Prefix__IM_Prefix + "-" + objInvoice.InvoiceNumber__IM_InvoiceNo;
                    GvValue = objInvoice.Prefix__IM_Prefix + "-" + objInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                else
                {
                    dataGridView1[3, i].Value = objInvoice.InvoiceNumber__IM_InvoiceNo;
                    GvValue = objInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                // The suffix is appended to GvValue rather than to the cell, so the prefix part is
                // included only when the branch above set it.
                if (objInvoice.Suffix__IM_Suffix.ToString() != "")
                {
                    dataGridView1[3, i].Value = GvValue + "-" + objInvoice.Suffix__IM_Suffix;
                }
                dataGridView1[4, i].Value = objInvoice.Date__IM_Date;
                dataGridView1[5, i].Value = objInvoice.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = objInvoice.LRDate__IM_LRDate;
                dataGridView1[7, i].Value = objInvoice.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = objInvoice.CustName;
                dataGridView1[9, i].Value = objInvoice.City;
                dataGridView1[11, i].Value = objInvoice.AgentName;
                dataGridView1[12, i].Value = objInvoice.AgentCommPer__IM_AgentCommPer;
                if (objInvoice.HasteName != null)
                {
                    dataGridView1[13, i].Value = objInvoice.HasteName;
                }
                dataGridView1[14, i].Value = objInvoice.ChallanNo__IM_ChallanNo;
                dataGridView1[15, i].Value = objInvoice.ChallanDate__IM_ChallanDate;
                dataGridView1[16, i].Value = objInvoice.TransportName__IM_Transport;
                // A zero bill amount does not overwrite column 17, so the cell keeps whatever
                // value the row already had.
                if (objInvoice.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, i].Value = objInvoice.BillAmt__IM_BillAmt;
                }
                dataGridView1[18, i].Value = objInvoice.CashCredit__IM_CashCredit;
                dataGridView1[19, i].Value = objInvoice.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = objInvoice.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, i].Value = objInvoice.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = objInvoice.Chrg4Amt__IM_Chrg4Amt;
                // The status adds SRAmt to ReceivedAmount before comparing, as FillGV does, so a
                // refreshed row keeps the colour and flag the full fill gave it.
                if ((objInvoice.ReceivedAmount + objInvoice.SRAmt) == objInvoice.BillAmt__IM_BillAmt || objInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[29, i].Value = "C";
                }
                else if ((objInvoice.ReceivedAmount + objInvoice.SRAmt) > 0 && objInvoice.ReceivedAmount != objInvoice.BillAmt__IM_BillAmt)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, i].Value = "I";
                }
                else if (objInvoice.ReceivedAmount == 0)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }
                dataGridView1[26, i].Value = objInvoice.ReceivedAmount;
                DateTime x;
                x = objInvoice.ReceivedDate;
                // A DateTime never turns into an empty string, so this check always passes. The
                // inner test treats DateTime.MinValue as "no receipt date".
                if (objInvoice.ReceivedDate.ToString() != "")
                {
                    if (objInvoice.ReceivedDate.Date != DateTime.MinValue.Date)
                    {
                        dataGridView1[27, i].Value = objInvoice.ReceivedDate;
                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }
                }
                dataGridView1[28, i].Value = objInvoice.PendingAmount;
                dataGridView1[30, i].Value = objInvoice.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = objInvoice.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = objInvoice.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, i].Value = objInvoice.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = objInvoice.Remarks2__IM_Remarks2;
                if (objInvoice.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, i].Value = objInvoice.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    dataGridView1[35, i].Value = "N";
                }
                dataGridView1[36, i].Value = objInvoice.PymtDays__IM_PymtDays.ToString();
                // TSpan.Days counts whole days since the invoice date. With chkWithPymtDays
                // ticked, only days past the payment terms count: a 50-day-old invoice with 30
                // payment days gives 20, and a 25-day-old one gives 0. Unticked, the full age of
                // 50 is used.
                TimeSpan TSpan = DateTime.Now - objInvoice.Date__IM_Date;
                int InDays = 0;
                if (chkWithPymtDays.Checked)
                {
                    if (TSpan.Days > objInvoice.PymtDays__IM_PymtDays)
                    {
                        InDays = TSpan.Days - objInvoice.PymtDays__IM_PymtDays;
                    }
                }
                else
                {
                    InDays = TSpan.Days;
                }
                // Completed rows get no overdue figure. Column 29 is read as set by the status
                // branches above or by the earlier fill of this row, so it must already hold a
                // value.
                if (dataGridView1[29, i].Value.ToString() != "C")
                {
                    dataGridView1[37, i].Value = InDays;
                }
                // The order number is written to both column 38 and column 10, as FillGV does.
                dataGridView1[38, i].Value = objInvoice.OrderNo__IM_OrderNo.ToString();
                dataGridView1[10, i].Value = objInvoice.OrderNo__IM_OrderNo.ToString();
                // Totals are recomputed after each single-row refresh so the summary matches the
                // changed row.
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                // Errors are shown to the user and written to the exception log rather than
                // rethrown, so a failed refresh leaves the row partly updated.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the whole grid from the data layer using the given filter. List index i maps to
        /// grid row i because the grid is cleared first and one row is added per record.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // Sets the rdall radio button before any rows are loaded.
                rdall.Checked = true;
                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Invoice> objInvoicelist = new List<ABM6_Invoice.Defination.Invoice>();
                //Add Reference  Start
                if (chkShowreference.Checked)
                {
                    // References are read first into the shared list, so they take the top rows
                    // and the invoices from ReadAll_InvoiceList follow them.
                    Program.ObjInvoiceDL.ReadAll_Openingreference(ref objInvoicelist, ObjInvoiceFilter);
                }
                //Add Reference END
                Program.ObjInvoiceDL.ReadAll_InvoiceList(ref objInvoicelist, ObjInvoiceFilter);


                double TotalAmt = 0;
                double ReceivAmt = 0;
                double PendingAmt = 0;
                // When nothing is found, the totals are worked out for the empty grid and the
                // method returns without running FillGV_BYBillWise.
                if (objInvoicelist.Count == 0)
                {
                    Calculate_BillTotal();
                    return;
                }

                for (int i = 0; i < objInvoicelist.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    // Column 0 holds the row's tick value, starting at 0. The delete and print
                    // handlers reset it to 0 to clear a selection.
                    dataGridView1[0, i].Value = 0;
                    // Column 1 shows a 1-based serial number, with the invoice id as its tooltip.
                    dataGridView1[1, i].Value = i + 1;
                    dataGridView1.Rows[i].Cells[1].ToolTipText = objInvoicelist[i].Id__IM_Id.ToString();
                    // Column 2 holds the invoice id, which btnDelete_Click parses as a long to
                    // find the record to delete.
                    dataGridView1[2, i].Value = objInvoicelist[i].Id__IM_Id;
                    string GvValue = "";
                    if (objInvoicelist[i].Prefix__IM_Prefix.ToString() != "")
                    {
                        dataGridView1[3, i].Value = objInvoicelist[i].Prefix__IM_Prefix + "-" + objInvoicelist[i].InvoiceNumber__IM_InvoiceNo;
                        GvValue = objInvoicelist[i].Prefix__IM_Prefix + "-" + objInvoicelist[i].InvoiceNumber__IM_InvoiceNo;
                    }
                    else
                    {
                        dataGridView1[3, i].Value = objInvoicelist[i].InvoiceNumber__IM_InvoiceNo;
                        GvValue = objInvoicelist[i].InvoiceNumber__IM_InvoiceNo;
                    }
                    if (objInvoicelist[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        dataGridView1[3, i].Value = GvValue + "-" + objInvoicelist[i].Suffix__IM_Suffix;
                    }
                    // Dates are stored here as short date strings, whereas Update_Fill_GridView
                    // stores DateTime values.
                    dataGridView1[4, i].Value = objInvoicelist[i].Date__IM_Date.ToShortDateString();

                    // Opening-reference records carry the suffix "reference". For them, column 5
                    // shows that word and the LR date column is left empty.
                    if (objInvoicelist[i].Suffix__IM_Suffix == "reference")
                    {
                        dataGridView1[5, i].Value = objInvoicelist[i].Suffix__IM_Suffix;
                    }
                    else
                    {
                        // The LR date is written only when an LR number exists, so invoices
                        // without one show both cells blank.
                        if (objInvoicelist[i].LRNo__IM_LRNo != null)
                        {
                            dataGridView1[5, i].Value = objInvoicelist[i].LRNo__IM_LRNo;
                            dataGridView1[6, i].Value = objInvoicelist[i].LRDate__IM_LRDate.ToShortDateString();
                        }
                    }
                    dataGridView1[7, i].Value = objInvoicelist[i].CustomerId__IM_CustId;
                    dataGridView1[8, i].Value = objInvoicelist[i].CustName;
                    dataGridView1.Rows[i].Cells[8].ToolTipText = objInvoicelist[i].CustomerId__IM_CustId.ToString();
                    dataGridView1[9, i].Value = objInvoicelist[i].City;
                    dataGridView1[11, i].Value = objInvoicelist[i].AgentName;
                    dataGridView1[12, i].Value = objInvoicelist[i].AgentCommPer__IM_AgentCommPer;
                    if (objInvoicelist[i].HasteName != null)
                    {
                        dataGridView1[13, i].Value = objInvoicelist[i].HasteName;
                    }
                    // Column 14 shows either the total quantity or the challan number, depending
                    // on whether that column is named "PCS". The challan date in column 15 still
                    // depends only on a challan number being present.
                    if (dataGridView1.Columns[14].Name == "PCS")
                    {
                        dataGridView1[14, i].Value = objInvoicelist[i].TotalQty;
                    }
                    else
                    {
                        if (objInvoicelist[i].ChallanNo__IM_ChallanNo != null)
                        {
                            dataGridView1[14, i].Value = objInvoicelist[i].ChallanNo__IM_ChallanNo;
                        }
                    }
                    if (objInvoicelist[i].ChallanNo__IM_ChallanNo != null)
                    {
                        dataGridView1[15, i].Value = objInvoicelist[i].ChallanDate__IM_ChallanDate.ToShortDateString();
                    }

                    if (objInvoicelist[i].TransportName__IM_Transport != null)
                    {
                        dataGridView1[16, i].Value = objInvoicelist[i].TransportName__IM_Transport;
                    }
                    // Setting the cell type to double makes column 17 hold and format the bill
                    // amount as a number.
                    dataGridView1.Rows[i].Cells[17].ValueType = typeof(double);
                    if (objInvoicelist[i].BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[17, i].Value = objInvoicelist[i].BillAmt__IM_BillAmt;
                        TotalAmt += Convert.ToDouble(objInvoicelist[i].BillAmt__IM_BillAmt.ToString());
                    }
                    if (objInvoicelist[i].CashCredit__IM_CashCredit != null)
                    {
                        dataGridView1[18, i].Value = objInvoicelist[i].CashCredit__IM_CashCredit;
                    }
                    dataGridView1[19, i].Value = objInvoicelist[i].Chrg1Amt__IM_Chrg1Amt;
                    dataGridView1[20, i].Value = objInvoicelist[i].Chrg2Amt__IM_Chrg2Amt;
                    dataGridView1[21, i].Value = objInvoicelist[i].Chrg3Amt__IM_Chrg3Amt;
                    dataGridView1[22, i].Value = objInvoicelist[i].Chrg4Amt__IM_Chrg4Amt;


                    // Fully settled or cash rows become light green with status "C". Among these,
                    // the agent cell in column 11 is also coloured by GenerateComm: "T" gives
                    // green and "D" gives yellow-green.
                    if ((objInvoicelist[i].ReceivedAmount + objInvoicelist[i].SRAmt) == objInvoicelist[i].BillAmt__IM_BillAmt || objInvoicelist[i].CashCredit__IM_CashCredit == "Cash")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1[29, i].Value = "C";
                        if (dataGridView1[2, i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                        }
                        else if (objInvoicelist[i].GenerateComm == "T")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                        }
                        else if (objInvoicelist[i].GenerateComm == "D")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.YellowGreen;
                        }
                    }
                    else if ((objInvoicelist[i].ReceivedAmount + objInvoicelist[i].SRAmt) > 0 && objInvoicelist[i].ReceivedAmount != objInvoicelist[i].BillAmt__IM_BillAmt)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        dataGridView1[29, i].Value = "I";
                    }
                    else if (objInvoicelist[i].ReceivedAmount == 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        dataGridView1[29, i].Value = "I";
                    }
                    dataGridView1[26, i].Value = objInvoicelist[i].ReceivedAmount;
                    ReceivAmt += Convert.ToDouble(objInvoicelist[i].ReceivedAmount.ToString());
                    DateTime x;
                    x = objInvoicelist[i].ReceivedDate;
                    if (objInvoicelist[i].ReceivedDate.ToString() != "")
                    {
                        if (objInvoicelist[i].ReceivedDate.Date != DateTime.MinValue.Date)
                        {
                            dataGridView1[27, i].Value = objInvoicelist[i].ReceivedDate.ToShortDateString();
                        }
                        else
                        {
                            dataGridView1[27, i].Value = "";
                        }
                    }
                    // The shown pending amount folds in SRAmt. For example, pending 500 with SRAmt
                    // 100 shows 400. Pending 0 with SRAmt 100 shows 100, and pending -50 with
                    // SRAmt 0 shows 50. PendingAmt still adds the raw PendingAmount.
                    if (objInvoicelist[i].PendingAmount > 0)
                    {
                        dataGridView1[28, i].Value = (objInvoicelist[i].PendingAmount - objInvoicelist[i].SRAmt);
                    }
                    else
                    {
                        dataGridView1[28, i].Value = (objInvoicelist[i].SRAmt - objInvoicelist[i].PendingAmount);
                    }
                    PendingAmt += Convert.ToDouble(objInvoicelist[i].PendingAmount.ToString());

                    if (objInvoicelist[i].BaleNo__IM_BaleNo != null)
                    {
                        dataGridView1[30, i].Value = objInvoicelist[i].BaleNo__IM_BaleNo;
                    }
                    // A bale count of zero is left blank rather than shown as 0.
                    if (objInvoicelist[i].NoOFBale__IM_NoOfBale != 0)
                    {
                        dataGridView1[31, i].Value = objInvoicelist[i].NoOFBale__IM_NoOfBale;
                    }
                    if (objInvoicelist[i].DeliveryAt__IM_DeliveryAt != null)
                    {
                        dataGridView1[32, i].Value = objInvoicelist[i].DeliveryAt__IM_DeliveryAt;
                    }
                    if (objInvoicelist[i].Remarks1__IM_Remarks1 != null)
                    {
                        dataGridView1[33, i].Value = objInvoicelist[i].Remarks1__IM_Remarks1;
                    }
                    if (objInvoicelist[i].Remarks2__IM_Remarks2 != null)
                    {
                        dataGridView1[34, i].Value = objInvoicelist[i].Remarks2__IM_Remarks2;
                    }
                    // The received-challan column is always set to "Y" or "N", so any value other
                    // than "Y" shows as "N".
                    if (objInvoicelist[i].RcvdChallan__IM_RcvdChallan == "Y")
                    {
                        dataGridView1[35, i].Value = objInvoicelist[i].RcvdChallan__IM_RcvdChallan;
                    }
                    else
                    {
                        dataGridView1[35, i].Value = "N";
                    }

                    dataGridView1[36, i].Value = objInvoicelist[i].PymtDays__IM_PymtDays.ToString();
                    // Column 37 defaults to "0". It is replaced only by a positive overdue count
                    // on rows not marked "C", so settled rows and rows not yet due keep "0".
                    dataGridView1[37, i].Value = "0";
                    TimeSpan TSpan = DateTime.Now - objInvoicelist[i].Date__IM_Date;
                    int InDays = 0;
                    if (chkWithPymtDays.Checked)
                    {
                        if (TSpan.Days > objInvoicelist[i].PymtDays__IM_PymtDays)
                        {
                            InDays = TSpan.Days - objInvoicelist[i].PymtDays__IM_PymtDays;
                        }
                    }
                    else
                    {
                        InDays = TSpan.Days;
                    }
                    if (dataGridView1[29, i].Value.ToString() != "C")
                    {
                        if (InDays > 0)
                        {
                            dataGridView1[37, i].Value = InDays;
                        }
                    }

                    // Rows from a year other than Program.CurrentYear, and opening references, get
                    // light yellow in columns 0, 1, 3 and 4. btnDelete_Click checks that colour on
                    // column 1 to refuse deletion.
                    if (objInvoicelist[i].Year__IM_Year != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                    }
                    if (objInvoicelist[i].Suffix__IM_Suffix == "reference")
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                    }
                    if (objInvoicelist[i].OrderNo__IM_OrderNo != null)
                    {
                        dataGridView1[10, i].Value = objInvoicelist[i].OrderNo__IM_OrderNo.ToString();
                        dataGridView1[38, i].Value = objInvoicelist[i].OrderNo__IM_OrderNo.ToString();
                    }
                    
                    // Rows with a non-zero SRAmt have their first eight cells shown as white on
                    // dark blue. Column 1 keeps its yellow where it was set, so such a row still
                    // reads as locked in btnDelete_Click.
                    if (objInvoicelist[i].SRAmt > 0)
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
                    // Column 39 keeps SRAmt as text on every row. Column 40 gets the voucher
                    // number only when one exists.
                    dataGridView1[39, i].Value = objInvoicelist[i].SRAmt.ToString();
                    if (objInvoicelist[i].VoucherNo != null)
                    {
                        dataGridView1[40, i].Value = objInvoicelist[i].VoucherNo.ToString();
                    }
                }

                // FillGV_BYBillWise runs only after every row is filled, and the totals are
                // computed last so they reflect the finished grid.
                FillGV_BYBillWise();

                Calculate_BillTotal();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        } 

        /// <summary>
        /// Deletes the invoice whose id is in GvId and removes grid row intRow, so the caller must
        /// set both fields first. The row is removed directly rather than by refilling the grid,
        /// and the totals are then recomputed. If DeleteInvoice throws, the message is shown and
        /// logged, and the row stays in the grid.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                //Delete invoice
                Program.oGlobal.objLog.WriteLog("DeleteId : " + this.GvId);
                Program.ObjInvoiceDL.DeleteInvoice(this.GvId, false);
                this.LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(this.LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(this.LogMessage);
                // Removing the row shifts every later row up by one, so their serial numbers in
                // column 1 no longer run in sequence until the next FillGV.
                dataGridView1.Rows.RemoveAt(this.intRow);
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Chooses the invoice to delete in one of two ways. When Program.oGlobal.CurrentRowFlag is
        /// "T", the invoice comes from the ticked rows through Get_Selected_Invoices. Otherwise the
        /// current row is used. The checks then run in order: locked (yellow) row, completed row,
        /// Validate_InvoiceDelete, then Validate_InvoiceDelete_NotGST. Each one stops the delete on
        /// its own, and only after all of them pass is the user asked to confirm.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int j = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    // j comes back as the number of ticked rows, and GvId as the id read along
                    // with them.
                    Get_Selected_Invoices(ref j, ref this.GvId);

                    // Exactly one ticked row is required. With none or several, every tick is
                    // cleared and focus returns to the first cell of the current row.
                    if (j > 1 || j == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;
                    else if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)) // when grid row == last row then this happen
                    {
                        this.intRow = dataGridView1.CurrentRow.Index;
                        this.GvId = long.Parse(dataGridView1[2, this.intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // The colours are compared by their ToString text. Light yellow on column 1 is set
                // by FillGV for rows from another year and for opening references.
                if (dataGridView1[1, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // Rows marked "C" in column 29, whether settled or cash, cannot be deleted.
                if (dataGridView1[29, this.intRow].Value.ToString() == "C")
                {
                    this.LogMessage = "User can not delete this record";
                    MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    return;
                }
                Boolean Validate = false;
                // A true result from either validation call blocks the delete. The second call
                // sends GST invoices to their own list screen.
                Validate = Program.ObjInvoiceDL.Validate_InvoiceDelete(this.GvId.ToString());
                if (Validate)
                {
                    this.LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    return;
                }

                Validate = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(this.GvId);
                if (Validate)
                {
                    this.LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    return;
                }

                // The confirmation shows the displayed invoice number from column 3, with its
                // prefix and suffix, not the numeric id.
                string GvinvId = dataGridView1[3, this.intRow].Value.ToString();
                string sMessage = "Are You sure want to delete This Invoice No : " + GvinvId + " Record";
                DialogResult DLResult = MessageBox.Show(sMessage, "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (DLResult)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared after the dialog, whether the answer was Yes or No. The early
                // returns above leave it set to the last chosen id.
                this.GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Prints through Read_InvoiceData_ToPrintNew with "Invoice". It then clears the select-all
        /// box and every row's tick in column 0, so the next action starts with no rows selected.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int RowCount = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                for (int i = 0; i < RowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}

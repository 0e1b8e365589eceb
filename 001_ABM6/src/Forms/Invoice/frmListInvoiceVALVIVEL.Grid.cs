/*
 * Loads invoices into the list form's grid, styles the grid, and drives editing, single-row
 * refresh and deletion from it. FillGV clears the grid and writes one row per invoice returned for
 * a filter. For each row it derives a paid status in column 29, colours that mark status,
 * prior-year rows, sales returns and commission, and an age in days. Update_Fill_GridView rewrites
 * one existing row in the same way from a fresh read. btnEdit_Click and DELETE_Function rely on
 * those markers and on the shared fields GvId and intRow to pick the invoice and to refuse locked
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.Office.Interop.Excel;
using ABM6_Challan.Defination;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using System.Windows.Forms.DataVisualization.Charting;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceVALVIVEL : Form
    {
        #region Custom
        /// <summary>
        /// Sets fixed column widths and visibility, white rows alternating with pink, and blue
        /// selection over whole rows. It indexes columns 0 to 4, so the grid's columns must exist
        /// before it runs; otherwise the exception is shown and logged. The row colours FillGV sets
        /// later take precedence over these alternating colours, because a row's DefaultCellStyle
        /// outranks the grid's row and alternating-row styles.
        /// </summary>
        public void SetGv()
        {
            try
            {
                this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                this.dataGridView1.Columns[0].Width = 40;
                this.dataGridView1.Columns[1].Visible = true;
                this.dataGridView1.Columns[2].Visible = true;
                this.dataGridView1.Columns[3].Visible = true;
                this.dataGridView1.Columns[4].Visible = true;
                this.dataGridView1.Columns[2].Width = 150;
                this.dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                this.dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                this.dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                this.dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                // The error text joins the form name, the running method's name taken by
                // reflection, the exception message and its source; every handler here shows it
                // and writes it to the exception log in the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region BindGridEvent

        /// <summary>
        /// Picks one invoice, refuses rows that are locked by year or commission, asks for
        /// confirmation when money has been received against it, and then opens the invoice edit
        /// form on it.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // temp_Check receives the number of checked rows from Get_Selected_Invoices, which
                // also fills GvId.
                Int32 temp_Check = 0;
                // With CurrentRowFlag "T" the invoice comes from the checkboxes in column 0; with
                // any other value it comes from the current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref temp_Check, ref GvId);
                    // Exactly one checked row is required. With none or with several, every
                    // checkbox is cleared and the current cell moves to column 0 of the current
                    // row, so the user makes the selection again.
                    if (temp_Check > 1 || temp_Check == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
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
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // The last grid row is never edited, and a click there just returns. Otherwise
                    // the row index is kept in intRow and the invoice id is parsed from column 2,
                    // where FillGV stores it.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                        return;
                }
                //Check If Year is not Match.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    // FillGV paints column 1 LightYellow when the invoice's year differs from
                    // Program.CurrentYear, and such rows are refused here. The colours are
                    // compared through their string forms.
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // Column 11 is solid Green for rows whose commission flag FillGV found set to "T",
                // and those rows are refused as well.
                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // When Validate_InvoiceEdit returns true, the received-amount warning is shown and
                // the edit goes ahead only if the user answers Yes.
                bool Check_Edit = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Check_Edit)
                {
                    DialogResult Action;
                    Action = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Action == DialogResult.No)
                        return;
                }
                // The invoice number in column 3 is read only for the log line.
                String Inv_No = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + Inv_No);
                // The edit form receives the invoice id as both ItemId and GvId, together with the
                // "Edit" save flag. It opens as a child of the same MDI parent and is filled with
                // the invoice's data only after Show.
                frmNewInvoiceVALVIVEL objNew = new frmNewInvoiceVALVIVEL();
                objNew.SaveFlag = "Edit";
                objNew.Flag = "N";
                objNew.ItemId = System.Convert.ToInt64(GvId.ToString());
                objNew.GvId = System.Convert.ToInt64(GvId.ToString());
                objNew.MdiParent = this.MdiParent;
                objNew.Show();
                objNew.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closes the form; an exception while closing is shown and logged like in the other
        /// handlers.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Re-reads invoice Id and overwrites row i of the grid, using FillGV's layout for columns
        /// 3 to 38. Columns 0 to 2, 39 and 40 are left alone, and so are the year, sales-return and
        /// commission colours, so the row keeps what FillGV gave it there. Row i must already
        /// exist; an out-of-range index raises an exception that is shown and logged.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id, int i)
        {
            try
            {
                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();
                objInv = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                string Invoice_No = "";
                // The number is built as prefix-number-suffix with empty parts left out. For
                // example, prefix "A", number "101" and suffix "X" give "A-101-X", and with no
                // prefix the result is "101-X".
                if (objInv.Prefix__IM_Prefix.ToString() != "")
                {
                    dataGridView1[3, i].Value = objInv.Prefix__IM_Prefix + "-" + objInv.InvoiceNumber__IM_InvoiceNo;
                    Invoice_No = objInv.Prefix__IM_Prefix + "-" + objInv.InvoiceNumber__IM_InvoiceNo;

                }
                else
                {
                    dataGridView1[3, i].Value = objInv.InvoiceNumber__IM_InvoiceNo;
                    Invoice_No = objInv.InvoiceNumber__IM_InvoiceNo;
                }
                if (objInv.Suffix__IM_Suffix.ToString() != "")
                {
                    dataGridView1[3, i].Value = Invoice_No + "-" + objInv.Suffix__IM_Suffix;

                }
                dataGridView1[4, i].Value = objInv.Date__IM_Date;
                dataGridView1[5, i].Value = objInv.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = objInv.LRDate__IM_LRDate;
                dataGridView1[7, i].Value = objInv.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = objInv.CustName;
                dataGridView1[9, i].Value = objInv.City;
                dataGridView1[11, i].Value = objInv.AgentName;
                dataGridView1[12, i].Value = objInv.AgentCommPer__IM_AgentCommPer;
                // A null haste name leaves the cell's previous value in place, and a zero bill
                // amount does the same for column 17.
                if (objInv.HasteName != null)
                    dataGridView1[13, i].Value = objInv.HasteName;
                dataGridView1[14, i].Value = objInv.TotalQty;
                dataGridView1[15, i].Value = objInv.ChallanDate__IM_ChallanDate;
                dataGridView1[16, i].Value = objInv.TransportName__IM_Transport;
                if (objInv.BillAmt__IM_BillAmt != 0)
                    dataGridView1[17, i].Value = objInv.BillAmt__IM_BillAmt;
                dataGridView1[18, i].Value = objInv.CashCredit__IM_CashCredit;
                dataGridView1[19, i].Value = objInv.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = objInv.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, i].Value = objInv.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = objInv.Chrg4Amt__IM_Chrg4Amt;
                // Same status rules as in FillGV. A row that matches none of the branches keeps
                // its previous colour and its previous column 29 value.
                if (objInv.ReceivedAmount + objInv.SRAmt == objInv.BillAmt__IM_BillAmt || objInv.ReceivedAmount == objInv.BillAmt__IM_BillAmt || objInv.CashCredit__IM_CashCredit == "Cash")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[29, i].Value = "C";
                }
                else if (objInv.ReceivedAmount + objInv.SRAmt > 0 && objInv.ReceivedAmount != objInv.BillAmt__IM_BillAmt)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, i].Value = "I";
                }
                else if (objInv.ReceivedAmount == 0)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }
                // Columns 26 and 27 get the received amount and date; the date goes through the
                // same blanking rule as in FillGV.
                dataGridView1[26, i].Value = objInv.ReceivedAmount;
                DateTime db = objInv.ReceivedDate;
                if (objInv.ReceivedDate.ToString() != "")
                {
                    // An unset received date (the DateTime default) is shown blank.
                    if (objInv.ReceivedDate.Date != DateTime.MinValue.Date)
                    {
                        dataGridView1[27, i].Value = objInv.ReceivedDate;
                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }
                }
                // Column 28 gets the pending amount as read, without the sales-return netting that
                // FillGV applies.
                dataGridView1[28, i].Value = objInv.PendingAmount;
                dataGridView1[30, i].Value = objInv.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = objInv.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = objInv.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, i].Value = objInv.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = objInv.Remarks2__IM_Remarks2;
                if (objInv.RcvdChallan__IM_RcvdChallan == "Y")
                    dataGridView1[35, i].Value = objInv.RcvdChallan__IM_RcvdChallan;
                else
                    dataGridView1[35, i].Value = "N";
                dataGridView1[36, i].Value = objInv.PymtDays__IM_PymtDays.ToString();


                // Column 37 gets the invoice's age in whole days up to now, without regard to the
                // payment-days option. It is written only for rows not marked "C", so a cleared
                // row keeps whatever column 37 already held.
                TimeSpan Span = System.DateTime.Now - objInv.Date__IM_Date;
                int Days = 0;
                Days = Span.Days;
                if (dataGridView1[29, i].Value.ToString() != "C")
                    dataGridView1[37, i].Value = Days;
                dataGridView1[38, i].Value = objInv.OrderNo__IM_OrderNo.ToString();
                dataGridView1[10, i].Value = objInv.OrderNo__IM_OrderNo.ToString();
                // Calculate_BillTotal runs after the row is rewritten, so it works on the
                // refreshed values.
                Calculate_BillTotal();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Resets the radio filter to "all", empties the grid and rebuilds it from
        /// ReadAll_InvoiceList for the given filter. Rows are added in list order after the grid is
        /// cleared, so grid row i holds ListInv[i] and the loop can address cells by i.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                this.rdall.Checked = true;
                this.dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Invoice> ListInv = new List<ABM6_Invoice.Defination.Invoice>();
                Program.ObjInvoiceDL.ReadAll_InvoiceList(ref ListInv, ObjInvoiceFilter);
                // These sums collect bill, received and raw pending amounts over the loop; a zero
                // bill amount adds nothing to the debit sum.
                Double Debit_Total = 0.00;
                Double Credit_Total = 0.00;
                Double Pending_Total = 0.00;
                // An empty result still calls Calculate_BillTotal, but FillGV_BYBillWise runs only
                // when rows were loaded.
                if (ListInv.Count == 0)
                {
                    Calculate_BillTotal();
                }

                else
                {
                    for (int i = 0; i < ListInv.Count; i++)
                    {
                        dataGridView1.Rows.Add();
                        // Column 0 starts unchecked. Column 1 is a 1-based serial number whose
                        // tooltip shows the invoice id, and column 2 holds the id that
                        // btnEdit_Click parses back.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = i + 1;
                        dataGridView1.Rows[i].Cells[1].ToolTipText = ListInv[i].Id__IM_Id.ToString();
                        dataGridView1[2, i].Value = ListInv[i].Id__IM_Id;
                        String Invoice_No = "";
                        if (ListInv[i].Prefix__IM_Prefix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = ListInv[i].Prefix__IM_Prefix + "-" + ListInv[i].InvoiceNumber__IM_InvoiceNo;
                            Invoice_No = ListInv[i].Prefix__IM_Prefix + "-" + ListInv[i].InvoiceNumber__IM_InvoiceNo;

                        }
                        else
                        {
                            dataGridView1[3, i].Value = ListInv[i].InvoiceNumber__IM_InvoiceNo;
                            Invoice_No = ListInv[i].InvoiceNumber__IM_InvoiceNo;
                        }
                        if (ListInv[i].Suffix__IM_Suffix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = Invoice_No + "-" + ListInv[i].Suffix__IM_Suffix;

                        }
                        dataGridView1[4, i].Value = ListInv[i].Date__IM_Date;
                        dataGridView1[5, i].Value = ListInv[i].LRNo__IM_LRNo;
                        dataGridView1[6, i].Value = ListInv[i].LRDate__IM_LRDate;
                        dataGridView1[7, i].Value = ListInv[i].CustomerId__IM_CustId;
                        dataGridView1[8, i].Value = ListInv[i].CustName;
                        // The tooltip on the customer name carries the customer id.
                        dataGridView1.Rows[i].Cells[8].ToolTipText = ListInv[i].CustomerId__IM_CustId.ToString();
                        dataGridView1[9, i].Value = ListInv[i].City;
                        dataGridView1[11, i].Value = ListInv[i].AgentName;
                        dataGridView1[12, i].Value = ListInv[i].AgentCommPer__IM_AgentCommPer;
                        dataGridView1[13, i].Value = ListInv[i].HasteName;
                        dataGridView1[14, i].Value = ListInv[i].TotalQty;
                        dataGridView1[15, i].Value = ListInv[i].ChallanDate__IM_ChallanDate;
                        dataGridView1[16, i].Value = ListInv[i].TransportName__IM_Transport;
                        // Column 17 is typed Double before any value is assigned. A zero bill
                        // amount leaves the cell empty and keeps it out of the debit sum.
                        dataGridView1.Rows[i].Cells[17].ValueType = typeof(Double);
                        if (ListInv[i].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[17, i].Value = ListInv[i].BillAmt__IM_BillAmt;
                            Debit_Total = Debit_Total + Convert.ToDouble(ListInv[i].BillAmt__IM_BillAmt.ToString());
                        }
                        dataGridView1[18, i].Value = ListInv[i].CashCredit__IM_CashCredit;
                        dataGridView1[19, i].Value = ListInv[i].Chrg1Amt__IM_Chrg1Amt;
                        dataGridView1[20, i].Value = ListInv[i].Chrg2Amt__IM_Chrg2Amt;
                        dataGridView1[21, i].Value = ListInv[i].Chrg3Amt__IM_Chrg3Amt;
                        dataGridView1[22, i].Value = ListInv[i].Chrg4Amt__IM_Chrg4Amt;
                        // A row counts as cleared ("C") when received plus sales return, or received
                        // alone, equals the bill, or whenever the sale is "Cash", whatever was received. For
                        // example, bill 1000 with 800 received and 200 returned is "C". Any other
                        // row is "I".
                        if (ListInv[i].ReceivedAmount + ListInv[i].SRAmt == ListInv[i].BillAmt__IM_BillAmt || ListInv[i].ReceivedAmount == ListInv[i].BillAmt__IM_BillAmt || ListInv[i].CashCredit__IM_CashCredit == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1[29, i].Value = "C";
                            // On cleared rows, column 11 is painted solid Green when the
                            // commission flag is "T", which btnEdit_Click then refuses, and
                            // LightGreen otherwise.
                            if (ListInv[i].GenerateComm == "T")
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.LightGreen;
                            }
                        }
                        else if (ListInv[i].ReceivedAmount + ListInv[i].SRAmt > 0 && ListInv[i].ReceivedAmount != ListInv[i].BillAmt__IM_BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1[29, i].Value = "I";
                        }
                        else if (ListInv[i].ReceivedAmount == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1[29, i].Value = "I";
                        }
                        dataGridView1[26, i].Value = ListInv[i].ReceivedAmount;
                        Credit_Total = Credit_Total + Convert.ToDouble(ListInv[i].ReceivedAmount.ToString());
                        DateTime db = ListInv[i].ReceivedDate;
                        if (ListInv[i].ReceivedDate.ToString() != "")
                        {
                            if (ListInv[i].ReceivedDate.Date != DateTime.MinValue.Date)
                            {
                                dataGridView1[27, i].Value = ListInv[i].ReceivedDate;
                            }
                            else
                            {
                                dataGridView1[27, i].Value = "";
                            }
                        }
                        // Column 28 nets sales returns against the pending amount. For example,
                        // pending 500 with returns 200 shows 300, and pending 0 with returns 200
                        // shows 200. The pending sum below still adds the raw pending amount.
                        if (ListInv[i].PendingAmount > 0)
                        {
                            dataGridView1[28, i].Value = ListInv[i].PendingAmount - ListInv[i].SRAmt;
                        }
                        else
                        {
                            dataGridView1[28, i].Value = ListInv[i].SRAmt - ListInv[i].PendingAmount;
                        }
                        Pending_Total = Pending_Total + Convert.ToDouble(ListInv[i].PendingAmount.ToString());
                        dataGridView1[30, i].Value = ListInv[i].BaleNo__IM_BaleNo;
                        dataGridView1[31, i].Value = ListInv[i].NoOFBale__IM_NoOfBale;
                        dataGridView1[31, i].Value = ListInv[i].NoOFBale__IM_NoOfBale;
                        dataGridView1[32, i].Value = ListInv[i].DeliveryAt__IM_DeliveryAt;
                        dataGridView1[33, i].Value = ListInv[i].Remarks1__IM_Remarks1;
                        dataGridView1[34, i].Value = ListInv[i].Remarks2__IM_Remarks2;
                        // Column 35 shows "Y" only when the challan flag is exactly "Y"; any other
                        // value, null included, shows "N".
                        if (ListInv[i].RcvdChallan__IM_RcvdChallan == "Y")
                            dataGridView1[35, i].Value = ListInv[i].RcvdChallan__IM_RcvdChallan;
                        else
                            dataGridView1[35, i].Value = "N";
                        // Any row with the commission flag "T" gets the solid Green column 11,
                        // whatever its paid status.
                        if (ListInv[i].GenerateComm == "T")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                        }
                        // Payment days are stored as text in column 36.
                        dataGridView1[36, i].Value = ListInv[i].PymtDays__IM_PymtDays.ToString();

                        // With chkWithPymtDays checked, column 37 shows only the days past the
                        // payment term; otherwise it shows the full age. For example, an invoice
                        // 10 days old with 7 payment days shows 3 with the box checked and 10
                        // without it. At 5 days old, the checked case shows 0.
                        TimeSpan Span = System.DateTime.Now - ListInv[i].Date__IM_Date;
                        int Days = 0;
                        if (chkWithPymtDays.Checked)
                        {
                            if (Span.Days > ListInv[i].PymtDays__IM_PymtDays)
                            {
                                Days = Span.Days - ListInv[i].PymtDays__IM_PymtDays;
                            }
                        }
                        else
                            Days = Span.Days;
                        // Cleared rows leave column 37 empty.
                        if (dataGridView1[29, i].Value.ToString() != "C")
                            dataGridView1[37, i].Value = Days;
                        // Invoices from a year other than Program.CurrentYear get LightYellow in
                        // columns 0, 1, 3 and 4, and btnEdit_Click checks column 1 for this
                        // colour. This step runs before the sales-return colouring so that step
                        // can keep the yellow in column 1.
                        if (ListInv[i].Year__IM_Year != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                        }
                        // The order number goes into both column 10 and column 38.
                        dataGridView1[10, i].Value = ListInv[i].OrderNo__IM_OrderNo.ToString();
                        dataGridView1[38, i].Value = ListInv[i].OrderNo__IM_OrderNo.ToString();
                        // Rows with a sales return get dark blue cells with white text in columns
                        // 0 to 7, except that a LightYellow column 1 is kept.
                        if (ListInv[i].SRAmt > 0)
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
                        // Column 39 holds the sales-return amount as text, and column 40 holds the
                        // voucher number only when one exists.
                        dataGridView1[39, i].Value = ListInv[i].SRAmt.ToString();
                        if (ListInv[i].VoucherNo != null)
                        {
                            dataGridView1[40, i].Value = ListInv[i].VoucherNo.ToString();
                        }
                    }
                    // After all rows are written, FillGV_BYBillWise runs and then
                    // Calculate_BillTotal, both on the filled grid.
                    FillGV_BYBillWise();
                    Calculate_BillTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the invoice in GvId and removes grid row intRow, so both fields must already
        /// point at the same selected row. Rows marked "C" in column 29 are refused with a warning.
        /// The database delete runs before the row is removed, so if DeleteInvoice throws, the row
        /// stays in the grid and the error is shown and logged.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                if (dataGridView1[29, intRow].Value.ToString() == "C")
                {
                    LogMessage = "User can not delete this record";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The grid row goes only after a delete that did not throw, and
                // Calculate_BillTotal then runs again on the remaining rows.
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

/*
 * Loads invoice records into the grid dataGridView1, colours each row by payment state, and guards
 * the edit and delete actions on its rows. FillGV clears the grid and reads rows through
 * Program.ObjInvoiceDL, adding opening-reference rows when chkShowreference is checked. It writes
 * each record into fixed column positions, then calls FillGV_BYBillWise and Calculate_BillTotal.
 * Update_Fill_GridView rewrites one existing row from a fresh read of a single invoice.
 * btnEdit_Click and DELETE_Function depend on the shared fields intRow and GvId naming the target
 * row and invoice id, and on the colours and column 29 status code written by the fill methods.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using IxveRix;
using ABM6_Voucher;
using System.Linq;
using ABM6_Reports.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceZALMEVEL : Form
    {
        #region Control Events
        /// <summary>
        /// Works out which invoice to edit, rejects rows painted as locked, asks for confirmation
        /// when Validate_InvoiceEdit returns true, and then opens frmNewInvoiceZALMEVEL in edit
        /// mode under the same MDI parent as this form.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The Start and End log entries bracket a completed run; every early return below
                // leaves only the Start entry in the log.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int SelectedRow = 0;
                // When CurrentRowFlag is "T" the invoice comes from the check-box selection, with
                // Get_Selected_Invoices filling SelectedRow and GvId by reference; otherwise it
                // comes from the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelectedRow, ref GvId);

                    // Exactly one selected record is required. A count of 0 or of 2 or more shows
                    // the warning, clears the selection and returns without opening the form.
                    if (SelectedRow > 1 || SelectedRow == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                        // Resets column 0 of every row to 0, the same value FillGV writes there
                        // for an unselected row.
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
                    // With no current row, the click does nothing.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // The last grid row is never edited. With 5 rows (indexes 0 to 4), index 4
                    // returns at once, while index 2 stores 2 in intRow and parses the id from
                    // column 2 of that row into GvId.
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = this.dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // FillGV paints column 1 LightYellow for invoices whose year differs from
                // Program.CurrentYear and for rows whose suffix is "reference", so those rows
                // cannot be edited. The test compares the ToString text of the two colours.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // FillGV paints column 11 Color.Green when GenerateComm is "T", and such rows are
                // refused here as well.
                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A true result means an amount has already been received against the bill. The
                // user must answer Yes to go on; No returns without opening the form.
                bool Max = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Max == true)
                {
                    DialogResult result1;
                    result1 = MessageBox.Show("Amount Received against this bill."+Environment.NewLine+"  You Want Edit This Record", "Question",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);
                    if (result1 == DialogResult.No)
                        return;
                }

                // The edit form receives the same id as both ItemId and GvId, SaveFlag "Edit" and
                // Flag "N". Fill_ControlsWithData runs after Show, so the controls are filled once
                // the form is already displayed.
                var frmNewInvoiceZALMEVEL = new frmNewInvoiceZALMEVEL();
                frmNewInvoiceZALMEVEL.SaveFlag = "Edit";
                frmNewInvoiceZALMEVEL.Flag = "N";
                frmNewInvoiceZALMEVEL.ItemId = Convert.ToInt64(GvId.ToString());
                frmNewInvoiceZALMEVEL.GvId = Convert.ToInt64(GvId.ToString());
                // The invoice number text from column 3 of row intRow is used only for the log
                // entry below.
                string InvNo = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and "
                                             + " InvNo : " + InvNo);
                frmNewInvoiceZALMEVEL.MdiParent = this.MdiParent;
                frmNewInvoiceZALMEVEL.Show();
                frmNewInvoiceZALMEVEL.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler in this form builds its error text as "Err ~ form ~ method()  :
                // message Source : source", shows it to the user and writes it to the exception
                // log, so no exception leaves the handler.
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +" Source : "+ ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form. Any exception raised while closing is shown and logged in the same way
        /// as in the other handlers.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes grid row i from Read_Invoice_ForVat(Id, "") using the same column layout as
        /// FillGV, then recomputes the totals. It leaves columns 0 to 2, the tooltips and the year
        /// or reference colouring unchanged, and it judges payment state from ReceivedAmount alone,
        /// without SRAmt.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id, int i)
        {
            try
            {
                ABM6_Invoice.Defination.Invoice objDefInvoice = new ABM6_Invoice.Defination.Invoice();
                objDefInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "");
                string strSetInvoiceNo = "";
                // Column 3 shows prefix-number-suffix, dropping an empty prefix or suffix together
                // with its hyphen. Prefix "A", number "15" and no suffix give "A-15"; no prefix,
                // number "15" and suffix "R" give "15-R".
                if (objDefInvoice.Prefix__IM_Prefix.ToString() != "")
                {
                    dataGridView1[3, i].Value = objDefInvoice.Prefix__IM_Prefix + "-" + objDefInvoice.InvoiceNumber__IM_InvoiceNo;
                    strSetInvoiceNo = objDefInvoice.Prefix__IM_Prefix + "-" + objDefInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                else
                {
                    dataGridView1[3, i].Value = objDefInvoice.InvoiceNumber__IM_InvoiceNo;
                    strSetInvoiceNo = objDefInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                if (objDefInvoice.Suffix__IM_Suffix.ToString() != "")
                {
                    dataGridView1[3, i].Value = strSetInvoiceNo + "-" + objDefInvoice.Suffix__IM_Suffix;
                }

                dataGridView1[4, i].Value = objDefInvoice.Date__IM_Date;
                dataGridView1[5, i].Value = objDefInvoice.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = objDefInvoice.LRDate__IM_LRDate;
                dataGridView1[7, i].Value = objDefInvoice.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = objDefInvoice.CustName;
                
                dataGridView1[9, i].Value = objDefInvoice.City;
                dataGridView1[11, i].Value = objDefInvoice.AgentName;
                dataGridView1[12, i].Value = objDefInvoice.AgentCommPer__IM_AgentCommPer;
                
                // A null HasteName leaves column 13 with the value the row already held.
                if (objDefInvoice.HasteName != null)
                {
                    dataGridView1[13, i].Value = objDefInvoice.HasteName;
                }

                dataGridView1[14, i].Value = objDefInvoice.ChallanNo__IM_ChallanNo;
                dataGridView1[15, i].Value = objDefInvoice.ChallanDate__IM_ChallanDate;
                dataGridView1[16, i].Value = objDefInvoice.TransportName__IM_Transport;

                // A zero bill amount leaves column 17 with its previous value instead of writing
                // 0.
                if (objDefInvoice.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, i].Value = objDefInvoice.BillAmt__IM_BillAmt;
                }

                dataGridView1[18, i].Value = objDefInvoice.CashCredit__IM_CashCredit;
                dataGridView1[19, i].Value = objDefInvoice.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = objDefInvoice.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, i].Value = objDefInvoice.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = objDefInvoice.Chrg4Amt__IM_Chrg4Amt;

                // A fully received or Cash invoice turns light green with "C" in column 29; a
                // partly received one turns light blue with "I"; one with nothing received turns
                // light pink with "I". On a bill of 1000, receiving 400 gives blue and receiving
                // 1000 gives green. A negative received amount that does not equal the bill
                // matches no branch, so the colour and column 29 keep their earlier values.
                if (objDefInvoice.ReceivedAmount == objDefInvoice.BillAmt__IM_BillAmt || objDefInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[29, i].Value = "C";
                }
                else if (objDefInvoice.ReceivedAmount > 0 && objDefInvoice.ReceivedAmount != objDefInvoice.BillAmt__IM_BillAmt)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, i].Value = "I";
                }
                else if (objDefInvoice.ReceivedAmount == 0)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }

                dataGridView1[26, i].Value = objDefInvoice.ReceivedAmount;

                // A received date whose short-date text is "01/01/0001" is shown as an empty cell;
                // any other date is written as a DateTime.
                if (objDefInvoice.ReceivedDate.ToString() != "")
                {
                    if (objDefInvoice.ReceivedDate.ToShortDateString() != "01/01/0001")
                    {
                        dataGridView1[27, i].Value = objDefInvoice.ReceivedDate;
                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }
                }
                dataGridView1[28, i].Value = objDefInvoice.PendingAmount;
                dataGridView1[30, i].Value = objDefInvoice.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = objDefInvoice.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = objDefInvoice.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, i].Value = objDefInvoice.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = objDefInvoice.Remarks2__IM_Remarks2;
                // Column 35 is shown as "Y" or "N": any flag other than "Y", including null,
                // appears as "N".
                if (objDefInvoice.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, i].Value = objDefInvoice.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    dataGridView1[35, i].Value = "N";
                }
                dataGridView1[36, i].Value = objDefInvoice.PymtDays__IM_PymtDays.ToString();
                // ts.Days counts whole days since the invoice date. With chkWithPymtDays checked,
                // only the days beyond the payment term count: a 40-day-old invoice with 30
                // payment days gives 10, and a 25-day-old one gives 0. Unchecked, the same 40-day
                // invoice gives 40.
                TimeSpan ts = DateTime.Now - objDefInvoice.Date__IM_Date;
                int days = 0;
                if (chkWithPymtDays.Checked)
                {
                    if (ts.Days > objDefInvoice.PymtDays__IM_PymtDays)
                        days = ts.Days - objDefInvoice.PymtDays__IM_PymtDays;
                }
                else
                    days=ts.Days;


                // Column 37 is written only for rows not marked "C", so a settled row keeps
                // whatever value column 37 already held.
                if (dataGridView1[29, i].Value.ToString() != "C")
                {
                        dataGridView1[37, i].Value = days;
                }
               
               
                // Unlike FillGV, the order number is written to columns 10 and 38 with no null or
                // empty check.
                dataGridView1[38, i].Value = Convert.ToString(objDefInvoice.OrderNo__IM_OrderNo);
                dataGridView1[10, i].Value = Convert.ToString(objDefInvoice.OrderNo__IM_OrderNo);

                // Totals are recomputed after the row changes so that they include the refreshed
                // amounts.
                Calculate_BillTotal();

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the whole grid for the given filter. It first checks rdall and clears every
        /// row. When chkShowreference is checked, ReadAll_Openingreference fills the list, and then
        /// ReadAll_InvoiceList_ForZALMEVEL receives that same list by reference.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                rdall.Checked = true;
                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Invoice> resultInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                
                if (chkShowreference.Checked)
                {
                    Program.ObjInvoiceDL.ReadAll_Openingreference(ref resultInvoice, ObjInvoiceFilter);
                }

                Program.ObjInvoiceDL.ReadAll_InvoiceList_ForZALMEVEL(ref resultInvoice, ObjInvoiceFilter);
                double TotalBill = 0;
                double TotalReceived = 0;
                double TotalPending = 0;

                // An empty result leaves the grid cleared, and the totals are recalculated.
                if (resultInvoice.Count == 0)
                {
                    Calculate_BillTotal();
                }
                else
                {
                    // Grid row j matches list index j because the grid was cleared and each pass
                    // adds exactly one row. Column 0 starts at 0, column 1 holds the 1-based
                    // serial with the invoice id as its tooltip, and column 2 holds the id that
                    // btnEdit_Click parses.
                    for (int j = 0; j < resultInvoice.Count; j++)
                    {
                        dataGridView1.Rows.Add();
                        dataGridView1[0, j].Value = 0;
                        dataGridView1[1, j].Value = (j + 1);
                        dataGridView1.Rows[j].Cells[1].ToolTipText = resultInvoice[j].Id__IM_Id.ToString();
                        dataGridView1[2, j].Value = resultInvoice[j].Id__IM_Id;
                        string strSetInvoiceNo = "";

                        if (resultInvoice[j].Prefix__IM_Prefix.ToString() != "")
                        {
                            dataGridView1[3, j].Value = resultInvoice[j].Prefix__IM_Prefix + "-" + resultInvoice[j].InvoiceNumber__IM_InvoiceNo;
                            strSetInvoiceNo = resultInvoice[j].Prefix__IM_Prefix + "-" + resultInvoice[j].InvoiceNumber__IM_InvoiceNo;
                        }
                        else
                        {
                            dataGridView1[3, j].Value = resultInvoice[j].InvoiceNumber__IM_InvoiceNo;
                            strSetInvoiceNo = resultInvoice[j].InvoiceNumber__IM_InvoiceNo;
                        }
                        if (resultInvoice[j].Suffix__IM_Suffix.ToString() != "")
                        {
                            dataGridView1[3, j].Value = strSetInvoiceNo + "-" + resultInvoice[j].Suffix__IM_Suffix;
                        }

                        dataGridView1[4, j].Value = resultInvoice[j].Date__IM_Date;
                        dataGridView1[5, j].Value = resultInvoice[j].LRNo__IM_LRNo;
                        dataGridView1[6, j].Value = resultInvoice[j].LRDate__IM_LRDate;
                        dataGridView1[7, j].Value = resultInvoice[j].CustomerId__IM_CustId;
                        dataGridView1[8, j].Value = resultInvoice[j].CustName;
                        // The customer id is shown as a tooltip on the customer-name cell.
                        dataGridView1.Rows[j].Cells[8].ToolTipText = resultInvoice[j].CustomerId__IM_CustId.ToString();
                        dataGridView1[9, j].Value = resultInvoice[j].City;
                        dataGridView1[11, j].Value = resultInvoice[j].AgentName;
                        dataGridView1[12, j].Value = resultInvoice[j].AgentCommPer__IM_AgentCommPer;
                        dataGridView1[13, j].Value = resultInvoice[j].HasteName;
                        dataGridView1[14, j].Value = resultInvoice[j].ChallanNo__IM_ChallanNo;
                        dataGridView1[15, j].Value = resultInvoice[j].ChallanDate__IM_ChallanDate;
                        dataGridView1[16, j].Value = resultInvoice[j].TransportName__IM_Transport;

                        // Column 17 is typed as double on each row. Its value is set only for a
                        // non-zero bill amount, so a zero bill shows an empty cell.
                        dataGridView1.Rows[j].Cells[17].ValueType = typeof(double);
                        if (resultInvoice[j].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[17, j].Value = resultInvoice[j].BillAmt__IM_BillAmt;
                            TotalBill = TotalBill + Convert.ToDouble(resultInvoice[j].BillAmt__IM_BillAmt.ToString());
                        }

                        dataGridView1[18, j].Value = resultInvoice[j].CashCredit__IM_CashCredit;
                        dataGridView1[19, j].Value = resultInvoice[j].Chrg1Amt__IM_Chrg1Amt;
                        dataGridView1[20, j].Value = resultInvoice[j].Chrg2Amt__IM_Chrg2Amt;
                        dataGridView1[21, j].Value = resultInvoice[j].Chrg3Amt__IM_Chrg3Amt;
                        dataGridView1[22, j].Value = resultInvoice[j].Chrg4Amt__IM_Chrg4Amt;


                        // Here the sales-return amount SRAmt counts toward settlement. On a bill
                        // of 1000, received 700 plus SRAmt 300 gives light green and "C"; received
                        // 500 with no return gives light blue and "I"; received 0 with no return
                        // gives light pink and "I". In green rows, column 11 is dark green when
                        // GenerateComm is "T" and light green otherwise.
                        if ((resultInvoice[j].ReceivedAmount + resultInvoice[j].SRAmt) == resultInvoice[j].BillAmt__IM_BillAmt || resultInvoice[j].CashCredit__IM_CashCredit == "Cash")
                        {
                            dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1[29, j].Value = "C";

                            if (resultInvoice[j].GenerateComm == "T")
                            {
                                dataGridView1.Rows[j].Cells[11].Style.BackColor = Color.Green;
                            }
                            else
                            {

                                dataGridView1.Rows[j].Cells[11].Style.BackColor = Color.LightGreen;
                            }
                        }
                        else if (resultInvoice[j].ReceivedAmount + resultInvoice[j].SRAmt > 0 && (resultInvoice[j].ReceivedAmount + resultInvoice[j].SRAmt) != resultInvoice[j].BillAmt__IM_BillAmt)
                        {
                            dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1[29, j].Value = "I";

                        }
                        else if (resultInvoice[j].ReceivedAmount == 0)
                        {
                            dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1[29, j].Value = "I";

                        }

                        // Column 26 shows the received amount on its own, without SRAmt.
                        dataGridView1[26, j].Value = resultInvoice[j].ReceivedAmount;
                        TotalReceived = TotalReceived + Convert.ToDouble(resultInvoice[j].ReceivedAmount.ToString());
                        if (resultInvoice[j].ReceivedDate.ToString() != "")
                        {
                            if (resultInvoice[j].ReceivedDate.ToShortDateString() != "01/01/0001")
                            {
                                dataGridView1[27, j].Value = resultInvoice[j].ReceivedDate;
                            }
                            else
                            {
                                dataGridView1[27, j].Value = "";
                            }
                        }
                        // The pending column takes the sales return into account. Pending 500 with
                        // SRAmt 200 shows 300. Pending 0 with SRAmt 200 shows 200. Pending -50
                        // with no return shows 50.
                        if (resultInvoice[j].PendingAmount > 0)
                        {
                            dataGridView1[28, j].Value = resultInvoice[j].PendingAmount-resultInvoice[j].SRAmt;
                            
                        }
                        else
                        {
                            dataGridView1[28, j].Value = resultInvoice[j].SRAmt- resultInvoice[j].PendingAmount;
                        }
                        TotalPending = TotalPending+ Convert.ToDouble(resultInvoice[j].PendingAmount.ToString());
                        dataGridView1[30, j].Value = resultInvoice[j].BaleNo__IM_BaleNo;
                        dataGridView1[31, j].Value = resultInvoice[j].NoOFBale__IM_NoOfBale;
                        dataGridView1[31, j].Value = resultInvoice[j].NoOFBale__IM_NoOfBale;
                        dataGridView1[32, j].Value = resultInvoice[j].DeliveryAt__IM_DeliveryAt;
                        dataGridView1[33, j].Value = resultInvoice[j].Remarks1__IM_Remarks1;
                        dataGridView1[34, j].Value = resultInvoice[j].Remarks2__IM_Remarks2;
                        if (resultInvoice[j].RcvdChallan__IM_RcvdChallan == "Y")
                        {
                            dataGridView1[35, j].Value = resultInvoice[j].RcvdChallan__IM_RcvdChallan;
                        }
                        else
                        {
                            dataGridView1[35, j].Value = "N";
                        }
                        // Every row with GenerateComm "T" gets a green column 11, whatever its
                        // payment state, and btnEdit_Click then refuses to edit it.
                        if (resultInvoice[j].GenerateComm == "T")
                        {
                            dataGridView1.Rows[j].Cells[11].Style.BackColor = Color.Green;
                        }
                        dataGridView1[36, j].Value = resultInvoice[j].PymtDays__IM_PymtDays.ToString();
                        TimeSpan ts = DateTime.Now - resultInvoice[j].Date__IM_Date;
                        int days = 0;
                        if (chkWithPymtDays.Checked)
                        {
                            if (ts.Days > resultInvoice[j].PymtDays__IM_PymtDays)
                                days = ts.Days - resultInvoice[j].PymtDays__IM_PymtDays;
                        }
                        else
                            days = ts.Days;

                        // Rows are newly added here, so a settled "C" row leaves column 37 empty.
                        // The day count follows the same rule as in Update_Fill_GridView.
                        if (dataGridView1[29, j].Value.ToString() != "C")
                        {
                                dataGridView1[37, j].Value = days;
                        }

                        // Previous-year rows and rows whose suffix is "reference" get LightYellow
                        // on columns 0, 1, 3 and 4. Such a suffix also appears in column 3, for
                        // example "15-reference".
                        if (resultInvoice[j].Year__IM_Year != Program.CurrentYear)
                        {
                            dataGridView1[0, j].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, j].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, j].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, j].Style.BackColor = Color.LightYellow;
                        }

                        if (resultInvoice[j].Suffix__IM_Suffix == "reference")
                        {
                            dataGridView1[0, j].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, j].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, j].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, j].Style.BackColor = Color.LightYellow;
                        }
                        // The order number fills columns 10 and 38 only when it is neither null
                        // nor empty.
                        if (resultInvoice[j].OrderNo__IM_OrderNo != null)
                        {
                            if (resultInvoice[j].OrderNo__IM_OrderNo.ToString() != "")
                            {
                                dataGridView1[10, j].Value = resultInvoice[j].OrderNo__IM_OrderNo.ToString();
                                dataGridView1[38, j].Value = resultInvoice[j].OrderNo__IM_OrderNo.ToString();
                            }
                        }

                        // Rows with a sales return are painted dark blue with white text over
                        // columns 0 to 7. This paint overrides the yellow marking on columns 0,
                        // 3 and 4; column 1 keeps its yellow marking.
                        if (resultInvoice[j].SRAmt > 0)
                        {
                            dataGridView1.Rows[j].Cells[0].Style.BackColor = Color.DarkBlue;
                            if (dataGridView1.Rows[j].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[j].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[j].Cells[0].Style.ForeColor = Color.White;
                            if (dataGridView1.Rows[j].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[j].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[7].Style.ForeColor = Color.White;
                        }
                        // Column 39 holds SRAmt as text on every row; column 40 receives the
                        // voucher number only when it is not null.
                        dataGridView1[39, j].Value = resultInvoice[j].SRAmt.ToString();

                        if (resultInvoice[j].VoucherNo != null)
                        {
                            dataGridView1[40, j].Value = resultInvoice[j].VoucherNo.ToString();
                        }

                    }
                    // FillGV_BYBillWise runs only after every row has been written and only when
                    // the result is not empty; Calculate_BillTotal runs after it.
                    FillGV_BYBillWise();

                    Calculate_BillTotal();

                }

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region User Defined function

        /// <summary>
        /// Deletes invoice GvId and removes grid row intRow, so both fields must point at the same
        /// record before this is called. Rows marked "C" in column 29, meaning fully received or
        /// Cash, are refused.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // The "C" code comes from the fill methods, so the refusal follows the payment
                // state shown in the grid.
                if (dataGridView1[29, intRow].Value.ToString() == "C")
                {
                    LogMessage = "User can not delete this record";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The database delete comes first. If it throws, the catch block skips the removal
                // of the row, and the grid keeps showing the invoice.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // The row is removed only after a successful delete, and Calculate_BillTotal then
                // drops its amounts from the totals.
                dataGridView1.Rows.RemoveAt(intRow);

                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

     
    }
}

/*
 * Loads invoices into dataGridView1, refreshes a single row in place, and opens one invoice for
 * editing. FillGV clears the grid, reads the filtered invoices into one list and writes one row
 * per invoice at fixed column positions, colouring each row by payment state. It then calls
 * FillGV_BYBillWise and Calculate_BillTotal. Update_Fill_GridView re-reads one invoice by id,
 * rewrites an existing row and reuses the sales return amount FillGV left in column 39.
 * btnEdit_Click refuses rows by the cell colours FillGV set, so the grid must be filled before
 * editing. Column 2 holds the invoice Id, column 3 the invoice number and column 29 the status "C"
 * or "I".
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using Weldano;

using ABM6_Item.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice : Form
    {
        /// <summary>
        /// Sets widths, visibility, alternating white and pink row colours and full-row selection
        /// on a grid that already has its columns. An error such as a missing column index is
        /// caught and reported like every other method here.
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
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {

                // The report has the form "Err ~ form name ~ method() : message Source : source".
                // It is shown to the user and written to the exception log, and the method then
                // returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The Start and End log lines bracket only a completed edit; the early returns
                // below write no End line.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                int Rcnt = 0;
                int i = 0;
                // When Program.oGlobal.CurrentRowFlag is "T", the invoice comes from
                // Get_Selected_Invoices, which is given Rcnt and GvId by reference. Otherwise the
                // grid's current row supplies it.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Rcnt, ref GvId);
                    // Exactly one selected row is required. On zero or several, every column 0
                    // value is set back to 0, focus returns to column 0 of the current row and
                    // nothing opens.
                    if (Rcnt > 1 || Rcnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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
                    // With no current row there is nothing to edit.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    // The row at the last index is skipped. With 5 rows, current index 4 returns
                    // without opening anything.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    // Column 2 holds the invoice Id that FillGV wrote. A value that cannot be
                    // converted throws, and the catch below reports it.
                    GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());
                }

                // FillGV paints column 1 LightYellow for invoices of another year than
                // Program.CurrentYear or with suffix "reference", and such rows cannot be edited.
                // The colours are compared through their string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // FillGV paints cell 11 Green only on cleared rows, and those rows are refused
                // here as well. YellowGreen rows, where GenerateComm is "D", pass this check.
                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // When Validate_InvoiceEdit returns true, the user is warned that an amount was
                // received and may cancel with No. When it returns false, editing goes ahead
                // without a question.
                Boolean Flag = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Flag == true)
                {
                    DialogResult dr = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                }
                string InvQuote;

                // Column 3 holds the displayed invoice number built from prefix, number and
                // suffix; here it only goes into the log line.
                InvQuote = dataGridView1[3, intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvQuote);

                // The editor opens as a child of the same MDI parent, with SaveFlag "Edit", Flag
                // "N" and GvId set before Show. Fill_ControlsWithData is called after Show, so the
                // form's Load has already run when its controls are filled.
                frmNewInvoice frminvnew = new frmNewInvoice();
                frminvnew.SaveFlag = "Edit";
                frminvnew.Flag = "N";
                frminvnew.GvId = Convert.ToInt64(GvId.ToString());
                frminvnew.MdiParent = this.MdiParent;
                frminvnew.Show();
                frminvnew.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region DataGridView

        /// <summary>
        /// Rewrites row i from a fresh read of invoice Id without reloading the list; i must be a
        /// valid row index. Unlike FillGV, it leaves columns 0 to 2, 39 and 40, tooltips and the
        /// year, reference and sales return colours alone. It writes transport, cash/credit and
        /// remark fields without null checks, and it puts PendingAmount in column 28 without the
        /// sales return adjustment FillGV applies.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id, int i)
        {
            try
            {
                // The new instance is replaced at once by what Read_InvoiceNew returns.
                var ObjDef = new ABM6_Invoice.Defination.Invoice();
                ObjDef = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                // The read does not fill SRAmt, so the amount FillGV wrote in column 39 is taken.
                ObjDef.SRAmt = Convert.ToDouble(dataGridView1[39, i].Value);
                string InvoiceNo = "";


                // The number is joined with hyphens and empty parts are left out. Prefix "A" and
                // number "12" give "A-12", and a suffix "X" then gives "A-12-X".
                if (ObjDef.Prefix__IM_Prefix.ToString() != "")
                {
                    dataGridView1[3, i].Value = ObjDef.Prefix__IM_Prefix + "-" + ObjDef.InvoiceNumber__IM_InvoiceNo;
                    InvoiceNo = ObjDef.Prefix__IM_Prefix + "-" + ObjDef.InvoiceNumber__IM_InvoiceNo;
                }
                else
                {
                    dataGridView1[3, i].Value = ObjDef.InvoiceNumber__IM_InvoiceNo;
                    InvoiceNo = ObjDef.InvoiceNumber__IM_InvoiceNo;
                }
                if (ObjDef.Suffix__IM_Suffix.ToString() != "")
                {
                    dataGridView1[3, i].Value = InvoiceNo + "-" + ObjDef.Suffix__IM_Suffix;
                }

                // Dates are shown as two-digit day, month and year separated by hyphens.
                dataGridView1[4, i].Value = ObjDef.Date__IM_Date.ToString("dd-MM-yy");
                // Column 5 is blanked first so an LR number removed from the invoice does not
                // linger. Column 6 is written only when an LR number exists, so an old LR date
                // stays otherwise.
                dataGridView1[5, i].Value = "";
                if (ObjDef.LRNo__IM_LRNo != null)
                {
                    if (ObjDef.LRNo__IM_LRNo.ToString() != "")
                    {
                        dataGridView1[5, i].Value = ObjDef.LRNo__IM_LRNo;
                        dataGridView1[6, i].Value = ObjDef.LRDate__IM_LRDate.ToString("dd-MM-yy");
                    }
                }
                dataGridView1[7, i].Value = ObjDef.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = ObjDef.CustName;
                dataGridView1[9, i].Value = ObjDef.City;
                dataGridView1[11, i].Value = ObjDef.AgentName;
                dataGridView1[12, i].Value = ObjDef.AgentCommPer__IM_AgentCommPer;
                // The haste name is written only for a positive HasteId with a non-null name;
                // otherwise the cell keeps its earlier value.
                if (ObjDef.HasteId__IM_HasteId > 0)
                {
                    if (ObjDef.HasteName != null)
                    {
                        dataGridView1[13, i].Value = ObjDef.HasteName;
                    }
                }
                // Column 14 shows quantity when it is named "PCS". In that layout neither challan
                // data nor quantity is rewritten here.
                if (dataGridView1.Columns[14].Name != "PCS" && ObjDef.ChallanNo__IM_ChallanNo != null)
                {
                    if (ObjDef.ChallanNo__IM_ChallanNo.ToString() != "")
                    {
                        dataGridView1[14, i].Value = ObjDef.ChallanNo__IM_ChallanNo;
                        dataGridView1[15, i].Value = ObjDef.ChallanDate__IM_ChallanDate.ToString("dd-MM-yy");
                    }
                }
                dataGridView1[16, i].Value = ObjDef.TransportName__IM_Transport;
                // A zero bill amount leaves cell 17 with its earlier value.
                if (ObjDef.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, i].Value = ObjDef.BillAmt__IM_BillAmt;
                }
                dataGridView1[18, i].Value = ObjDef.CashCredit__IM_CashCredit;
                dataGridView1[19, i].Value = ObjDef.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = ObjDef.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, i].Value = ObjDef.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = ObjDef.Chrg4Amt__IM_Chrg4Amt;
                // As in FillGV, the sales return amount counts towards payment in this test.
                if (ObjDef.ReceivedAmount + ObjDef.SRAmt == ObjDef.BillAmt__IM_BillAmt || ObjDef.CashCredit__IM_CashCredit == "Cash" || ObjDef.Cleared__IM_Cleared == "T")
                {
                    // Bill 1000, received 600 and return 400 add up to 1000, so the row turns
                    // green with "C", as does any Cash invoice or one with Cleared "T". Received
                    // 300 with no return gives LightBlue and "I"; nothing received gives LightPink
                    // and "I".
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[29, i].Value = "C";
                }
                else if ((ObjDef.ReceivedAmount + ObjDef.SRAmt > 0 && ObjDef.ReceivedAmount + ObjDef.SRAmt != ObjDef.BillAmt__IM_BillAmt))
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, i].Value = "I";
                }
                else if (ObjDef.ReceivedAmount == 0)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }
                // Received amount, date and pending amount follow the status, whatever it turned
                // out to be.
                dataGridView1[26, i].Value = ObjDef.ReceivedAmount;
                if (ObjDef.ReceivedDate.ToString() != "")
                {
                    // A default DateTime means no receipt date.
                    if (ObjDef.ReceivedDate.Date != DateTime.MinValue)
                    {
                        dataGridView1[27, i].Value = ObjDef.ReceivedDate.ToString("dd-MM-yy");
                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }
                }

                dataGridView1[28, i].Value = ObjDef.PendingAmount;
                dataGridView1[30, i].Value = ObjDef.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = ObjDef.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = ObjDef.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, i].Value = ObjDef.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = ObjDef.Remarks2__IM_Remarks2;
                if (ObjDef.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, i].Value = ObjDef.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    dataGridView1[35, i].Value = "N";
                }
                dataGridView1[36, i].Value = ObjDef.PymtDays__IM_PymtDays.ToString();
                // Age is counted in whole days from the invoice date to the current clock. With
                // chkWithPymtDays ticked, only days past PymtDays count: an invoice 50 days old
                // with 30 payment days gives 20, and one 25 days old gives 0. Unticked, the 50-day
                // invoice gives 50.
                TimeSpan objinvdate = System.DateTime.Now - ObjDef.Date__IM_Date;

                int DayCount = 0;
                if (chkWithPymtDays.Checked)
                {
                    if (objinvdate.Days > ObjDef.PymtDays__IM_PymtDays)
                    {
                        DayCount = objinvdate.Days - ObjDef.PymtDays__IM_PymtDays;
                    }
                }
                else
                {
                    DayCount = objinvdate.Days;
                }
                // Unlike FillGV, DayCount is written even when zero. Column 37 is reset first so
                // a row turning cleared does not keep its old day count.
                dataGridView1[37, i].Value = "0";
                if (dataGridView1[29, i].Value.ToString() != "C")
                {
                    dataGridView1[37, i].Value = DayCount;
                }
                // The order number goes into both column 38 and column 10, as FillGV does.
                dataGridView1[38, i].Value = ObjDef.OrderNo__IM_OrderNo.ToString();
                dataGridView1[10, i].Value = ObjDef.OrderNo__IM_OrderNo.ToString();

                // Totals are recomputed after every single-row refresh so they match the changed
                // row.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Rebuilds the whole grid from invoices matching ObjInvoiceFilter. Row i always matches
        /// list entry i, which the index-based writes below rely on.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                rdall.Checked = true;
                // The grid is cleared before reading, so rows from an earlier filter never mix
                // with the new ones.
                this.dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Invoice> lstInvoices = new List<ABM6_Invoice.Defination.Invoice>();
                // With chkShowreference ticked, opening reference entries are read first. Both
                // reads receive the same list by reference.
                if (chkShowreference.Checked)
                {
                    Program.ObjInvoiceDL.ReadAll_Openingreference(ref lstInvoices, ObjInvoiceFilter);
                }
                Program.ObjInvoiceDL.ReadAll_InvoiceList(ref lstInvoices, ObjInvoiceFilter);

                // Running totals of bill, received and pending amounts over the loaded invoices.
                double sum = 0;
                double Recvsum = 0;
                double PendigSum = 0;
                // With no rows, the bill-wise view is not recalculated; only the totals are
                // refreshed.
                if (lstInvoices.Count == 0)
                {
                    Calculate_BillTotal();
                    return;
                }
                for (int i = 0; i < lstInvoices.Count; i++)
                {
                    // Each invoice gets a new row at index i. Column 0 starts at 0, column 1 holds
                    // the serial i + 1 with the Id as tooltip, and column 2 holds the Id that
                    // btnEdit_Click reads.
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = i + 1;
                    dataGridView1.Rows[i].Cells[1].ToolTipText = lstInvoices[i].Id__IM_Id.ToString();
                    dataGridView1[2, i].Value = lstInvoices[i].Id__IM_Id;
                    string InvoiceNo = "";


                    if (lstInvoices[i].Prefix__IM_Prefix.ToString() != "")
                    {
                        dataGridView1[3, i].Value = lstInvoices[i].Prefix__IM_Prefix + "-" + lstInvoices[i].InvoiceNumber__IM_InvoiceNo;
                        InvoiceNo = lstInvoices[i].Prefix__IM_Prefix + "-" + lstInvoices[i].InvoiceNumber__IM_InvoiceNo;
                    }
                    else
                    {
                        dataGridView1[3, i].Value = lstInvoices[i].InvoiceNumber__IM_InvoiceNo;
                        InvoiceNo = lstInvoices[i].InvoiceNumber__IM_InvoiceNo;
                    }
                    if (lstInvoices[i].Suffix__IM_Suffix.ToString() != "")
                    {
                        dataGridView1[3, i].Value = InvoiceNo + "-" + lstInvoices[i].Suffix__IM_Suffix;
                    }

                    dataGridView1[4, i].Value = lstInvoices[i].Date__IM_Date.ToString("dd-MM-yy");
                    dataGridView1[5, i].Value = "";

                    // Reference entries show the word "reference" in the LR column instead of LR
                    // number and date.
                    if (lstInvoices[i].Suffix__IM_Suffix == "reference")
                    {
                        dataGridView1[5, i].Value = lstInvoices[i].Suffix__IM_Suffix;
                    }
                    else
                    {
                        if (lstInvoices[i].LRNo__IM_LRNo != null)
                        {
                            if (lstInvoices[i].LRNo__IM_LRNo.ToString() != "")
                            {
                                dataGridView1[5, i].Value = lstInvoices[i].LRNo__IM_LRNo;
                                dataGridView1[6, i].Value = lstInvoices[i].LRDate__IM_LRDate.ToString("dd-MM-yy");
                            }
                        }

                    }
                    dataGridView1[7, i].Value = lstInvoices[i].CustomerId__IM_CustId;
                    dataGridView1[8, i].Value = lstInvoices[i].CustName;
                    // Hovering the customer name shows the customer id.
                    dataGridView1.Rows[i].Cells[8].ToolTipText = lstInvoices[i].CustomerId__IM_CustId.ToString();
                    dataGridView1[9, i].Value = lstInvoices[i].City;
                    dataGridView1[11, i].Value = lstInvoices[i].AgentName;
                    dataGridView1[12, i].Value = lstInvoices[i].AgentCommPer__IM_AgentCommPer;
                    if (lstInvoices[i].HasteId__IM_HasteId > 0)
                    {
                        if (lstInvoices[i].HasteName != null)
                        {
                            dataGridView1[13, i].Value = lstInvoices[i].HasteName;
                        }
                    }

                    // The same column holds total quantity when it is named "PCS", and the challan
                    // number otherwise, with its date in column 15.
                    if (dataGridView1.Columns[14].Name == "PCS")
                    {

                        dataGridView1[14, i].Value = lstInvoices[i].TotalQty;
                    }
                    else
                    {

                        if (lstInvoices[i].ChallanNo__IM_ChallanNo != null)
                        {
                            if (lstInvoices[i].ChallanNo__IM_ChallanNo.ToString() != "")
                            {
                                dataGridView1[14, i].Value = lstInvoices[i].ChallanNo__IM_ChallanNo;
                                dataGridView1[15, i].Value = lstInvoices[i].ChallanDate__IM_ChallanDate.ToString("dd-MM-yy");
                            }
                        }
                    }
                    if (lstInvoices[i].TransportName__IM_Transport != null)
                    {
                        dataGridView1[16, i].Value = lstInvoices[i].TransportName__IM_Transport;
                    }
                    // The cell is typed as double so the bill amount is held as a number, not
                    // text.
                    dataGridView1.Rows[i].Cells[17].ValueType = typeof(double);
                    // A zero bill amount is neither shown nor added to the sum.
                    if (lstInvoices[i].BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[17, i].Value = lstInvoices[i].BillAmt__IM_BillAmt;
                        sum = sum + Convert.ToDouble(lstInvoices[i].BillAmt__IM_BillAmt.ToString());
                    }
                    if (lstInvoices[i].CashCredit__IM_CashCredit != null)
                    {
                        dataGridView1[18, i].Value = lstInvoices[i].CashCredit__IM_CashCredit;
                    }
                    dataGridView1[19, i].Value = lstInvoices[i].Chrg1Amt__IM_Chrg1Amt;
                    dataGridView1[20, i].Value = lstInvoices[i].Chrg2Amt__IM_Chrg2Amt;
                    dataGridView1[21, i].Value = lstInvoices[i].Chrg3Amt__IM_Chrg3Amt;
                    dataGridView1[22, i].Value = lstInvoices[i].Chrg4Amt__IM_Chrg4Amt;
                    // This uses the same cleared, part-paid and unpaid rule as
                    // Update_Fill_GridView. Only cleared rows may have cell 11 coloured: Green
                    // blocks editing in btnEdit_Click, and YellowGreen for GenerateComm "D" does
                    // not.
                    if (lstInvoices[i].ReceivedAmount + lstInvoices[i].SRAmt == lstInvoices[i].BillAmt__IM_BillAmt || lstInvoices[i].CashCredit__IM_CashCredit == "Cash" || lstInvoices[i].Cleared__IM_Cleared == "T")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1[29, i].Value = "C";
                        if (dataGridView1[2, i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                        }
                        else if (lstInvoices[i].GenerateComm == "T")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                        }
                        else if (lstInvoices[i].GenerateComm == "D")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.YellowGreen;
                        }

                    }
                    else if ((lstInvoices[i].ReceivedAmount + lstInvoices[i].SRAmt > 0 && lstInvoices[i].ReceivedAmount + lstInvoices[i].SRAmt != lstInvoices[i].BillAmt__IM_BillAmt))
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        dataGridView1[29, i].Value = "I";
                    }
                    else if (lstInvoices[i].ReceivedAmount == 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        dataGridView1[29, i].Value = "I";
                    }


                    dataGridView1[26, i].Value = lstInvoices[i].ReceivedAmount;
                    // Every received amount is summed, zero included.
                    Recvsum = Recvsum + Convert.ToDouble(lstInvoices[i].ReceivedAmount.ToString());
                    if (lstInvoices[i].ReceivedDate.ToString() != "")
                    {
                        if (lstInvoices[i].ReceivedDate.Date != DateTime.MinValue)
                        {
                            dataGridView1[27, i].Value = lstInvoices[i].ReceivedDate.ToString("dd-MM-yy");
                        }
                        else
                        {
                            dataGridView1[27, i].Value = "";
                        }
                    }
                    // A positive pending amount has the sales return subtracted: pending 500 with
                    // return 200 shows 300. Otherwise the column shows return minus pending, so
                    // pending 0 with return 200 shows 200 and pending -100 with no return shows
                    // 100. PendigSum still adds the raw pending amount.
                    if (lstInvoices[i].PendingAmount > 0)
                    {
                        dataGridView1[28, i].Value = (lstInvoices[i].PendingAmount - lstInvoices[i].SRAmt);
                    }
                    else
                    {
                        dataGridView1[28, i].Value = lstInvoices[i].SRAmt - lstInvoices[i].PendingAmount;
                    }
                    PendigSum = PendigSum + Convert.ToDouble(lstInvoices[i].PendingAmount.ToString());
                    if (lstInvoices[i].BaleNo__IM_BaleNo != null)
                    {
                        dataGridView1[30, i].Value = lstInvoices[i].BaleNo__IM_BaleNo;
                    }
                    // A bale count of zero leaves the cell empty.
                    if (lstInvoices[i].NoOFBale__IM_NoOfBale != 0)
                    {
                        dataGridView1[31, i].Value = lstInvoices[i].NoOFBale__IM_NoOfBale;
                    }
                    if (lstInvoices[i].DeliveryAt__IM_DeliveryAt != null)
                    {
                        dataGridView1[32, i].Value = lstInvoices[i].DeliveryAt__IM_DeliveryAt;
                    }
                    if (lstInvoices[i].Remarks1__IM_Remarks1 != null)
                    {
                        dataGridView1[33, i].Value = lstInvoices[i].Remarks1__IM_Remarks1;
                    }
                    if (lstInvoices[i].Remarks2__IM_Remarks2 != null)
                    {
                        dataGridView1[34, i].Value = lstInvoices[i].Remarks2__IM_Remarks2;
                    }
                    // Any received challan value other than "Y", null included, is shown as "N".
                    if (lstInvoices[i].RcvdChallan__IM_RcvdChallan == "Y")
                    {
                        dataGridView1[35, i].Value = lstInvoices[i].RcvdChallan__IM_RcvdChallan;
                    }
                    else
                    {
                        dataGridView1[35, i].Value = "N";
                    }
                    dataGridView1[36, i].Value = lstInvoices[i].PymtDays__IM_PymtDays.ToString();
                    // Column 37 starts at "0" and gets a day count only when the row is not
                    // cleared and the count is above zero.
                    dataGridView1[37, i].Value = "0";
                    TimeSpan objinvdate = System.DateTime.Now - lstInvoices[i].Date__IM_Date;

                    int DayCount = 0;
                    if (chkWithPymtDays.Checked)
                    {
                        if (objinvdate.Days > lstInvoices[i].PymtDays__IM_PymtDays)
                        {
                            DayCount = objinvdate.Days - lstInvoices[i].PymtDays__IM_PymtDays;
                        }
                    }
                    else
                    {
                        DayCount = objinvdate.Days;
                    }
                    if (dataGridView1[29, i].Value.ToString() != "C")
                    {
                        if (DayCount > 0)
                        {
                            dataGridView1[37, i].Value = DayCount;
                        }
                    }
                    // Cells 0, 1, 3 and 4 turn LightYellow for an invoice of another year than
                    // Program.CurrentYear. btnEdit_Click reads the colour of cell 1 to refuse
                    // editing.
                    if (lstInvoices[i].Year__IM_Year != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                    }
                    // Reference entries get the same LightYellow marking, so they cannot be edited
                    // either.
                    if (lstInvoices[i].Suffix__IM_Suffix == "reference")
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                    }
                    // A null order number leaves both order columns empty.
                    if (lstInvoices[i].OrderNo__IM_OrderNo != null)
                    {
                        dataGridView1[10, i].Value = lstInvoices[i].OrderNo__IM_OrderNo.ToString();
                        dataGridView1[38, i].Value = lstInvoices[i].OrderNo__IM_OrderNo.ToString();
                    }
                    // Rows with a sales return get dark blue leading cells with white text so the
                    // returns stand out in the list; LightYellow (locked) rows keep their colour.
                    if (lstInvoices[i].SRAmt > 0 && dataGridView1[1, i].Style.BackColor != Color.LightYellow)
                    {
                        dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                        dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;



                        dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                        dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                    }
                    dataGridView1[39, i].Value = lstInvoices[i].SRAmt.ToString();
                    if (lstInvoices[i].VoucherNo != null)
                    {
                        dataGridView1[40, i].Value = lstInvoices[i].VoucherNo.ToString();
                    }
                }

                // The bill-wise view and the totals are recalculated only after every row has been
                // written.
                FillGV_BYBillWise();
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

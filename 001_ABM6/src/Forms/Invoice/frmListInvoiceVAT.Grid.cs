/*
 * Drives the VAT invoice list grid. SetGv fixes its layout, FillGV rebuilds every row from the
 * data layer and colours each row by payment state, and Update_Fill_GridView rewrites a single row
 * after an edit. btnEdit_Click and DELETE_Function act on the invoice chosen through the shared
 * fields GvId (invoice id) and intRow (grid row). Column 29 holds "C" or "I", which the fill
 * methods write and which delete and the overdue column read. Cell colours double as flags that
 * edit checks, and every change to the rows ends with Calculate_BillTotal so the totals match the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceVAT : Form
    {
        #region BASE FUNCTIONS

        /// <summary>
        /// Applies the fixed layout: a narrow tick column 0, columns 1 to 4 forced visible, a wider
        /// id column 2, white rows alternating with pink, and blue full-row selection. It indexes
        /// columns 0 to 4 directly, so it must run after the columns exist; otherwise the index
        /// throws and the catch reports it.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;


                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                // A row's own DefaultCellStyle takes precedence over this alternating colour, so
                // the pink only shows on rows that FillGV leaves without a payment colour.
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                // Every handler in this form builds its error text this way (form name, method
                // name, message, source), shows it to the user and writes it to the exception log,
                // so an error never escapes the handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works out which invoice to edit, refuses locked rows, asks or stops according to the
        /// data layer's checks, and only then opens frmNewInvoiceVAT in edit mode for that id.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // With CurrentRowFlag "T" the invoice comes from the ticks in column 0. With any
                // other value it comes from the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int Rows = 0;
                    // Get_Selected_Invoices counts rows ticked in column 0 and returns the chosen
                    // id through GvId and its row through intRow; exactly one tick is allowed.
                    Get_Selected_Invoices(ref Rows, ref GvId);
                    // Zero ticks and two or more ticks are handled the same way. All ticks are
                    // cleared so the user starts again from a clean selection.
                    if (Rows > 1 || Rows == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //Clear Selection
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
                        }
                        dataGridView1.Focus();
                        // This puts the cursor back on the tick cell of the current row. If the
                        // grid has no current row, the property access throws and the catch shows
                        // the error.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        // When the current row is the last row of the grid, nothing happens, so
                        // that row is never opened from here.
                        if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        {
                            return;
                        }
                        else
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            // Column 2 holds the invoice id that FillGV wrote as Id__IM_Id. A
                            // non-numeric or empty cell makes long.Parse throw, which the catch
                            // reports.
                            GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                        }
                    }
                }

                // The yellow serial cell is how FillGV marks rows from another year or opening
                // references. It compares colour names as strings, so only the exact LightYellow
                // set there matches.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                else if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    // Column 11 turns Green only when FillGV sees GenerateComm "T". Rows whose
                    // commission has been generated are refused here.
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // A true result does not block the edit. It only asks for confirmation, and
                // answering No leaves the form without opening anything.
                bool Cancel = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Cancel)
                {
                    DialogResult dr = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                }
                // A true result blocks the edit outright and sends the user to the GST invoice
                // list. The message is also written to the normal log.
                bool EditDelete = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (EditDelete)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // SaveFlag, Flag, ItemId and GvId are set before Show, and Fill_ControlsWithData
                // runs after Show. The new form therefore already knows it is editing this id when
                // its controls are loaded.
                frmNewInvoiceVAT FrmNew = new frmNewInvoiceVAT();
                FrmNew.SaveFlag = "Edit";
                FrmNew.Flag = "N";
                // The round trip through a string gives back the same long value, so ItemId and
                // GvId both receive the selected invoice id.
                FrmNew.ItemId = Convert.ToInt64(GvId.ToString());
                FrmNew.GvId = Convert.ToInt64(GvId.ToString());
                // The displayed invoice number from column 3 is used only in the log line, next to
                // the id.
                string InvNo = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);
                FrmNew.MdiParent = this.MdiParent;
                FrmNew.Show();
                FrmNew.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form; any failure during closing is reported through the same message-and-log
        /// pattern.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-reads invoice Id and rewrites the data cells of grid row i, then recomputes totals.
        /// Columns 0 to 2 and the cell-level colours that FillGV set (yellow, dark blue, green
        /// commission) are left as they were. i must be a valid row index or the indexers throw.
        /// </summary>
        public void Update_Fill_GridView(long Id, int i)
        {
            try
            {
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "");

                string InvNo = "";
                // The display number is built as prefix, number and suffix joined by hyphens,
                // skipping empty parts. For example, prefix "A", number "12" and suffix "X" give
                // "A-12-X", and with no prefix or suffix it is just "12".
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

                dataGridView1[4, i].Value = ObjInvoice.Date__IM_Date;
                dataGridView1[5, i].Value = ObjInvoice.LRNo__IM_LRNo;
                dataGridView1[6, i].Value =(ObjInvoice.LRDate__IM_LRDate);
                dataGridView1[7, i].Value = ObjInvoice.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = ObjInvoice.CustName;
                dataGridView1[9, i].Value = ObjInvoice.City;
                dataGridView1[11, i].Value = ObjInvoice.AgentName;
                dataGridView1[12, i].Value = ObjInvoice.AgentCommPer__IM_AgentCommPer;
                // A null HasteName leaves whatever column 13 already showed.
                if (ObjInvoice.HasteName != null)
                {
                    dataGridView1[13, i].Value = ObjInvoice.HasteName;
                }
                dataGridView1[14, i].Value = ObjInvoice.ChallanNo__IM_ChallanNo;
                dataGridView1[15, i].Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dataGridView1[16, i].Value = ObjInvoice.TransportName__IM_Transport;
                // A zero bill amount leaves column 17 as it was, matching FillGV, which leaves it
                // empty for zero bills.
                if (ObjInvoice.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, i].Value = ObjInvoice.BillAmt__IM_BillAmt;
                }
                dataGridView1[18, i].Value = ObjInvoice.PymtDays__IM_PymtDays;
                dataGridView1[19, i].Value = ObjInvoice.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = ObjInvoice.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, i].Value = ObjInvoice.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = ObjInvoice.Chrg4Amt__IM_Chrg4Amt;
                // As in FillGV, this refresh counts SRAmt when colouring, so a row cleared
                // partly by a sales return stays green after a single-row refresh. Column
                // 29 carries the "C"/"I" state that edit, delete and the overdue column rely on.
                if (ObjInvoice.ReceivedAmount + ObjInvoice.SRAmt == ObjInvoice.BillAmt__IM_BillAmt || ObjInvoice.ReceivedAmount == ObjInvoice.BillAmt__IM_BillAmt || ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[29, i].Value = "C";
                }
                else if (ObjInvoice.ReceivedAmount + ObjInvoice.SRAmt > 0 && ObjInvoice.ReceivedAmount != ObjInvoice.BillAmt__IM_BillAmt)
                {
                    // Example: bill 1000, received 400, sales return 0. Neither equality holds,
                    // the sum is above zero and received differs from the bill, so the row is blue
                    // and "I". With received 600 and return 400, the sum equals the bill and the
                    // first branch makes it green "C".
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, i].Value = "I";
                }
                else if (ObjInvoice.ReceivedAmount == 0)
                {
                    // This is reached only when received plus return is not above zero and nothing
                    // was received. If no branch matches, column 29 keeps its earlier value.
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }
                dataGridView1[26, i].Value = ObjInvoice.ReceivedAmount;
                if (ObjInvoice.ReceivedDate.ToString() != "")
                {
                    // A default DateTime means no receipt was recorded; it is shown blank.
                    if (ObjInvoice.ReceivedDate.Date != DateTime.MinValue.Date)
                    {
                        dataGridView1[27, i].Value = ObjInvoice.ReceivedDate;
                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }
                }
                // This single-row refresh shows PendingAmount exactly as read, whereas FillGV
                // adjusts it by SRAmt.
                dataGridView1[28, i].Value = ObjInvoice.PendingAmount;
                dataGridView1[30, i].Value = ObjInvoice.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = ObjInvoice.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = ObjInvoice.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, i].Value = ObjInvoice.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = ObjInvoice.Remarks2__IM_Remarks2;
                if (ObjInvoice.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, i].Value = ObjInvoice.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    dataGridView1[35, i].Value = "N";
                }

                dataGridView1[36, i].Value = ObjInvoice.CashCredit__IM_CashCredit.ToString();
                // Overdue days count from the invoice date to now. With chkWithPymtDays ticked, a
                // 50-day-old invoice with 30 payment days gives 20, and a 20-day-old one gives 0.
                // Unticked, the same invoice gives 50.
                TimeSpan CurrentDate = DateTime.Now - ObjInvoice.Date__IM_Date;
                int OverDays = 0;
                if (chkWithPymtDays.Checked)
                {
                    if (CurrentDate.Days > ObjInvoice.PymtDays__IM_PymtDays)
                    {
                        OverDays = CurrentDate.Days - ObjInvoice.PymtDays__IM_PymtDays;
                    }
                }
                else
                {
                    OverDays = CurrentDate.Days;
                }
                // Settled "C" rows never get an overdue figure, so column 37 keeps its previous
                // content for them.
                if (dataGridView1[29, i].Value.ToString() != "C")
                {
                    dataGridView1[37, i].Value = OverDays;
                }
                // The order number goes into both column 38 and column 10, as a string even when
                // it is null.
                dataGridView1[38, i].Value = Convert.ToString(ObjInvoice.OrderNo__IM_OrderNo);
                dataGridView1[10, i].Value = Convert.ToString(ObjInvoice.OrderNo__IM_OrderNo);
                // Totals are recomputed from the grid, so they reflect this row's new values.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion BASE FUNCTIONS

        /// <summary>
        /// Rebuilds the whole grid from the data layer. Opening references, when requested, are
        /// loaded first so they appear above the ordinary invoices; an empty result leaves the grid
        /// cleared and the totals recalculated.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            // Each rebuild first resets the radio choice to rdall, then clears all rows. Row index
            // i therefore always equals list index i in the loop below.
            try
            {
                rdall.Checked = true;
                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (chkShowreference.Checked)
                {
                    // Opening references are read into the same list before the ordinary invoices,
                    // which places them at the top of the grid.
                    Program.ObjInvoiceDL.ReadAll_Openingreference(ref lstInvoice, ObjInvoiceFilter);
                }
                Program.ObjInvoiceDL.ReadAll_InvoiceList_ForVat(ref lstInvoice, ObjInvoiceFilter);
                double TotalRowBillAmt = 0;
                double TotalRowRcvAmt = 0;
                double TotalRowPndAmt = 0;

                // With no invoices the grid stays empty, and the totals are still recalculated so
                // they drop to match.
                if (lstInvoice.Count == 0)
                {
                    Calculate_BillTotal();
                    return;
                }

                for (int i = 0; i < lstInvoice.Count; i++)
                {
                    // Each new row starts unticked (0) and gets a 1-based serial number. The
                    // serial cell's tooltip shows the invoice id.
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = (i + 1);
                    dataGridView1.Rows[i].Cells[1].ToolTipText = lstInvoice[i].Id__IM_Id.ToString();
                    dataGridView1[2, i].Value = lstInvoice[i].Id__IM_Id;

                    string InvNo = "";
                    if (lstInvoice[i].Prefix__IM_Prefix.ToString() != "")
                    {
                        dataGridView1[3, i].Value = lstInvoice[i].Prefix__IM_Prefix+ "-" +  lstInvoice[i].InvoiceNumber__IM_InvoiceNo;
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

                    dataGridView1[4, i].Value = lstInvoice[i].Date__IM_Date;
                    dataGridView1[5, i].Value = lstInvoice[i].LRNo__IM_LRNo;
                    dataGridView1[6, i].Value = (lstInvoice[i].LRDate__IM_LRDate);
                    dataGridView1[7, i].Value = lstInvoice[i].CustomerId__IM_CustId;
                    dataGridView1[8, i].Value = lstInvoice[i].CustName;
                    dataGridView1.Rows[i].Cells[8].ToolTipText = lstInvoice[i].CustomerId__IM_CustId.ToString();
                    dataGridView1[9, i].Value = lstInvoice[i].City;
                    dataGridView1[11, i].Value = lstInvoice[i].AgentName;
                    dataGridView1[12, i].Value = lstInvoice[i].AgentCommPer__IM_AgentCommPer;
                    dataGridView1[13, i].Value = lstInvoice[i].HasteName;
                    dataGridView1[14, i].Value = lstInvoice[i].ChallanNo__IM_ChallanNo;
                    dataGridView1[15, i].Value = lstInvoice[i].ChallanDate__IM_ChallanDate;
                    dataGridView1[16, i].Value = lstInvoice[i].TransportName__IM_Transport;
                    // Typing column 17 as double lets the grid treat bill amounts as numbers
                    // rather than text.
                    dataGridView1.Rows[i].Cells[17].ValueType = typeof(double);
                    if (lstInvoice[i].BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[17, i].Value = lstInvoice[i].BillAmt__IM_BillAmt;
                        // Only non-zero bills are shown and added to the running bill total.
                        TotalRowBillAmt = TotalRowBillAmt + Convert.ToDouble(lstInvoice[i].BillAmt__IM_BillAmt.ToString());
                    }
                    dataGridView1[18, i].Value = lstInvoice[i].PymtDays__IM_PymtDays;
                    dataGridView1[19, i].Value = lstInvoice[i].Chrg1Amt__IM_Chrg1Amt;
                    dataGridView1[20, i].Value = lstInvoice[i].Chrg2Amt__IM_Chrg2Amt;
                    dataGridView1[21, i].Value = lstInvoice[i].Chrg3Amt__IM_Chrg3Amt;
                    dataGridView1[22, i].Value = lstInvoice[i].Chrg4Amt__IM_Chrg4Amt;
                    if (lstInvoice[i].ReceivedAmount + lstInvoice[i].SRAmt == lstInvoice[i].BillAmt__IM_BillAmt || lstInvoice[i].ReceivedAmount == lstInvoice[i].BillAmt__IM_BillAmt || lstInvoice[i].CashCredit__IM_CashCredit == "Cash")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1[29, i].Value = "C";
                        // For settled rows, column 11 shows Green when commission is generated and
                        // LightGreen otherwise. btnEdit_Click refuses the Green case.
                        if (lstInvoice[i].GenerateComm == "T")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.LightGreen;
                        }
                    }
                    else if (lstInvoice[i].ReceivedAmount + lstInvoice[i].SRAmt > 0 && lstInvoice[i].ReceivedAmount != lstInvoice[i].BillAmt__IM_BillAmt)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        dataGridView1[29, i].Value = "I";
                    }
                    else if (lstInvoice[i].ReceivedAmount == 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        dataGridView1[29, i].Value = "I";
                    }
                    dataGridView1[26, i].Value = lstInvoice[i].ReceivedAmount;
                    TotalRowRcvAmt = TotalRowRcvAmt + Convert.ToDouble(lstInvoice[i].ReceivedAmount.ToString());
                    if (lstInvoice[i].ReceivedDate.ToString() != "")
                    {
                        if (lstInvoice[i].ReceivedDate.Date != DateTime.MinValue.Date)
                        {
                            dataGridView1[27, i].Value = lstInvoice[i].ReceivedDate;
                        }
                        else
                        {
                            dataGridView1[27, i].Value = "";
                        }
                    }
                    // Column 28 shows the gap between pending and sales return. Pending 500 with
                    // return 200 shows 300, and pending 0 with return 200 shows 200. The running
                    // pending total adds the raw PendingAmount.
                    if (lstInvoice[i].PendingAmount > 0)
                    {
                        dataGridView1[28, i].Value = lstInvoice[i].PendingAmount - lstInvoice[i].SRAmt;
                    }
                    else
                    {
                        dataGridView1[28, i].Value = lstInvoice[i].SRAmt - lstInvoice[i].PendingAmount;
                    }
                    TotalRowPndAmt = TotalRowPndAmt + Convert.ToDouble(lstInvoice[i].PendingAmount.ToString());
                    dataGridView1[30, i].Value = lstInvoice[i].BaleNo__IM_BaleNo;
                    dataGridView1[31, i].Value = lstInvoice[i].NoOFBale__IM_NoOfBale;
                    dataGridView1[31, i].Value = lstInvoice[i].NoOFBale__IM_NoOfBale;
                    dataGridView1[32, i].Value = lstInvoice[i].DeliveryAt__IM_DeliveryAt;
                    dataGridView1[33, i].Value = lstInvoice[i].Remarks1__IM_Remarks1;
                    dataGridView1[34, i].Value = lstInvoice[i].Remarks2__IM_Remarks2;
                    if (lstInvoice[i].RcvdChallan__IM_RcvdChallan == "Y")
                    {
                        dataGridView1[35, i].Value = lstInvoice[i].RcvdChallan__IM_RcvdChallan;
                    }
                    else
                    {
                        dataGridView1[35, i].Value = "N";
                    }

                    // This is applied to every row, not only settled ones, so any invoice with
                    // commission generated gets the Green agent cell that blocks editing.
                    if (lstInvoice[i].GenerateComm == "T")
                    {
                        dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                    }
                    dataGridView1[36, i].Value = lstInvoice[i].CashCredit__IM_CashCredit.ToString();
                    TimeSpan CurrentDate = DateTime.Now - lstInvoice[i].Date__IM_Date;
                    int OverDays = 0;
                    if (chkWithPymtDays.Checked)
                    {
                        if (CurrentDate.Days > lstInvoice[i].PymtDays__IM_PymtDays)
                        {
                            OverDays = CurrentDate.Days - lstInvoice[i].PymtDays__IM_PymtDays;
                        }
                    }
                    else
                    {
                        OverDays = CurrentDate.Days;
                    }
                    if (dataGridView1[29, i].Value.ToString() != "C")
                    {
                        dataGridView1[37, i].Value = OverDays;
                    }
                    // Invoices from a year other than Program.CurrentYear get yellow tick, serial,
                    // number and date cells. That yellow serial cell is what btnEdit_Click
                    // refuses.
                    if (lstInvoice[i].Year__IM_Year != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                    }
                    // Opening references, marked by the suffix "reference", get the same yellow
                    // cells, so they cannot be edited from this list either.
                    if (lstInvoice[i].Suffix__IM_Suffix == "reference")
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                    }
                    // The order number is written to columns 10 and 38 only when it is present and
                    // not empty; otherwise both stay blank.
                    if (lstInvoice[i].OrderNo__IM_OrderNo != null && lstInvoice[i].OrderNo__IM_OrderNo.ToString() != "")
                    {
                        dataGridView1[10, i].Value = lstInvoice[i].OrderNo__IM_OrderNo.ToString();
                        dataGridView1[38, i].Value = lstInvoice[i].OrderNo__IM_OrderNo.ToString();
                    }

                    // A sales return paints cells 0 to 7 dark blue with white text. A serial cell
                    // that is already yellow keeps its colour, so the yellow edit check still
                    // finds it.
                    if (lstInvoice[i].SRAmt > 0)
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
                    // The sales return amount is stored as text in column 39. The voucher number
                    // fills column 40 only when it is present.
                    dataGridView1[39, i].Value = lstInvoice[i].SRAmt.ToString();
                    if (lstInvoice[i].VoucherNo != null)
                    {
                        dataGridView1[40, i].Value = lstInvoice[i].VoucherNo.ToString();
                    }

                    // A received challan recolours the serial cell unless it is yellow, so rows
                    // from another year or references still fail the yellow edit check.
                    if (lstInvoice[i].RcvdChallan__IM_RcvdChallan == "Y" && dataGridView1[1, i].Style.BackColor != Color.LightYellow)
                    {
                        dataGridView1[1, i].Style.BackColor = System.Drawing.Color.LightSeaGreen;
                    }
                }
                // The bill-wise step runs after all rows are written, and the totals are computed
                // last from the finished grid.
                FillGV_BYBillWise();

                Calculate_BillTotal();
            }
            catch (Exception eh)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + eh.Message + " Source : " + eh.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the invoice in GvId and removes grid row intRow. Both must already point at the
        /// same invoice when this is called. Settled rows marked "C" in column 29 are refused
        /// before the data layer is called.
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
                // The row leaves the grid only after DeleteInvoice returns. If the call throws,
                // the catch reports the error and the grid is left unchanged.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Removing the row shifts later rows up one index. The serial numbers in column 1
                // are not renumbered, and the totals are then recomputed without this row.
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

        
    }
}

/*
 * Fills and keeps up the inventory invoice list grid, and drives deleting and printing of the
 * invoices chosen in it. FillGV clears the grid and loads one row per invoice from the data layer,
 * while Update_Fill_GridView rewrites a single existing row from a fresh read of one invoice; both
 * end by calling Calculate_BillTotal. The button handlers read state back out of the grid: column
 * 0 holds the tick that marks a selection, column 2 the invoice id, and column 29 a type mark.
 * Deleting needs the shared fields intRow and GvId set before DELETE_Function runs. Each method
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
namespace ABM_6.Forms.Invoice
{
    using ObbeNix;
    using ABM6_Invoice.Defination;
    using ABM_6.Reports.Master;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Weldano;
    using System.Reflection;
    using ClassLibrary1;

    public partial class frmListInvoiceInventory : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rewrites row i from the invoice with id Id, read fresh through Read_InvoiceNew, so the
        /// row shows saved changes without reloading the list. It leaves columns 0 to 2, 10, 20, 23
        /// to 25, 35 and 39 as they were, so the tick, serial and id stay put. Unlike FillGV it
        /// writes the raw PendingAmount into column 28 without taking off SRAmt, and fills column 5
        /// without the "reference" test.
        /// </summary>
        public void Update_Fill_GridView(long Id, int i)
        {
            try
            {
                Invoice ObjInvoice = new Invoice();
                ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                string strBeforePrefix = "";

                // Column 3 shows the invoice number, with the prefix and a hyphen in front when
                // there is a prefix: prefix "A" and number "105" give "A-105". strBeforePrefix
                // keeps that text so that a suffix can be added after it next.
                if (ObjInvoice.Prefix__IM_Prefix.ToString() != "")
                {
                    this.dataGridView1[3, i].Value = ObjInvoice.Prefix__IM_Prefix + "-" + ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                    strBeforePrefix = ObjInvoice.Prefix__IM_Prefix + "-" + ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                else
                {
                    this.dataGridView1[3, i].Value = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                    strBeforePrefix = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                }


                // A non-empty suffix is added after another hyphen, so "A-105" with suffix "X"
                // becomes "A-105-X"; an empty suffix leaves column 3 as set above.
                if (ObjInvoice.Suffix__IM_Suffix.ToString() != "" && ObjInvoice.Suffix__IM_Suffix != null)
                {
                    this.dataGridView1[3, i].Value = strBeforePrefix + "-" + ObjInvoice.Suffix__IM_Suffix;
                }

                this.dataGridView1[4, i].Value = ObjInvoice.Date__IM_Date;
                this.dataGridView1[5, i].Value = ObjInvoice.LRNo__IM_LRNo;
                this.dataGridView1[6, i].Value = ObjInvoice.LRDate__IM_LRDate;
                this.dataGridView1[7, i].Value = ObjInvoice.CustomerId__IM_CustId;
                this.dataGridView1[8, i].Value = ObjInvoice.CustName;
                this.dataGridView1[9, i].Value = ObjInvoice.City;
                this.dataGridView1[11, i].Value = ObjInvoice.AgentName;
                this.dataGridView1[12, i].Value = ObjInvoice.AgentCommPer__IM_AgentCommPer;
                // HasteName is written only when it is not null, so a null leaves whatever column
                // 13 already held.
                if (ObjInvoice.HasteName != null)
                {
                    this.dataGridView1[13, i].Value = ObjInvoice.HasteName;
                }
                this.dataGridView1[14, i].Value = ObjInvoice.ChallanNo__IM_ChallanNo;
                this.dataGridView1[15, i].Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                this.dataGridView1[16, i].Value = ObjInvoice.TransportName__IM_Transport;
                this.dataGridView1[17, i].Value = ObjInvoice.BillAmt__IM_BillAmt;
                this.dataGridView1[18, i].Value = ObjInvoice.TotalQty;
                this.dataGridView1[19, i].Value = ObjInvoice.Mtrs__IM_Mtrs;
                this.dataGridView1[21, i].Value = ObjInvoice.Chrg3Amt__IM_Chrg3Amt;
                this.dataGridView1[22, i].Value = ObjInvoice.Chrg4Amt__IM_Chrg4Amt;
                // Column 29 gets "I" for the row. DELETE_Function refuses rows whose column 29
                // reads "C", and Get_Selected_PaidInvoices tests the same column.
                this.dataGridView1[29, i].Value = "I";
                this.dataGridView1[26, i].Value = ObjInvoice.ReceivedAmount;

                DateTime dtReceivedDate = ObjInvoice.ReceivedDate;
                // A ReceivedDate whose short date reads "01/01/0001", as the default DateTime
                // value does, is shown as an empty cell rather than as a date.
                if (ObjInvoice.ReceivedDate.ToString() != "")
                {
                    if (ObjInvoice.ReceivedDate.ToShortDateString() != "01/01/0001")
                    {
                        this.dataGridView1[27, i].Value = ObjInvoice.ReceivedDate;
                    }
                    else
                    {
                        this.dataGridView1[27, i].Value = "";
                    }
                }
                this.dataGridView1[28, i].Value = ObjInvoice.PendingAmount;
                this.dataGridView1[30, i].Value = ObjInvoice.BaleNo__IM_BaleNo;
                this.dataGridView1[31, i].Value = ObjInvoice.SalesAccName;
                this.dataGridView1[32, i].Value = ObjInvoice.DeliveryAt__IM_DeliveryAt;
                this.dataGridView1[33, i].Value = ObjInvoice.SalesAccId__IM_SalesAccId;
                this.dataGridView1[34, i].Value = ObjInvoice.Remarks1__IM_Remarks1;

                this.dataGridView1[36, i].Value = ObjInvoice.PymtDays__IM_PymtDays;
                this.dataGridView1[37, i].Value = ObjInvoice.Freight__IM_Freight.ToString();
                this.dataGridView1[38, i].Value = ObjInvoice.Weight__IM_Weight.ToString();

                // Totals are worked out again because the amounts in this row may have changed.
                Calculate_BillTotal();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Replaces the whole grid with the invoices that ReadAll_InvoiceList_Inventory returns for
        /// the filter. Rows are added in list order, so grid row i holds list item i. Each row
        /// starts unticked (0 in column 0) and gets its 1-based serial in column 1, with the
        /// invoice id as the tooltip, and the id itself in column 2, which the delete and print
        /// code read back.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                this.dataGridView1.Rows.Clear();

                List<Invoice> ObjInvoiceList = new List<Invoice>();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Inventory(ref ObjInvoiceList, ObjInvoiceFilter);

                double dblTotalAmt = 0;
                double dblTotalReceived = 0;
                double dblTotPendingAmt = 0;

                // An empty result leaves the grid empty; the totals are worked out for it before
                // returning.
                if (ObjInvoiceList.Count == 0)
                {
                    Calculate_BillTotal();
                    return;
                }

                for (int i = 0; i < ObjInvoiceList.Count; i++)
                {
                    // The grid was cleared above, so the row added here has index i and the
                    // [column, i] indexer below reaches it.
                    this.dataGridView1.Rows.Add();

                    this.dataGridView1[0, i].Value = 0;
                    this.dataGridView1[1, i].Value = (i + 1);
                    dataGridView1.Rows[i].Cells[1].ToolTipText = ObjInvoiceList[i].Id__IM_Id.ToString();
                    this.dataGridView1[2, i].Value = ObjInvoiceList[i].Id__IM_Id;

                    string strBeforePrefix = "";

                    if (ObjInvoiceList[i].Prefix__IM_Prefix.ToString() != "")
                    {
                        this.dataGridView1[3, i].Value = ObjInvoiceList[i].Prefix__IM_Prefix + "-" + ObjInvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                        strBeforePrefix = ObjInvoiceList[i].Prefix__IM_Prefix + "-" + ObjInvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                    }
                    else
                    {
                        this.dataGridView1[3, i].Value = ObjInvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                        strBeforePrefix = ObjInvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                    }

                    if (ObjInvoiceList[i].Suffix__IM_Suffix.ToString() != "" && ObjInvoiceList[i].Suffix__IM_Suffix != null)
                    {
                        this.dataGridView1[3, i].Value = strBeforePrefix + "-" + ObjInvoiceList[i].Suffix__IM_Suffix;
                    }
                    this.dataGridView1[4, i].Value = ObjInvoiceList[i].Date__IM_Date;
                    // An invoice whose suffix is "reference" shows that word in column 5 instead
                    // of its LR number and date. Read_InvoiceData_ToPrint refuses to print a
                    // ticked row whose column 5 reads "reference" or is null.
                    if (ObjInvoiceList[i].Suffix__IM_Suffix == "reference")
                    {
                        this.dataGridView1[5, i].Value = ObjInvoiceList[i].Suffix__IM_Suffix;
                    }
                    else
                    {
                        // The LR number and date are written together, and only when the LR number
                        // is not null; a null LR number leaves column 5 empty, which also blocks
                        // printing that row.
                        if (ObjInvoiceList[i].LRNo__IM_LRNo != null)
                        {
                            this.dataGridView1[5, i].Value = ObjInvoiceList[i].LRNo__IM_LRNo;
                            this.dataGridView1[6, i].Value = ObjInvoiceList[i].LRDate__IM_LRDate;
                        }
                    }
                    this.dataGridView1[7, i].Value = ObjInvoiceList[i].CustomerId__IM_CustId;
                    this.dataGridView1[8, i].Value = ObjInvoiceList[i].CustName;
                    dataGridView1.Rows[i].Cells[8].ToolTipText = ObjInvoiceList[i].CustomerId__IM_CustId.ToString();

                    this.dataGridView1[9, i].Value = ObjInvoiceList[i].City;
                    this.dataGridView1[11, i].Value = ObjInvoiceList[i].AgentName;
                    this.dataGridView1[12, i].Value = ObjInvoiceList[i].AgentCommPer__IM_AgentCommPer;
                    if (ObjInvoiceList[i].HasteName != null)
                    {
                        this.dataGridView1[13, i].Value = ObjInvoiceList[i].HasteName;
                    }

                    // Column 14 holds either the piece count or the challan number, depending on
                    // how the column was named: when it is named "PCS" it gets TotalQty, otherwise
                    // it gets the challan number if there is one.
                    if (this.dataGridView1.Columns[14].Name == "PCS")
                    {
                        this.dataGridView1[14, i].Value = ObjInvoiceList[i].TotalQty;
                    }
                    else
                    {
                        if (ObjInvoiceList[i].ChallanNo__IM_ChallanNo != null)
                        {
                            this.dataGridView1[14, i].Value = ObjInvoiceList[i].ChallanNo__IM_ChallanNo;
                        }
                    }

                    // The challan date is written only when a challan number exists, so the two
                    // columns are filled or left empty together.
                    if (ObjInvoiceList[i].ChallanNo__IM_ChallanNo != null)
                    {
                        this.dataGridView1[15, i].Value = ObjInvoiceList[i].ChallanDate__IM_ChallanDate;
                    }
                    if (ObjInvoiceList[i].TransportName__IM_Transport != null)
                    {
                        this.dataGridView1[16, i].Value = ObjInvoiceList[i].TransportName__IM_Transport;
                    }
                    // Setting the cell's ValueType to Double makes the grid hold and format the
                    // bill amount as a number rather than as text.
                    this.dataGridView1.Rows[i].Cells[17].ValueType = typeof(System.Double);
                    this.dataGridView1[17, i].Value = ObjInvoiceList[i].BillAmt__IM_BillAmt;
                    // The amount goes through its string form into a double; text that does not
                    // parse as a number throws, and the catch below ends the fill with only the
                    // rows added so far.
                    dblTotalAmt += System.Convert.ToDouble(ObjInvoiceList[i].BillAmt__IM_BillAmt.ToString());

                    this.dataGridView1[18, i].Value = ObjInvoiceList[i].TotalQty;
                    this.dataGridView1[19, i].Value = ObjInvoiceList[i].Mtrs__IM_Mtrs;
                    this.dataGridView1[20, i].Value = ObjInvoiceList[i].RcvdQty;
                    this.dataGridView1[21, i].Value = ObjInvoiceList[i].Chrg3Amt__IM_Chrg3Amt;
                    this.dataGridView1[22, i].Value = ObjInvoiceList[i].Chrg4Amt__IM_Chrg4Amt;

                    // Column 3 is coloured by how RcvdQty compares with Mtrs. Equal values give
                    // green text on light blue, any other positive RcvdQty gives black text on
                    // light blue, and the rest keep the default style. For example, with Mtrs 50 a
                    // RcvdQty of 50 is green and 20 is black; when both are 0 the first test
                    // matches, so the row is green.
                    if (ObjInvoiceList[i].RcvdQty == ObjInvoiceList[i].Mtrs__IM_Mtrs)
                    {
                        this.dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.Green;
                        this.dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.LightSkyBlue;
                    }
                    else if (ObjInvoiceList[i].RcvdQty > 0)
                    {
                        this.dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.Black;
                        this.dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.LightSkyBlue;
                    }

                    this.dataGridView1[29, i].Value = "I";
                    this.dataGridView1[26, i].Value = ObjInvoiceList[i].ReceivedAmount;
                    dblTotalReceived += System.Convert.ToDouble(ObjInvoiceList[i].ReceivedAmount.ToString());
                    DateTime dtReceivedDate = ObjInvoiceList[i].ReceivedDate;
                    if (ObjInvoiceList[i].ReceivedDate.ToString() != "")
                    {
                        if (ObjInvoiceList[i].ReceivedDate.ToShortDateString() != "01/01/0001")
                        {
                            this.dataGridView1[27, i].Value = ObjInvoiceList[i].ReceivedDate;
                        }
                        else
                        {
                            this.dataGridView1[27, i].Value = "";
                        }
                    }
                    // A positive PendingAmount is shown less SRAmt, so pending 1000 with SRAmt 200
                    // shows 800. Otherwise the subtraction is reversed: pending -300 with SRAmt
                    // 200 shows 500, and pending 0 with SRAmt 200 shows 200.
                    if (ObjInvoiceList[i].PendingAmount > 0)
                    {
                        this.dataGridView1[28, i].Value = ObjInvoiceList[i].PendingAmount - ObjInvoiceList[i].SRAmt;
                    }
                    else
                    {
                        this.dataGridView1[28, i].Value = ObjInvoiceList[i].SRAmt - ObjInvoiceList[i].PendingAmount;
                    }
                    // The running total adds the raw PendingAmount, not the adjusted figure shown
                    // in column 28.
                    dblTotPendingAmt += System.Convert.ToDouble(ObjInvoiceList[i].PendingAmount.ToString());
                    // The null-guarded fields below leave their cells empty when the invoice has
                    // no value for them.
                    if (ObjInvoiceList[i].BaleNo__IM_BaleNo != null)
                    {
                        this.dataGridView1[30, i].Value = ObjInvoiceList[i].BaleNo__IM_BaleNo;
                    }
                    if (ObjInvoiceList[i].SalesAccName != null)
                    {
                        this.dataGridView1[31, i].Value = ObjInvoiceList[i].SalesAccName;
                    }
                    if (ObjInvoiceList[i].DeliveryAt__IM_DeliveryAt != null)
                    {
                        this.dataGridView1[32, i].Value = ObjInvoiceList[i].DeliveryAt__IM_DeliveryAt;
                    }
                    if (ObjInvoiceList[i].Remarks1__IM_Remarks1 != null)
                    {
                        this.dataGridView1[34, i].Value = ObjInvoiceList[i].Remarks1__IM_Remarks1;
                    }
                    this.dataGridView1[33, i].Value = ObjInvoiceList[i].SalesAccId__IM_SalesAccId;

                    // Payment days, freight and weight are stored as text in these cells.
                    this.dataGridView1[36, i].Value = ObjInvoiceList[i].PymtDays__IM_PymtDays.ToString();
                    this.dataGridView1[37, i].Value = ObjInvoiceList[i].Freight__IM_Freight.ToString();
                    this.dataGridView1[38, i].Value = ObjInvoiceList[i].Weight__IM_Weight.ToString();

                    this.dataGridView1[39, i].Value = ObjInvoiceList[i].Note1__IM_Note1.ToString();
                }
                // Totals are worked out once, after all rows are in place.
                Calculate_BillTotal();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the invoice GvId at grid row intRow. The caller must set both values beforehand.
        /// A row whose column 29 reads "C" is refused.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // Column 29 is read through ToString(), so the row at intRow must have a value
                // there; rows filled by FillGV get "I" and pass this test.
                if (this.dataGridView1[29, this.intRow].Value.ToString() == "C")
                {
                    LogMessage = "User can not delete this record";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                // The invoice is deleted in the data layer before its row leaves the grid, so an
                // exception from DeleteInvoice_Inventory ends in the catch with the row still
                // shown.
                Program.ObjInvoiceDL.DeleteInvoice_Inventory(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // intRow must still point at the deleted invoice's row. RemoveAt moves every later
                // row up by one, and the totals are then worked out again without it.
                this.dataGridView1.Rows.RemoveAt(this.intRow);

                Calculate_BillTotal();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region "Function/Methods"

        /// <summary>
        /// Runs the checks that must pass before an invoice is deleted, then asks for confirmation
        /// and calls DELETE_Function. When CurrentRowFlag is "T" the invoice comes from the ticked
        /// rows; otherwise it comes from the current row, whose index goes into intRow and whose
        /// column 2 id goes into GvId. After that the checks run in order: light yellow serial
        /// cell, Validate_InvoiceDelete_NotGST, received quantity, then Validate_InvoiceDelete, and
        /// the first one that fails stops the delete.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int Count = 0;
                    Get_Selected_Invoices(ref Count, ref GvId);
                    // Exactly one ticked row is needed. With none or several, every tick in column
                    // 0 is cleared and focus moves to the first column of the current row.
                    if (Count > 1 || Count == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
                        }
                        dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (this.dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    this.intRow = this.dataGridView1.CurrentRow.Index;
                    this.GvId = long.Parse(this.dataGridView1[2, this.intRow].Value.ToString());
                }
                // Rows whose serial cell in column 1 has a light yellow background are refused;
                // the two colours are compared through their ToString() text.
                if (this.dataGridView1[1, this.intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // A true result from Validate_InvoiceDelete_NotGST stops the delete and sends the
                // user to the GST purchase list instead.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (Result)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Purchase here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Purchase List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;

                }

                double dblRcvdQty = 0;
                // Column 20 holds RcvdQty as FillGV wrote it. A null or empty cell counts as 0,
                // and any positive received quantity blocks the delete.
                if (dataGridView1[20, this.intRow].Value != null && dataGridView1[20, this.intRow].Value.ToString() != "")
                {
                    dblRcvdQty = System.Convert.ToDouble(this.dataGridView1[20, this.intRow].Value.ToString());
                }

                if (dblRcvdQty > 0)
                {

                    MessageBox.Show("you Can not Delete This Record.. ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;

                }
                // A second data-layer check takes the id as a string; true again means the invoice
                // may not be deleted.
                Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strInvoiceNo = this.dataGridView1[3, this.intRow].Value.ToString();
                // Only Yes runs DELETE_Function. Either answer then falls through to set GvId back
                // to 0, so each later delete must set it again.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices with the "Invoice" flag. Once the call returns, it clears the
        /// select-all box and every tick in column 0, so the next print starts with nothing
        /// selected.
        /// </summary>
        private void btnPrint_Click1(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int Count = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gathers the ids of ticked rows, passes each invoice to the data layer's print routine,
        /// then shows or prints a report chosen by PrintFlag. The flags handled are "Invoice",
        /// "Challan", "Packing Slip", "Transport" and "InvoiceList"; the last uses
        /// Print_InvoiceList and the others use Print.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int totalrecord = this.dataGridView1.Rows.Count;

                string sel;
                string strReportName = "";

                List<long> IdList = new List<long>();

                // intRow is taken from the current row; if there is no current row, reading Index
                // throws and the method ends in the catch.
                DataGridViewRow dgvCurrentRow = new DataGridViewRow();
                dgvCurrentRow = this.dataGridView1.CurrentRow;
                this.intRow = dgvCurrentRow.Index;

                for (int i = 0; i < totalrecord; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        // A ticked row with a null column 5, or one reading "reference", stops the
                        // whole print, even when other ticked rows could be printed.
                        if ((this.dataGridView1[5, i].Value != null) && (this.dataGridView1[5, i].Value.ToString() != "reference"))
                        {
                            IdList.Add(long.Parse(this.dataGridView1[2, i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                int intCount = IdList.Count;
                if (IdList.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Delete_rpt_invoice(0) is called once, before any invoice is passed to Print in
                // the loop below.
                int intReturn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Invoice ObjInvoice = new Invoice();

                char cAdd = 'T';

                // For invoice prints, the InvTypeOption key in the company INI file decides where
                // the copy type and report file come from. "T" opens frmInvoiceType and takes
                // Program.oGlobal.InvoiceType and ReportName from it, returning when both are
                // empty. Any other value takes Text and Text2 of the selected cmbInvoiceType item
                // and adds ".rpt" to Text2. Every other flag uses the copy type "Original".
                sel = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (sel.ToString() == "T")
                    {
                        frmInvoiceType obj = new frmInvoiceType();
                        obj.ShowDialog();
                        obj.Dispose();

                        Originaldup = Program.oGlobal.InvoiceType;
                        strReportName = Program.oGlobal.ReportName;

                        if (Originaldup == "" && strReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        this.Originaldup = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();
                        strReportName = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    this.Originaldup = "Original";
                }

                // Each id is read again with Read_InvoiceNew and passed on with the copy type and
                // the address flag.
                for (int i = 0; i < intCount; i++)
                {
                    long Id = System.Convert.ToInt64(IdList[i].ToString());
                    ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);

                    // For challan and packing slip prints with chkwithRate unticked, Remarks3 of
                    // the invoice just read is set to "False" before it is passed on.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            ObjInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    // cAdd starts as 'T' and becomes 'Y' or 'N' from the two address options; with
                    // neither one checked it stays 'T'.
                    if (OptWithAddress.Checked == true)
                    {
                        cAdd = 'Y';
                    }

                    else if (optWithoutAdd.Checked == true)
                    {
                        cAdd = 'N';
                    }

                    if (PrintFlag == "InvoiceList")
                    {
                        intReturn = Program.ObjInvoiceDL.Print_InvoiceList(ObjInvoice, this.Originaldup, cAdd, PrintFlag);
                    }
                    else
                    {
                        intReturn = Program.ObjInvoiceDL.Print(ObjInvoice, this.Originaldup, cAdd, PrintFlag);
                    }

                }
                if (intCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (intCount != 0)
                {
                    rptViewerCustomer frmInvoice = new rptViewerCustomer();

                    // Challan and Packing Slip both use ChallanNew.rpt, while Transport and
                    // InvoiceList use their own files; the remaining case keeps the report name
                    // chosen earlier.
                    if (PrintFlag == "Challan")
                    {
                        frmInvoice.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmInvoice.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frmInvoice.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmInvoice.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmInvoice.ReportName = strReportName.ToString();
                    }
                    frmInvoice.ReportPath = Program.oGlobal.RptPath;
                    frmInvoice.ParameterFieldCount = 3;

                    // Only the first of the ten parameter slots is filled, with
                    // Program.oGlobal.MacId, while ParameterFieldCount is set to 3.
                    string[] aryList2 = new string[10];

                    aryList2[0] = Program.oGlobal.MacId.ToString();

                    // With print preview off, the report goes straight to the printer through the
                    // static MyDirect_PrintToPrinter. With preview on, the viewer form gets MacId
                    // as its first item and is shown without blocking this form.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, aryList2);
                    }
                    else if (this.chkPrintPreview.Checked == true)
                    {
                        frmInvoice.item[0] = Program.oGlobal.MacId.ToString();
                        frmInvoice.Show();
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of ticked, visible rows as one comma-separated string in grid order, and
        /// sets intSelRecs to how many there are; hidden rows are skipped even when ticked. Ids 12
        /// and 40 give "12,40" and 2, and no selection gives "" and 0. On an exception it returns
        /// null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int total = this.dataGridView1.Rows.Count;
                string strGvId = "";
                intSelRecs = 0;

                for (int i = 0; i < total; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            ID = long.Parse(this.dataGridView1[2, i].Value.ToString());
                            strGvId = strGvId + ID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // The comma added after every id is dropped from the end: "12,40," becomes
                    // "12,40".
                    strGvId = strGvId.Substring(0, strGvId.Length - 1);
                }
                else
                {
                    strGvId = "";
                }
                return strGvId;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices and also reports, through Result, whether a counted row
        /// meets the test below. Result is only ever set to true here, never back to false, so the
        /// caller must set it to false before the call.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int total = this.dataGridView1.Rows.Count;

                string strGvId = "";
                intSelRecs = 0;

                for (int i = 0; i < total; i++)
                {
                    if (System.Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            // The test is an or: any row whose column 29 is not "C" sets Result,
                            // and so does a "C" row with a green background on column 11. For
                            // example, an "I" row sets it, and a "C" row without green does not.
                            if (this.dataGridView1[29, i].Value.ToString() != "C" || this.dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.Green)
                            {
                                Result = true;
                            }

                            ID = long.Parse(this.dataGridView1[2, i].Value.ToString());
                            strGvId = strGvId + ID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    strGvId = strGvId.Substring(0, strGvId.Length - 1);
                }
                else
                {
                    strGvId = "";
                }
                return strGvId;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the same steps as the print button but with the "Transport" flag, then clears the
        /// select-all box and every row's tick in column 0.
        /// </summary>
        private void btnTransport_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Transport");

                int Count = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

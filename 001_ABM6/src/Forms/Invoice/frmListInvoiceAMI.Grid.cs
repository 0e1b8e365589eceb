using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceAMI : Form
    {
        /// <summary>
        /// Refreshes the existing grid row i in place from a fresh read of invoice Id, so that row
        /// must already exist. Columns 0 to 2 (tick, serial and Id) are left untouched. Unlike
        /// FillGV it sets no other-year highlight and no commission colour on the agent cell, and
        /// it ends by recomputing the totals.
        /// </summary>
        public void Update_Fill_GridView(long Id, int i)
        {
            try
            {
                ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();
                // An exception from the read, or from a row or column index outside the grid, ends
                // in the catch below and leaves the row partly updated.
                Inv = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "");

                // Column 3 is built as prefix-number, then gets -suffix when a suffix exists. For
                // example, prefix A, number 15 and suffix X give A-15-X, and no prefix with suffix
                // X gives 15-X. InvNo holds the part before the suffix.
                string InvNo = "";
                if (Inv.Prefix__IM_Prefix.ToString() != "")
                {
                    dataGridView1[3, i].Value = Inv.Prefix__IM_Prefix.ToString() + "-" + Inv.InvoiceNumber__IM_InvoiceNo.ToString();
                    InvNo = Inv.Prefix__IM_Prefix.ToString() + "-" + Inv.InvoiceNumber__IM_InvoiceNo.ToString();
                }
                else
                {
                    dataGridView1[3, i].Value = Inv.InvoiceNumber__IM_InvoiceNo.ToString();
                    InvNo = Inv.InvoiceNumber__IM_InvoiceNo.ToString();

                }
                if (Inv.Suffix__IM_Suffix.ToString() != "")
                {
                    dataGridView1[3, i].Value = InvNo + "-" + Inv.Suffix__IM_Suffix.ToString();
                }

                dataGridView1[4, i].Value = Inv.Date__IM_Date.ToShortDateString();
                dataGridView1[5, i].Value = Inv.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = Inv.LRDate__IM_LRDate;
                dataGridView1[7, i].Value = Inv.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = Inv.CustName;
                dataGridView1[9, i].Value = Inv.City;


                dataGridView1[11, i].Value = Inv.AgentName;
                dataGridView1[12, i].Value = Inv.SalesAccId__IM_SalesAccId;
                // A null sales account name leaves whatever column 13 already held instead of
                // clearing it.
                if (Inv.SalesAccName != null)
                {
                    dataGridView1[13, i].Value = Inv.SalesAccName;
                }
                dataGridView1[14, i].Value = Inv.ChallanNo__IM_ChallanNo;
                dataGridView1[15, i].Value = Inv.ChallanDate__IM_ChallanDate;
                dataGridView1[16, i].Value = Inv.TransportName__IM_Transport;

                // A zero bill amount leaves column 17 untouched, so an earlier value stays in the
                // cell.
                if (Inv.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, i].Value = Inv.BillAmt__IM_BillAmt;
                }
                dataGridView1[18, i].Value = Inv.CashCredit__IM_CashCredit;
                dataGridView1[19, i].Value = Inv.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = Inv.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, i].Value = Inv.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = Inv.Chrg4Amt__IM_Chrg4Amt;

                // Payment state: a full receipt or a Cash sale marks the row paid (light green,
                // C), a part receipt marks it light blue with I, and nothing received marks it
                // pink with I. A negative received amount matches none of the branches, so the
                // colour and column 29 keep their old values.
                if (Inv.ReceivedAmount == Inv.BillAmt__IM_BillAmt || Inv.CashCredit__IM_CashCredit == "Cash")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[29, i].Value = "C";
                }
                else if ((Inv.ReceivedAmount > 0 && Inv.ReceivedAmount != Inv.BillAmt__IM_BillAmt))
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, i].Value = "I";
                }
                else if (Inv.ReceivedAmount == 0)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }


                // The received amount is written even when it is zero.
                dataGridView1[26, i].Value = Inv.ReceivedAmount;

                DateTime RcvdDate = Inv.ReceivedDate;
                // When ReceivedDate prints as 01/01/0001 in the short date format, which is
                // DateTime's default value, column 27 is blanked instead of showing that date.
                if (Inv.ReceivedDate.ToString() != "")
                {
                    if (Inv.ReceivedDate.ToShortDateString() != "01/01/0001")
                    {
                        dataGridView1[27, i].Value = Inv.ReceivedDate;
                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }
                }
                // Here column 28 gets the raw PendingAmount, while FillGV nets it against SRAmt,
                // so a refreshed row can show a different pending figure than a freshly filled
                // one.
                dataGridView1[28, i].Value = Inv.PendingAmount;
                dataGridView1[30, i].Value = Inv.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = Inv.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = Inv.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, i].Value = Inv.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = Inv.Remarks2__IM_Remarks2;
                // Column 35 is normalised to Y or N, and any value other than Y shows as N.
                if (Inv.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, i].Value = Inv.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    dataGridView1[35, i].Value = "N";
                }

                dataGridView1[36, i].Value = Inv.PymtDays__IM_PymtDays.ToString();
                //For Over Days
                TimeSpan t = DateTime.Now - Inv.Date__IM_Date;
                // Over days is the number of whole days elapsed since the invoice date. An invoice
                // dated 10 days and 5 hours ago gives 10.
                int dayDiff = 0;
                dayDiff = t.Days;
                // This reads column 29 as just set above. Paid rows keep column 37 as it was.
                if (dataGridView1[29, i].Value.ToString() != "C")
                {
                    dataGridView1[37, i].Value = dayDiff;
                }
                //For Over Days
                dataGridView1[38, i].Value = Inv.OrderNo__IM_OrderNo.ToString();
                // The order number goes to both column 10 and column 38.
                dataGridView1[10, i].Value = Inv.OrderNo__IM_OrderNo.ToString();
                // Totals are recomputed after every single-row refresh so they include the new
                // values.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                // Every method here reports errors the same way. The form name, method name,
                // message and source go into the shared LogMessage field, are shown to the user
                // and are written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region GridView

        /// <summary>
        /// Clears and rebuilds the whole grid from the invoice list matching the filter. Column 0
        /// is the selection tick and starts at 0. Column 1 is the serial number, column 2 the
        /// invoice Id and column 29 the paid flag. An empty result leaves the grid empty and works
        /// out the totals row for it.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // Clearing first means an exception later in the loop leaves only the rows added
                // up to that point.
                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Invoice> LstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // The data layer fills the list through the ref argument, using the filter.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_ForVat(ref LstInvoice, ObjInvoiceFilter);
                double Sum = 0;
                double SumReceive = 0;
                double SumPending = 0;

                // With no invoices, FillGV_BYBillWise is skipped and only the totals are
                // recalculated.
                if (LstInvoice.Count == 0)
                {
                    Calculate_BillTotal();
                }
                else
                {
                    for (int i = 0; i < LstInvoice.Count; i++)
                    {
                        // Rows are added one at a time, so grid row i always matches list item i
                        // for every cell written in this pass.
                        dataGridView1.Rows.Add();
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = (i + 1);
                        // The tooltip on the serial cell shows the invoice Id, and the tooltip on
                        // the customer name cell shows the customer Id.
                        dataGridView1.Rows[i].Cells[1].ToolTipText = LstInvoice[i].Id__IM_Id.ToString();
                        dataGridView1[2, i].Value = LstInvoice[i].Id__IM_Id;
                        string InvNo = "";
                        if (LstInvoice[i].Prefix__IM_Prefix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = LstInvoice[i].Prefix__IM_Prefix.ToString() + "-" + LstInvoice[i].InvoiceNumber__IM_InvoiceNo.ToString();
                            InvNo = LstInvoice[i].Prefix__IM_Prefix.ToString() + "-" + LstInvoice[i].InvoiceNumber__IM_InvoiceNo.ToString();
                        }
                        else
                        {
                            dataGridView1[3, i].Value = LstInvoice[i].InvoiceNumber__IM_InvoiceNo.ToString();
                            InvNo = LstInvoice[i].InvoiceNumber__IM_InvoiceNo.ToString();
                        }
                        if (LstInvoice[i].Suffix__IM_Suffix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = InvNo + "-" + LstInvoice[i].Suffix__IM_Suffix.ToString();
                        }

                        dataGridView1[4, i].Value = LstInvoice[i].Date__IM_Date.ToShortDateString();
                        dataGridView1[5, i].Value = LstInvoice[i].LRNo__IM_LRNo;
                        dataGridView1[6, i].Value = LstInvoice[i].LRDate__IM_LRDate;
                        dataGridView1[7, i].Value = LstInvoice[i].CustomerId__IM_CustId;
                        dataGridView1[8, i].Value = LstInvoice[i].CustName;
                        dataGridView1.Rows[i].Cells[8].ToolTipText = LstInvoice[i].CustomerId__IM_CustId.ToString();
                        dataGridView1[9, i].Value = LstInvoice[i].City;
                        


                        dataGridView1[11, i].Value = LstInvoice[i].AgentName;
                        dataGridView1[12, i].Value = LstInvoice[i].SalesAccId__IM_SalesAccId;
                        dataGridView1[13, i].Value = LstInvoice[i].SalesAccName;
                        dataGridView1[14, i].Value = LstInvoice[i].ChallanNo__IM_ChallanNo;
                        dataGridView1[15, i].Value = LstInvoice[i].ChallanDate__IM_ChallanDate;
                        dataGridView1[16, i].Value = LstInvoice[i].TransportName__IM_Transport;
                        
                        // Column 17 is typed as double so the cell treats bill amounts as numbers
                        // rather than text.
                        dataGridView1.Rows[i].Cells[17].ValueType = typeof(double);
                        if (LstInvoice[i].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[17, i].Value = LstInvoice[i].BillAmt__IM_BillAmt;
                            Sum = Sum + Convert.ToDouble(LstInvoice[i].BillAmt__IM_BillAmt.ToString());
                        }
                        dataGridView1[18, i].Value = LstInvoice[i].CashCredit__IM_CashCredit;
                        dataGridView1[19, i].Value = LstInvoice[i].Chrg1Amt__IM_Chrg1Amt;
                        dataGridView1[20, i].Value = LstInvoice[i].Chrg2Amt__IM_Chrg2Amt;
                        dataGridView1[21, i].Value = LstInvoice[i].Chrg3Amt__IM_Chrg3Amt;
                        dataGridView1[22, i].Value = LstInvoice[i].Chrg4Amt__IM_Chrg4Amt;


                        // This uses the same payment classification as Update_Fill_GridView. In
                        // addition, for paid rows the agent cell in column 11 is dark green when
                        // GenerateComm is T and light green otherwise.
                        if (LstInvoice[i].ReceivedAmount == LstInvoice[i].BillAmt__IM_BillAmt ||
                            LstInvoice[i].CashCredit__IM_CashCredit == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1[29, i].Value = "C";
                            if(LstInvoice[i].GenerateComm == "T")
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.LightGreen;
                            }
                        }
                        else if (LstInvoice[i].ReceivedAmount > 0 && LstInvoice[i].ReceivedAmount != LstInvoice[i].BillAmt__IM_BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1[29, i].Value = "I";
                        }
                        else if (LstInvoice[i].ReceivedAmount == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1[29, i].Value = "I";
                        }

                        // SumReceive adds every received amount, including zeros.
                        dataGridView1[26, i].Value = LstInvoice[i].ReceivedAmount;
                        SumReceive = SumReceive + Convert.ToDouble(LstInvoice[i].ReceivedAmount.ToString());

                        DateTime RcvdDate = LstInvoice[i].ReceivedDate;
                        if (LstInvoice[i].ReceivedDate.ToString() != "")
                        {
                            if (LstInvoice[i].ReceivedDate.ToShortDateString() != "01/01/0001")
                            {
                                dataGridView1[27, i].Value = LstInvoice[i].ReceivedDate;
                            }
                            else
                            {
                                dataGridView1[27, i].Value = "";
                            }
                        }
                        // Column 28 nets the SR amount against the pending amount. Pending 1000
                        // with SRAmt 200 shows 800, and pending 0 with SRAmt 150 shows 150.
                        // SumPending below adds the raw PendingAmount, not this adjusted figure.
                        if(LstInvoice[i].PendingAmount > 0)
                        {
                            dataGridView1[28, i].Value = LstInvoice[i].PendingAmount - LstInvoice[i].SRAmt;
                        }
                        else
                        {
                            dataGridView1[28, i].Value = LstInvoice[i].SRAmt - LstInvoice[i].PendingAmount;
                        }
                        
                        SumPending = SumPending + Convert.ToDouble(LstInvoice[i].PendingAmount.ToString());

                        dataGridView1[30, i].Value = LstInvoice[i].BaleNo__IM_BaleNo;
                        dataGridView1[31, i].Value = LstInvoice[i].NoOFBale__IM_NoOfBale;

                        dataGridView1[31, i].Value = LstInvoice[i].NoOFBale__IM_NoOfBale;
                        dataGridView1[32, i].Value = LstInvoice[i].DeliveryAt__IM_DeliveryAt;
                        dataGridView1[33, i].Value = LstInvoice[i].Remarks1__IM_Remarks1;
                        dataGridView1[34, i].Value = LstInvoice[i].Remarks2__IM_Remarks2;
                        if (LstInvoice[i].RcvdChallan__IM_RcvdChallan == "Y")
                        {
                            dataGridView1[35, i].Value = LstInvoice[i].RcvdChallan__IM_RcvdChallan;
                        }
                        else
                        {
                            dataGridView1[35, i].Value = "N";
                        }
                        // This runs after the payment colours, so any invoice with GenerateComm T
                        // gets a dark green agent cell, paid or not. Get_Selected_PaidInvoices
                        // reads this colour.
                        if (LstInvoice[i].GenerateComm == "T")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                        }
                        dataGridView1[36, i].Value = LstInvoice[i].PymtDays__IM_PymtDays.ToString();
                        //For Over Days
                        TimeSpan t = DateTime.Now - LstInvoice[i].Date__IM_Date;
                        int dayDiff = 0;
                        dayDiff = t.Days;
                        // Rows here are new, so column 37 simply stays empty for rows marked C.
                        if (dataGridView1[29, i].Value.ToString() != "C")
                        {
                            dataGridView1[37, i].Value = dayDiff;
                        }
                        //For Over Days
                        if (LstInvoice[i].Year__IM_Year != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = System.Drawing.Color.LightYellow;
                        }
                        dataGridView1[10, i].Value = LstInvoice[i].OrderNo__IM_OrderNo.ToString();

                        dataGridView1[38, i].Value = LstInvoice[i].OrderNo__IM_OrderNo.ToString();
                    }

                    // FillGV_BYBillWise and then Calculate_BillTotal run only after every row has
                    // been filled.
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

        #endregion

        #region DELETE

        /// <summary>
        /// Deletes the invoice at grid row intRow with Id GvId, both set by btnDelete_Click before
        /// it calls here. Rows marked C in column 29 are refused with a warning and nothing is
        /// deleted. Otherwise the database delete runs first and only then is the grid row removed
        /// and the totals recomputed, so a failing delete leaves the row in place.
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
                }
                else
                {
                    Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                    Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                    LogMessage = "Record Deleted Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    dataGridView1.Rows.RemoveAt(intRow);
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
        /// <summary>
        /// Deletion works in one of two selection modes set by Program.oGlobal.CurrentRowFlag: T
        /// uses the ticked rows, and any other value uses the current row. In both modes it then
        /// checks the other-year highlight, asks the data layer whether deletion is allowed,
        /// confirms with the user and calls DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int SelectedRowCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelectedRowCount, ref GvId);

                    // Exactly one selected record is required. Zero or several selected clears
                    // every tick and puts the focus back on the tick cell of the current row.
                    if (SelectedRowCount > 1 || SelectedRowCount == 0)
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
                    // With no current row there is nothing to delete.
                    if (dataGridView1.CurrentRow == null)
                    { return; }
                    // The last grid row is ignored. Only another row sets intRow and reads GvId
                    // from column 2.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                        return;
                }



                // Colours are compared through their string form. A light yellow serial cell, set
                // by FillGV, marks an invoice from another year, which cannot be deleted.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                // A true result from Validate_InvoiceDelete blocks the delete.
                bool isValid = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (isValid)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
                else
                {
                    string InvoiceName = dataGridView1[3, intRow].Value.ToString();
                    // The confirmation names the invoice by its column 3 text, the composed
                    // prefix-number-suffix.
                    switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceName + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            {
                                DELETE_Function();
                                break;
                            }
                        case DialogResult.No:
                            {
                                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                                break;
                            }
                    }
                    // GvId is reset to 0 after either answer, so a later delete must pick a row
                    // again.
                    GvId = 0;
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Print
        /// <summary>
        /// Prints through Read_InvoiceData_ToPrintNew with the Invoice flag. It then unticks
        /// select-all and every row so the next print starts with no selection.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int j = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < j; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints or previews every ticked invoice for the given PrintFlag, such as Invoice,
        /// InvoiceList, Challan, Transport or Packing Slip. Each ticked invoice is read and passed
        /// to the data layer's print call. Then one report is either shown or sent to the printer,
        /// with the machine Id as its parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int RecordCount = dataGridView1.Rows.Count;
                string Option = "";
                string InvoiceReportType = "";

                List<long> InvId = new List<long>();
                DataGridViewRow CurrentRow1 = new DataGridViewRow();
                // intRow is updated to the current row here, and the delete path also reads that
                // field.
                CurrentRow1 = dataGridView1.CurrentRow;
                intRow = CurrentRow1.Index;
                for (int i = 0; i < RecordCount; i++)
                {
                    // Ticked rows are collected by their column 2 Id. Unlike
                    // Get_Selected_Invoices, hidden rows are included too.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        InvId.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }
                int intSelRecs = InvId.Count;
                if (InvId.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Delete_rpt_invoice(0) runs once, before any invoice is passed to Print or
                // Print_InvoiceList.
                int DeleteList = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice InvoiceDetail = new ABM6_Invoice.Defination.Invoice();

                char WithAddress = 'T';
                // The InvTypeOption key in the SalesInvoiceList section of the company INI decides
                // how the copy label and report are chosen for Invoice prints.
                Option = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // With T, a dialog makes the choice and leaves it in
                    // Program.oGlobal.InvoiceType and ReportName. If both are empty, printing
                    // stops before anything is printed.
                    if (Option.ToString() == "T")
                    {
                        frmInvoiceType objFrmInvType = new frmInvoiceType();
                        objFrmInvType.ShowDialog();
                        objFrmInvType.Dispose();
                        Originaldup = Program.oGlobal.InvoiceType;
                        InvoiceReportType = Program.oGlobal.ReportName;
                        if (Originaldup == "" && InvoiceReportType == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Otherwise the combo item's Text becomes the copy label, and Text2 plus
                        // .rpt becomes the report file name.
                        Originaldup = ((AmisysItem)(cmbInvoiceType.SelectedItem)).Text.ToString();
                        InvoiceReportType = ((AmisysItem)(cmbInvoiceType.SelectedItem)).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every flag other than Invoice prints with the Original label.
                    Originaldup = "Original";
                }
                for (int i = 0; i < intSelRecs; i++)
                {
                    long E = Convert.ToInt64(InvId[i].ToString());
                    InvoiceDetail = Program.ObjInvoiceDL.Read_InvoiceNew(E);

                    // WithAddress starts as T and becomes Y or N from the two option buttons. If
                    // neither button is checked, T is passed.
                    if (OptWithAddress.Checked == true)
                    {
                        WithAddress = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        WithAddress = 'N';
                    }
                    int Print = 0;
                    // The InvoiceList flag goes through Print_InvoiceList, and every other flag
                    // goes through Print. Their return values are not checked.
                    if (PrintFlag == "InvoiceList")
                    {
                        Print = Program.ObjInvoiceDL.Print_InvoiceList(InvoiceDetail, Originaldup, WithAddress, PrintFlag);
                    }
                    else
                    {
                        Print = Program.ObjInvoiceDL.Print(InvoiceDetail, Originaldup, WithAddress, PrintFlag);
                    }
                }


                if (intSelRecs == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (intSelRecs != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer crpt = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Challan and Packing Slip both use ChallanNew.rpt, Transport and InvoiceList
                    // have their own files, and the Invoice flag keeps the report chosen above.
                    if (PrintFlag == "Challan")
                    {
                        crpt.ReportName = "ChallanNew.rpt";
                        InvoiceReportType = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        crpt.ReportName = "Transport.rpt";
                        InvoiceReportType = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        crpt.ReportName = "InvoiceList.rpt";
                        InvoiceReportType = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        crpt.ReportName = "ChallanNew.rpt";
                        InvoiceReportType = "ChallanNew.rpt";
                    }
                    else
                    {
                        crpt.ReportName = InvoiceReportType.ToString();
                    }

                    crpt.ReportPath = Program.oGlobal.RptPath;
                    crpt.ParameterFieldCount = 3;
                    // The parameter array has ten slots, and only the first, the machine Id, is
                    // set here.
                    string[] Parameter = new string[10];
                    Parameter[0] = Program.oGlobal.MacId.ToString();
                    // With preview unchecked the report goes straight to the printer. With preview
                    // checked the viewer opens with the machine Id as its first item.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(InvoiceReportType, Program.oGlobal.RptPath, 3, Parameter);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        crpt.item[0] = Program.oGlobal.MacId.ToString();
                        crpt.Show();
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of the Ids of ticked, visible rows and returns their count
        /// through intSelRecs. Ticked rows with Ids 12 and 40 give 12,40 and a count of 2. The
        /// trailing comma is cut off, no selection returns an empty string, and an error returns
        /// null after logging.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {

                int RecordCount = dataGridView1.Rows.Count;
                string InvoiceList = "";
                intSelRecs = 0;
                for (int i = 0; i < RecordCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long BKId = 0;
                        // Hidden rows are skipped even when they are ticked.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            BKId = long.Parse(dataGridView1[2, i].Value.ToString());
                            InvoiceList = InvoiceList + BKId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    InvoiceList = InvoiceList.Substring(0, (InvoiceList.Length - 1));
                }
                else
                {
                    InvoiceList = "";
                }
                return InvoiceList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

            }
        }
        /// <summary>
        /// Works like Get_Selected_Invoices, and also sets Result to true when any selected row is
        /// not marked C or has the dark green agent cell that FillGV gives GenerateComm T invoices.
        /// Result is never set back to false here, so the caller's starting value stands when no
        /// row matches.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs,ref bool Result)
        {
            try
            {

                int RecordCount = dataGridView1.Rows.Count;
                string InvoiceList = "";
                intSelRecs = 0;
                for (int i = 0; i < RecordCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long BKId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The colour test needs the exact Green set by FillGV. The LightGreen
                            // on paid rows without commission does not match.
                            if (dataGridView1[29, i].Value.ToString() != "C" || dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.Green)
                            {
                                Result = true;
                            }
                            BKId = long.Parse(dataGridView1[2, i].Value.ToString());
                            InvoiceList = InvoiceList + BKId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    InvoiceList = InvoiceList.Substring(0, (InvoiceList.Length - 1));
                }
                else
                {
                    InvoiceList = "";
                }
                return InvoiceList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;

            }
        }
        #endregion
    }
}

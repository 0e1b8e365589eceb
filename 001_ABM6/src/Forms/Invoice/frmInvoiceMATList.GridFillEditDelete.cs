/*
 * Lists invoices in dataGridView1 and lets the user pick one to edit or delete. FillGV clears and
 * rebuilds every row from the invoice data layer for a filter. Update_Fill_GridView rewrites a
 * single row after reading its invoice again by Id. btnEdit_Click and DELETE_Function both work
 * through the shared fields GvId and intRow, which must point at the same row before a delete
 * runs. Cell colours set while filling also act as state: LightYellow in cell 1 and Green in cell
 * 11 later stop an edit. Each method catches any exception, shows it in a message box and writes
 * it to the exception log.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice.Defination;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATList : Form
    {
        /// <summary>
        /// Applies the grid's fixed look and selection mode. It indexes columns 0 to 4 directly, so
        /// the columns must already exist; any failure is shown and logged rather than thrown.
        /// </summary>
        public void SetGv()
        {
            try
            {
                
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

                // Column 0 is the tick cell that FillGV resets to 0 for each row, so it only needs
                // a narrow width.
                dataGridView1.Columns[0].Width = 40;

                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;

                dataGridView1.Columns[2].Width = 150;
                
                dataGridView1.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                // Rows that FillGV gives a status colour through their own DefaultCellStyle show
                // that colour instead of this alternating pink.
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;

                // Full row selection makes CurrentRow the row the user clicked, which
                // btnEdit_Click reads when CurrentRowFlag is not "T".
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Ex)
            {

                // Message format is "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". The same format is used by every handler in this form.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the selected invoice in frmInvoiceMATNew for editing. It first picks the row,
        /// either from the ticked rows when CurrentRowFlag is "T" or from the current row
        /// otherwise. It then refuses rows locked by colour and GST invoices, and asks for
        /// confirmation when money has been received. Only after all checks pass are GvId and
        /// intRow handed on to the edit form.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                 
                Program.oGlobal.objLog.WriteLog( this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // Cnt receives the number of ticked rows counted by Get_Selected_Invoices.
                int Cnt = 0;
                //Validate the selected records
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // In this mode Get_Selected_Invoices sets GvId and intRow from the ticked
                    // row.
                    Get_Selected_Invoices(ref Cnt, ref GvId);
                    // Exactly one ticked row is required. For example, two ticks or none both show
                    // the warning and clear every tick.
                    if (Cnt > 1 || Cnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //DEselect all the selected rows
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // Writing 0 to column 0 of every row unticks all rows, so the user
                            // starts the selection again.
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus goes back to the tick cell of the current row, so the user can
                        // tick a single row straight away.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row the click does nothing.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                   
                    // The row at index Rows.Count - 1 is never taken by this path. For example,
                    // with 10 rows, clicking index 9 returns without editing.
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 holds the invoice Id that FillGV writes from Id__IM_Id, so GvId
                        // and intRow now refer to the same row.
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // FillGV paints cell 1 LightYellow for invoices from another year or for
                // "reference" entries. Those rows cannot be edited here. The sales-return
                // colouring skips cell 1 when it is LightYellow, so this check still holds on such
                // rows.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // FillGV paints cell 11 Green on settled rows whose GenerateComm is "T". Those
                // rows are refused. A YellowGreen cell ("D") does not block the edit.
                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == System.Drawing.Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                bool bln;
                // When Validate_InvoiceEdit returns true, the user is warned that an amount has
                // been received and may still go on by answering Yes.
                bln=Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if(bln)
                {
                    DialogResult askUpdate = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (askUpdate == DialogResult.No)
                    {
                        return;
                    }
                }

                // A true result from Validate_InvoiceDelete_NotGST stops the edit, and the user is
                // told to use the GST invoice list instead. The refusal is also written to the
                // normal log.
                bln = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (bln)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine;
                    LogMessage = LogMessage + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // Column 3 holds the invoice number composed from prefix, number and suffix, as
                // written by FillGV or Update_Fill_GridView.
                string Enteredinv = dataGridView1[3, intRow].Value.ToString();

               

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + Enteredinv);

                // The edit form opens as a child of the same MDI parent, with SaveFlag "Edit" and
                // Flag "N".
                frmInvoiceMATNew frm = new frmInvoiceMATNew();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = this.MdiParent;
                frm.Show();

                // Fill_ControlsWithData runs after Show, so the invoice data is loaded once the
                // form's own start-up steps have run.
                frm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the list form. Any failure is shown and logged like the other handlers.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                this.Close();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads invoice Id again and rewrites row i from it, then recalculates the totals. Unlike
        /// FillGV, the status test here uses ReceivedAmount alone without SRAmt, and the pending
        /// amount is written as read. It also leaves the cell colours of cells 0 to 11 untouched.
        /// Cells whose source value is null or zero (Haste name, bill amount) keep their previous
        /// contents.
        /// </summary>
        public void Update_Fill_GridView(Int64 Id, int i)
        {
            try
            {

                ABM6_Invoice.Defination.Invoice obj = new ABM6_Invoice.Defination.Invoice();
                obj = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                string prevlocalVoucher;


                // Invoice number composition: prefix "A", number "101" and suffix "X" give
                // "A-101-X". With no prefix and no suffix the cell shows just "101".
                if (obj.Prefix__IM_Prefix.ToString() != "")
                {
                    dataGridView1[3, i].Value = obj.Prefix__IM_Prefix + "-" + obj.InvoiceNumber__IM_InvoiceNo;
                    prevlocalVoucher = obj.Prefix__IM_Prefix + "-" + obj.InvoiceNumber__IM_InvoiceNo;
                }
                else
                {
                    dataGridView1[3, i].Value = obj.InvoiceNumber__IM_InvoiceNo;
                    prevlocalVoucher = obj.InvoiceNumber__IM_InvoiceNo;
                }

                if (obj.Suffix__IM_Suffix.ToString() != "")
                {
                    dataGridView1[3, i].Value = prevlocalVoucher + "-" + obj.Suffix__IM_Suffix;
                }

                dataGridView1[4, i].Value = obj.Date__IM_Date;


                dataGridView1[5, i].Value = obj.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = obj.LRDate__IM_LRDate; 
                dataGridView1[7, i].Value = obj.CustomerId__IM_CustId;
                dataGridView1[8, i].Value = obj.CustName;
                dataGridView1[9, i].Value = obj.City;

                dataGridView1[11, i].Value = obj.AgentName;
                dataGridView1[12, i].Value = obj.AgentCommPer__IM_AgentCommPer;

                if (obj.HasteName != null)
                {
                    dataGridView1[13, i].Value = obj.HasteName;
                }


                dataGridView1[14, i].Value = obj.ChallanNo__IM_ChallanNo;
                dataGridView1[15, i].Value = obj.ChallanDate__IM_ChallanDate;

                dataGridView1[16, i].Value = obj.TransportName__IM_Transport; 
                // A zero bill amount leaves cell 17 with whatever value it already held.
                if ( obj.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, i].Value = obj.BillAmt__IM_BillAmt;
                }
                dataGridView1[18, i].Value = obj.CashCredit__IM_CashCredit;
                dataGridView1[19, i].Value = obj.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = obj.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, i].Value = obj.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = obj.Chrg4Amt__IM_Chrg4Amt;

                // Sets the row colour and the status in column 29. A fully received or cash
                // invoice becomes LightGreen "C". For example, bill 1000 with 400 received becomes
                // LightBlue "I", and 0 received becomes LightPink "I". Any other case keeps the
                // row's previous colour and status.
                if (obj.ReceivedAmount == obj.BillAmt__IM_BillAmt || obj.CashCredit__IM_CashCredit == "Cash")
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[29, i].Value = "C";
                }
                else if (obj.ReceivedAmount > 0 && obj.ReceivedAmount != obj.BillAmt__IM_BillAmt)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, i].Value = "I";
                }
                else if (obj.ReceivedAmount == 0)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }


                dataGridView1[26, i].Value = obj.ReceivedAmount;

                // A received date whose short date text is "01/01/0001" (DateTime.MinValue in a
                // culture with that format) is treated as no date and shown blank. The test
                // depends on the current culture's short date format.
                if (obj.ReceivedDate.ToString() != "")
                {
                    if (obj.ReceivedDate.ToShortDateString() != "01/01/0001")
                    {
                        dataGridView1[27, i].Value = obj.ReceivedDate;
                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }
                }
                 

                dataGridView1[28, i].Value = obj.PendingAmount;
                dataGridView1[30, i].Value = obj.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = obj.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = obj.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, i].Value = obj.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = obj.Remarks2__IM_Remarks2;


                if (obj.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, i].Value = obj.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    dataGridView1[35, i].Value = "N";
                }

                dataGridView1[36, i].Value = obj.PymtDays__IM_PymtDays.ToString();

                // Overdue days are counted from the invoice date. With chkWithPymtDays ticked,
                // only days beyond the payment days count: a 45-day-old invoice with 30 payment
                // days gives 15, and a 20-day-old one gives 0. Unticked, the same invoice gives
                // 45.
                TimeSpan ts = (DateTime.Now - obj.Date__IM_Date);
                int GtDue = 0;
                if(chkWithPymtDays.Checked==true)
                {
                    if (ts.Days > obj.PymtDays__IM_PymtDays)
                    {
                        GtDue = ts.Days - obj.PymtDays__IM_PymtDays;
                    }
                }
                else
                {
                    GtDue = ts.Days;
                }
                

                // Settled rows ("C") keep their existing column 37 value. Here the count is
                // written even when it is 0.
                if (dataGridView1[29, i].Value.ToString() != "C")
                {
                    dataGridView1[37, i].Value = GtDue;
                }
                if (obj.OrderNo__IM_OrderNo != null)
                {
                    dataGridView1[38, i].Value = obj.OrderNo__IM_OrderNo.ToString();
                    // The order number goes to both column 10 and column 38, matching FillGV.
                    dataGridView1[10, i].Value = obj.OrderNo__IM_OrderNo.ToString();
                }
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the whole grid from the invoice data layer for the given filter. When
        /// chkShowreference is ticked, opening reference entries are read into the same list before
        /// the invoices. Each record fills one row with its number, dates, party, amounts, status
        /// colour and overdue days. After the loop, FillGV_BYBillWise and Calculate_BillTotal run;
        /// an empty list skips straight to the totals.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                
                
                // The rdall option is reset every time the list is rebuilt.
                rdall.Checked = true;

                
                // All existing rows are removed first, so row index i below matches ObjList[i].
                dataGridView1.Rows.Clear();

                List<ABM6_Invoice.Defination.Invoice> ObjList = new List<ABM6_Invoice.Defination.Invoice>();
                if (chkShowreference.Checked == true)
                {
                    // Both reads receive the same list by ref, so reference entries and invoices
                    // end up in one list.
                    Program.ObjInvoiceDL.ReadAll_Openingreference(ref ObjList,ObjInvoiceFilter);
                }

                Program.ObjInvoiceDL.ReadAll_InvoiceList(ref ObjList, ObjInvoiceFilter);


                double Total = 0;
                double Total1 = 0;
                double Total2 = 0;
                // With no records the grid stays empty, FillGV_BYBillWise does not run and the
                // totals are worked out for the empty grid.
                if (ObjList.Count == 0)
                {
                    Calculate_BillTotal();
                }
                else
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        // Rows are added in list order. Column 0 starts unticked, column 1 holds
                        // the 1-based serial number, and its tooltip shows the invoice Id.
                        dataGridView1.Rows.Add();
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = (i + 1);
                        dataGridView1.Rows[i].Cells[1].ToolTipText = ObjList[i].Id__IM_Id.ToString();

                        dataGridView1[2, i].Value = ObjList[i].Id__IM_Id;

                        string prevlocalVoucher = "";

                        if (ObjList[i].Prefix__IM_Prefix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = ObjList[i].Prefix__IM_Prefix + "-" + ObjList[i].InvoiceNumber__IM_InvoiceNo;
                            prevlocalVoucher = ObjList[i].Prefix__IM_Prefix + "-" + ObjList[i].InvoiceNumber__IM_InvoiceNo;
                        }
                        else
                        {
                            dataGridView1[3, i].Value = ObjList[i].InvoiceNumber__IM_InvoiceNo;
                            prevlocalVoucher = ObjList[i].InvoiceNumber__IM_InvoiceNo;
                        }

                        if (ObjList[i].Suffix__IM_Suffix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = prevlocalVoucher + "-" + ObjList[i].Suffix__IM_Suffix;
                        }
                        dataGridView1[4, i].Value = ObjList[i].Date__IM_Date;
                        // Reference entries show the word "reference" in column 5 instead of an LR
                        // number and date.
                        if (ObjList[i].Suffix__IM_Suffix == "reference")
                        {
                            dataGridView1[5, i].Value = ObjList[i].Suffix__IM_Suffix;
                        }
                        else
                        {
                            if (ObjList[i].LRNo__IM_LRNo != null)
                            {
                                dataGridView1[5, i].Value = ObjList[i].LRNo__IM_LRNo;
                                dataGridView1[6, i].Value = ObjList[i].LRDate__IM_LRDate;
                            }
                        }                        
                        dataGridView1[7, i].Value = ObjList[i].CustomerId__IM_CustId;
                        dataGridView1[8, i].Value = ObjList[i].CustName;
                        // The customer name cell carries the customer Id as its tooltip.
                        dataGridView1.Rows[i].Cells[8].ToolTipText = ObjList[i].CustomerId__IM_CustId.ToString();
                        dataGridView1[9, i].Value = ObjList[i].City;

                        dataGridView1[11, i].Value = ObjList[i].AgentName;
                        dataGridView1[12, i].Value = ObjList[i].AgentCommPer__IM_AgentCommPer;

                        if (ObjList[i].HasteName != null)
                        {
                            dataGridView1[13, i].Value = ObjList[i].HasteName;
                        }



                        // Column 14 shows total quantity when its column is named "PCS" and the
                        // challan number otherwise. The challan date in column 15 is written in
                        // both cases whenever a challan number exists.
                        if (dataGridView1.Columns[14].Name == "PCS")
                        {
                            dataGridView1[14, i].Value = ObjList[i].TotalQty;
                        }
                        else
                        {
                            if (ObjList[i].ChallanNo__IM_ChallanNo != null)
                            {
                                dataGridView1[14, i].Value = ObjList[i].ChallanNo__IM_ChallanNo;
                            }
                        }
                        if (ObjList[i].ChallanNo__IM_ChallanNo != null)
                        {
                            dataGridView1[15, i].Value = ObjList[i].ChallanDate__IM_ChallanDate;
                        }

                            


                        if (ObjList[i].TransportName__IM_Transport != null)
                        {
                            dataGridView1[16, i].Value = ObjList[i].TransportName__IM_Transport;
                        }
                        // Setting ValueType to double makes cell 17 treat its bill amount as a
                        // number rather than text.
                        dataGridView1.Rows[i].Cells[17].ValueType = typeof(double);

                        if (ObjList[i].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[17, i].Value = ObjList[i].BillAmt__IM_BillAmt;
                            Total = Total + Convert.ToDouble(ObjList[i].BillAmt__IM_BillAmt.ToString());
                        }


                        if (ObjList[i].CashCredit__IM_CashCredit != null)
                        {
                            dataGridView1[18, i].Value = ObjList[i].CashCredit__IM_CashCredit;
                        }
                        dataGridView1[19, i].Value = ObjList[i].Chrg1Amt__IM_Chrg1Amt;
                        dataGridView1[20, i].Value = ObjList[i].Chrg2Amt__IM_Chrg2Amt;
                        dataGridView1[21, i].Value = ObjList[i].Chrg3Amt__IM_Chrg3Amt;
                        dataGridView1[22, i].Value = ObjList[i].Chrg4Amt__IM_Chrg4Amt;

                        // A row is settled ("C", LightGreen) when received plus sales return
                        // equals the bill, or when it is a cash invoice. For example, bill 1000,
                        // received 700 and return 300 is settled. On settled rows, GenerateComm
                        // "T" paints cell 11 Green, which btnEdit_Click refuses, and "D" paints it
                        // YellowGreen.
                        if (ObjList[i].ReceivedAmount + ObjList[i].SRAmt == ObjList[i].BillAmt__IM_BillAmt || ObjList[i].CashCredit__IM_CashCredit == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1[29, i].Value = "C";
                            if (dataGridView1[2, i].Value.ToString()=="T")
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                            }
                            else if (ObjList[i].GenerateComm == "T")
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                            }
                            else if (ObjList[i].GenerateComm == "D")
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.YellowGreen;
                            }
                        }
                        else if (ObjList[i].ReceivedAmount + ObjList[i].SRAmt > 0 && ObjList[i].ReceivedAmount + ObjList[i].SRAmt != ObjList[i].BillAmt__IM_BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1[29, i].Value = "I";
                        }
                        else if (ObjList[i].ReceivedAmount == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1[29, i].Value = "I";
                        }

                       
                        // Column 26 shows only the received amount; the sales return is shown
                        // separately in column 39.
                        dataGridView1[26, i].Value = ObjList[i].ReceivedAmount;
                        Total1 = Total1 + Convert.ToDouble(ObjList[i].ReceivedAmount.ToString());

                        if (ObjList[i].ReceivedDate.ToString() != "")
                        {
                            if (ObjList[i].ReceivedDate.ToShortDateString() != "01/01/0001")
                            {
                                dataGridView1[27, i].Value = ObjList[i].ReceivedDate;
                            }
                            else
                            {
                                dataGridView1[27, i].Value = "";
                            }
                        }

                        // Pending shown is pending minus return when pending is positive, else
                        // return minus pending. For example, pending 500 with return 200 shows
                        // 300, pending 0 with return 200 shows 200, and pending -100 with no
                        // return shows 100.
                        if (ObjList[i].PendingAmount > 0)
                        {
                            dataGridView1[28, i].Value = ObjList[i].PendingAmount - ObjList[i].SRAmt;
                        }
                        else
                        {
                            dataGridView1[28, i].Value = ObjList[i].SRAmt - ObjList[i].PendingAmount;
                        }

                        Total2 = Total2 + Convert.ToDouble(ObjList[i].PendingAmount.ToString());

                        if (ObjList[i].BaleNo__IM_BaleNo != null)
                        {
                            dataGridView1[30, i].Value = ObjList[i].BaleNo__IM_BaleNo;
                        }
                        if (ObjList[i].NoOFBale__IM_NoOfBale != 0)
                        {
                            dataGridView1[31, i].Value = ObjList[i].NoOFBale__IM_NoOfBale;
                        }
                        if (ObjList[i].DeliveryAt__IM_DeliveryAt != null)
                        {
                            dataGridView1[32, i].Value = ObjList[i].DeliveryAt__IM_DeliveryAt;
                        }
                        if (ObjList[i].Remarks1__IM_Remarks1 != null)
                        {
                            dataGridView1[33, i].Value = ObjList[i].Remarks1__IM_Remarks1;
                        }
                        if (ObjList[i].Remarks2__IM_Remarks2 != null)
                        {
                            dataGridView1[34, i].Value = ObjList[i].Remarks2__IM_Remarks2;
                        }
                        

                        if (ObjList[i].RcvdChallan__IM_RcvdChallan == "Y")
                        {
                            dataGridView1[35, i].Value = ObjList[i].RcvdChallan__IM_RcvdChallan;
                        }
                        else
                        {
                            dataGridView1[35, i].Value = "N";
                        }
                        dataGridView1[36, i].Value = ObjList[i].PymtDays__IM_PymtDays.ToString();
                        // Column 37 defaults to "0". It is replaced only on unsettled rows with a
                        // positive overdue count.
                        dataGridView1[37, i].Value = "0";
                        TimeSpan ts = (DateTime.Now - ObjList[i].Date__IM_Date);
                        int GtDue = 0;
                        // Overdue days follow the same rule as Update_Fill_GridView, counting only
                        // days past PymtDays when chkWithPymtDays is ticked.
                        if (chkWithPymtDays.Checked == true)
                        {
                            if (ts.Days > ObjList[i].PymtDays__IM_PymtDays)
                            {
                                GtDue = ts.Days - ObjList[i].PymtDays__IM_PymtDays;
                            }
                        }
                        else
                        {
                            GtDue = ts.Days;
                        }

                        if (dataGridView1[29, i].Value.ToString() != "C")
                        {
                            if (GtDue > 0)
                            {
                                dataGridView1[37, i].Value = GtDue;
                            }
                        }

                        // Invoices from a year other than Program.CurrentYear get LightYellow in
                        // cells 0, 1, 3 and 4. The colour in cell 1 is what btnEdit_Click checks
                        // to refuse an edit.
                        if (ObjList[i].Year__IM_Year != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                        }
                        // Reference entries get the same LightYellow marking, so they cannot be
                        // edited either.
                        if (ObjList[i].Suffix__IM_Suffix == "reference")
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                        }

                        // The order number goes to both column 10 and column 38, so both columns
                        // show the same value.
                        if (ObjList[i].OrderNo__IM_OrderNo != null)
                        {
                            dataGridView1[10, i].Value = ObjList[i].OrderNo__IM_OrderNo.ToString();
                            dataGridView1[38, i].Value = ObjList[i].OrderNo__IM_OrderNo.ToString();                            
                        }


                        // Invoices with a sales return are marked by white text on dark blue in
                        // cells 0 to 7. Cell 1 keeps LightYellow where it was set, so the edit
                        // lock holds on such rows.
                        if(ObjList[i].SRAmt >0)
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

                        // Column 39 holds the sales return amount as text, and column 40 holds the
                        // voucher number when one exists.
                        dataGridView1[39, i].Value = ObjList[i].SRAmt.ToString();
                        if (ObjList[i].VoucherNo != null)
                        {
                            dataGridView1[40, i].Value = ObjList[i].VoucherNo.ToString();
                        }

                        

                        
                    }
                    // Runs only after every row is filled, so FillGV_BYBillWise sees the full grid
                    // before the totals are recalculated.
                    FillGV_BYBillWise();
                    Calculate_BillTotal();
                    
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the invoice GvId through Delete_MAT, then removes grid row intRow. Both fields
        /// must have been set for the same row beforehand, as btnEdit_Click does. If Delete_MAT
        /// throws, the catch runs and the row stays in the grid.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // The Id is logged before the delete, so the log shows which record was attempted
                // even if the delete fails.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                
                Program.ObjInvoiceDL.Delete_MAT(GvId);

                LogMessage = "Record Deleted Successfully.";

                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed only after the delete and the success message.
                // Calculate_BillTotal then updates the totals for the remaining rows.
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

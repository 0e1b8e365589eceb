/*
 * Builds, refreshes and acts on the invoice list grid of frmInvoiceWGTList. FillGV clears the grid
 * and writes one row per invoice read through Program.ObjInvoiceDL. It shows payment status as a
 * row colour and as a "C" or "I" flag in column 29, and marks rows that may not be edited with
 * cell colours. Update_Fill_GridView later rewrites a single row from a fresh read. btnEdit_Click
 * and DELETE_Function read those colours and flags back to refuse changes, and they share the form
 * fields GvId (invoice id) and intRow (grid row). FillGV (when it finds data),
 * Update_Fill_GridView and DELETE_Function finish by recomputing totals through
 * Calculate_BillTotal.
 */
#region USING DIRECTIVES
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Utilites;
using System.Reflection;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Reference;
using ABM6_Reference.Defination;
using ObbeNix;
using System.Linq;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ExpandableGridView;
using MySql.Data.MySqlClient;
using ABM_6.Forms.Invoice;

#endregion

namespace ABM_6.Forms.Invoice

{
    public  partial class frmInvoiceWGTList : Form
    {
        #region EVENTS

        /// <summary>
        /// Applies layout and colours to the grid, and assumes it already has at least five
        /// columns. Column 0 is the selection checkbox column that btnEdit_Click resets, and column
        /// 2 holds the invoice id. If a column index is missing, the exception is caught, shown and
        /// logged like every other handler here.
        /// </summary>
        public void SetGv()
        {
            try
            {
                #region SET GV PROPERTIES

                // The 3D border and the White/Pink alternating rows apply to the grid as a whole.
                // The status colours that FillGV sets on each row's DefaultCellStyle take
                // precedence over them.
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

                // Selecetion Column
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;

                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;

                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                // Full-row selection makes CurrentRow, which btnEdit_Click reads, correspond to
                // the row the user clicked anywhere.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                #endregion
            }
            catch (Exception ex)
            {
                // The message carries the form name, the name of the running method (found by
                // reflection) and the exception text and source. It is shown to the user and then
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the selected invoice in frmInvoiceWGTNew for editing. The invoice is found either
        /// from the checkbox selection or from the current row, depending on
        /// Program.oGlobal.CurrentRowFlag. The edit is refused for locked rows, commission rows and
        /// invoices that the GST check reports. If payment has been received, the user must confirm
        /// first.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int Selected = 0;
                int i;
                // With the flag "T", the selection comes from the checkboxes through
                // Get_Selected_Invoices, which returns the count and the id by ref. Exactly one
                // checked row is required.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    this.Get_Selected_Invoices(ref Selected, ref GvId);

                    // With zero or several rows checked, the user is told to pick one. Every
                    // checkbox in column 0 is then cleared and focus returns to the current row's
                    // checkbox cell, so the user can start the selection again.
                    if (Selected > 1 || Selected == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (i = 0; i < (dataGridView1.Rows.Count); i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    // In current-row mode, nothing happens when no row is current.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    // The grid's last row is never edited; choosing it returns without action. For
                    // any other row, intRow is recorded and the id is parsed from column 2, where
                    // FillGV stored Id__IM_Id.
                    if(dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // FillGV paints column 1 LightYellow for rows from another year than
                // Program.CurrentYear and for rows whose suffix is "reference". The colours are
                // compared through their ToString text, so only that named colour matches.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    System.Windows.Forms.MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // FillGV colours column 11 Green when the invoice's GenerateComm is "T". Such rows
                // cannot be edited.
                if(dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    System.Windows.Forms.MessageBox.Show(" You can not  Edit This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return; 

                }
                //EDIT VALIDATION
                bool IsExists = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);

                // A true result from Validate_InvoiceEdit means an amount has been received
                // against the bill. The edit continues only if the user answers Yes.
                if (IsExists)
                {

                    DialogResult objdialogresult;
                    objdialogresult = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (objdialogresult == DialogResult.No)
                    {
                        return;
                    }
                }

                //EDIT VALIDATION FOR GST

               IsExists = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                // A true result from Validate_InvoiceDelete_NotGST blocks the edit. The user is
                // pointed to the GST invoice list, and the message is also logged.
                if (IsExists)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + System.Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The edit form opens as a sibling MDI child in "Edit" mode, with both ItemId and
                // GvId set to the selected id. Its controls are filled only after Show, so
                // Fill_ControlsWithData runs after the new form's Load handler has run.
                frmInvoiceWGTNew InvoiceList = new frmInvoiceWGTNew();
                InvoiceList.SaveFlag = "Edit";
                InvoiceList.Flag = "N";
                InvoiceList.ItemId = Convert.ToInt64(GvId.ToString());
                InvoiceList.GvId = Convert.ToInt64(GvId.ToString());
                // Column 3 holds the displayed invoice number (prefix, number and suffix joined),
                // which is used here only for the log line.
                string Prefix = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId +" and  InvNo : "+Prefix);
                InvoiceList.MdiParent = this.MdiParent;
                InvoiceList.Show();
                InvoiceList.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the list form. Any exception from closing is reported the same way as in the
        /// other handlers.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rewrites grid row Row from a fresh read of invoice Id, typically after an edit, and then
        /// recomputes the totals. Unlike FillGV, it does not touch the id, serial number, row-lock
        /// colours or the commission colour. Several cells keep their old value when the new value
        /// is empty or zero, so Row must be the row that already shows this invoice.
        /// </summary>
        public void Update_Fill_GridView(long Id, int Row)
        {
            try
            {
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                // As in FillGV, the status test below adds SRAmt to ReceivedAmount. The read
                // does not fill SRAmt, so the amount FillGV wrote in column 39 is taken.
                objInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id,"");
                objInvoice.SRAmt = Convert.ToDouble(dataGridView1[39, Row].Value);
                string InvNo = "";

                // The display number joins the parts with hyphens. For example, prefix "A", number
                // "12" and suffix "X" give "A-12-X", and an empty prefix with suffix "X" gives
                // "12-X".
                if (objInvoice.Prefix__IM_Prefix.ToString() != "")
                {
                    dataGridView1[3, Row].Value = objInvoice.Prefix__IM_Prefix + "-" + objInvoice.InvoiceNumber__IM_InvoiceNo;
                    InvNo = objInvoice.Prefix__IM_Prefix + "-" + objInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                else
                {
                    dataGridView1[3, Row].Value = objInvoice.InvoiceNumber__IM_InvoiceNo;
                    InvNo = objInvoice.InvoiceNumber__IM_InvoiceNo;
                }

                if (objInvoice.Suffix__IM_Suffix.ToString() != "")
                {
                    dataGridView1[3, Row].Value = InvNo + "-" + objInvoice.Suffix__IM_Suffix;
                }

                dataGridView1[4, Row].Value = objInvoice.Date__IM_Date;
                dataGridView1[5, Row].Value = objInvoice.LRNo__IM_LRNo;
                dataGridView1[6, Row].Value = objInvoice.LRDate__IM_LRDate; 
                dataGridView1[7, Row].Value = objInvoice.CustomerId__IM_CustId;
                dataGridView1[8, Row].Value = objInvoice.CustName;
                dataGridView1[9, Row].Value = objInvoice.City;
                dataGridView1[11, Row].Value = objInvoice.AgentName;
                dataGridView1[12, Row].Value = objInvoice.AgentCommPer__IM_AgentCommPer;
                // A null HasteName leaves the cell's previous text in place instead of blanking
                // it.
                if (objInvoice.HasteName != null) dataGridView1[13, Row].Value = objInvoice.HasteName;

                dataGridView1[14, Row].Value = objInvoice.ChallanNo__IM_ChallanNo;
                dataGridView1[15, Row].Value = objInvoice.ChallanDate__IM_ChallanDate;

                dataGridView1[16, Row].Value = objInvoice.TotalQty;
                // A zero bill amount leaves column 17 with whatever value it already held.
                if (objInvoice.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, Row].Value = objInvoice.BillAmt__IM_BillAmt;
                }
                dataGridView1[18, Row].Value = objInvoice.PymtDays__IM_PymtDays;
                dataGridView1[19, Row].Value = objInvoice.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, Row].Value = objInvoice.Chrg2Amt__IM_Chrg2Amt;
                dataGridView1[21, Row].Value = objInvoice.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, Row].Value = objInvoice.Chrg4Amt__IM_Chrg4Amt;

                // Received plus sales-return amount is compared with the bill amount. For a bill
                // of 1000, receipts of 600 plus returns of 400 make 1000, so the row turns
                // LightGreen and is flagged "C"; any invoice whose cash/credit field is "Cash"
                // also gets "C". A receipt of 300 with no return gives LightBlue "I", and nothing
                // received gives LightPink "I". These are exact double comparisons.
                if (objInvoice.ReceivedAmount + objInvoice.SRAmt == objInvoice.BillAmt__IM_BillAmt
                   || objInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    dataGridView1.Rows[Row].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[29, Row].Value = "C";
                }
                else if (objInvoice.ReceivedAmount + objInvoice.SRAmt > 0
                   && objInvoice.ReceivedAmount + objInvoice.SRAmt != objInvoice.BillAmt__IM_BillAmt)
                {
                    dataGridView1.Rows[Row].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, Row].Value = "I";
                }
                else if (objInvoice.ReceivedAmount == 0)
                {
                    dataGridView1.Rows[Row].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, Row].Value = "I";
                }

               
                dataGridView1[26, Row].Value = objInvoice.ReceivedAmount;
                DateTime ReceiveDate = objInvoice.ReceivedDate;
                // A default DateTime means no receipt date and is displayed blank.
                if (objInvoice.ReceivedDate.ToString() != "")
                {
                    if (objInvoice.ReceivedDate.Date != DateTime.MinValue)
                    {
                        dataGridView1[27, Row].Value = objInvoice.ReceivedDate;
                    }
                    else dataGridView1[27, Row].Value = "";
                }
                // Here column 28 gets PendingAmount unchanged, whereas FillGV adjusts it by the
                // sales-return amount.
                dataGridView1[28, Row].Value = objInvoice.PendingAmount;

                
                dataGridView1[30, Row].Value = objInvoice.BaleNo__IM_BaleNo;
                dataGridView1[31, Row].Value = objInvoice.NoOFBale__IM_NoOfBale;
                dataGridView1[32, Row].Value = objInvoice.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, Row].Value = objInvoice.Remarks1__IM_Remarks1;
                dataGridView1[34, Row].Value = objInvoice.Remarks2__IM_Remarks2;
                if (objInvoice.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, Row].Value = objInvoice.RcvdChallan__IM_RcvdChallan;
                }
                else dataGridView1[35, Row].Value = "N";


                dataGridView1[36, Row].Value = objInvoice.CashCredit__IM_CashCredit.ToString();

                // Days is the whole number of days since the invoice date. With "with payment
                // days" ticked, only days beyond the credit period count: an invoice 40 days old
                // with PymtDays 30 gives 10, and one 20 days old gives 0. Unticked, the same
                // invoice gives 40.
                TimeSpan datedifference =DateTime.Now - objInvoice.Date__IM_Date;
                int Pendingdays = 0;
                if (chkWithPymtDays.Checked)
                {
                    if (datedifference.Days > objInvoice.PymtDays__IM_PymtDays)
                    {
                        Pendingdays = datedifference.Days - objInvoice.PymtDays__IM_PymtDays;
                    }
                }
                else Pendingdays = datedifference.Days;

                // Overdue days are written only for rows not flagged "C". A row that becomes "C"
                // here keeps whatever column 37 held before.
                if (dataGridView1[29, Row].Value.ToString() != "C")
                {
                    dataGridView1[37, Row].Value = Pendingdays;
                }



                dataGridView1[38, Row].Value = objInvoice.OrderNo__IM_OrderNo.ToString();

                // The order number goes to both column 10 and column 38, as FillGV does for rows
                // that have one.
                dataGridView1[10, Row].Value = objInvoice.OrderNo__IM_OrderNo.ToString();

                // Recomputes the totals so they include the amounts just rewritten in this row.
                this.Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       /// <summary>
       /// Rebuilds the grid from scratch for the given filter. Optional reference rows are read
       /// first, then the invoice list is read into the same list. Row index i in the grid always
       /// matches list index i, because the grid is cleared first and one row is added per item.
       /// Status flags, colour locks and the hidden columns 39 and 40 that other methods read back
       /// are all set here.
       /// </summary>
       public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                //initialization
                rdall.Checked = true;
                // Selecting rdall and clearing the rows first keeps the grid and the list in step
                // for the index-based writes below.
                dataGridView1.Rows.Clear();
                //invoice

                List<ABM6_Invoice.Defination.Invoice> lstobjInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (chkShowreference.Checked)
                {
                    // When chkShowreference is ticked, reference entries are read into the list
                    // first, so they appear before the invoices that the next read supplies.
                    Program.ObjInvoiceDL.ReadAll_Openingreference(ref lstobjInvoice, ObjInvoiceFilter);
                }

                Program.ObjInvoiceDL.ReadAll_InvoiceList_ForVat(ref lstobjInvoice, ObjInvoiceFilter);

                double BillAmt = 0;
                double ReceviedAmt = 0;
                double PendingAmt = 0;
                

                // With nothing found, the grid stays empty, and neither FillGV_BYBillWise nor
                // Calculate_BillTotal is called.
                if (lstobjInvoice.Count == 0)
                {
                    //no data found
                }
                else
                {
                    
                        for (int i = 0 ; i < lstobjInvoice.Count; i++)
                    {
                        dataGridView1.Rows.Add();
                        // Column 0 is the selection checkbox, reset to 0. Column 1 is a 1-based
                        // serial number whose tooltip shows the invoice id, which column 2 also
                        // stores for btnEdit_Click.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = (i + 1);
                        dataGridView1.Rows[i].Cells[1].ToolTipText = lstobjInvoice[i].Id__IM_Id.ToString();
                        dataGridView1[2, i].Value = lstobjInvoice[i].Id__IM_Id;
                        string InvNo = "";

                        if (lstobjInvoice[i].Prefix__IM_Prefix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = lstobjInvoice[i].Prefix__IM_Prefix + "-" + lstobjInvoice[i].InvoiceNumber__IM_InvoiceNo;
                            InvNo = lstobjInvoice[i].Prefix__IM_Prefix + "-" + lstobjInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        }
                        else
                        {
                            dataGridView1[3, i].Value = lstobjInvoice[i].InvoiceNumber__IM_InvoiceNo;
                            InvNo = lstobjInvoice[i].InvoiceNumber__IM_InvoiceNo;
                        }
                        if (lstobjInvoice[i].Suffix__IM_Suffix.ToString() != "")
                        {
                            dataGridView1[3, i].Value = InvNo + "-" + lstobjInvoice[i].Suffix__IM_Suffix;
                        }

                        dataGridView1[4, i].Value = lstobjInvoice[i].Date__IM_Date;
                        dataGridView1[5, i].Value = lstobjInvoice[i].LRNo__IM_LRNo;
                        dataGridView1[6, i].Value = lstobjInvoice[i].LRDate__IM_LRDate;
                        dataGridView1[7, i].Value = lstobjInvoice[i].CustomerId__IM_CustId;
                        dataGridView1[8, i].Value = lstobjInvoice[i].CustName;
                        // The customer name cell's tooltip carries the customer id.
                        dataGridView1.Rows[i].Cells[8].ToolTipText = lstobjInvoice[i].CustomerId__IM_CustId.ToString();
                        dataGridView1[9, i].Value = lstobjInvoice[i].City;
                        dataGridView1[11, i].Value = lstobjInvoice[i].AgentName;
                        dataGridView1[12, i].Value = lstobjInvoice[i].AgentCommPer__IM_AgentCommPer;
                        dataGridView1[13, i].Value = lstobjInvoice[i].HasteName; 

                        dataGridView1[14, i].Value = lstobjInvoice[i].ChallanNo__IM_ChallanNo;
                        dataGridView1[15, i].Value = lstobjInvoice[i].ChallanDate__IM_ChallanDate;
                        dataGridView1[16, i].Value = lstobjInvoice[i].TotalQty;
                        // Typing column 17 as Double keeps the bill amount numeric for display and
                        // sorting. A zero amount leaves the cell empty and out of the running bill
                        // sum.
                        dataGridView1.Rows[i].Cells[17].ValueType = typeof(System.Double);
                        if (lstobjInvoice[i].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[17, i].Value = lstobjInvoice[i].BillAmt__IM_BillAmt;
                            BillAmt = BillAmt + Convert.ToDouble(lstobjInvoice[i].BillAmt__IM_BillAmt.ToString());
                        }
                        dataGridView1[18, i].Value = lstobjInvoice[i].PymtDays__IM_PymtDays;
                        dataGridView1[19, i].Value = lstobjInvoice[i].Chrg1Amt__IM_Chrg1Amt;
                        dataGridView1[20, i].Value = lstobjInvoice[i].Chrg2Amt__IM_Chrg2Amt;
                        dataGridView1[21, i].Value = lstobjInvoice[i].Chrg3Amt__IM_Chrg3Amt;
                        dataGridView1[22, i].Value = lstobjInvoice[i].Chrg4Amt__IM_Chrg4Amt;

                        // Uses the same status rule as Update_Fill_GridView. In addition, a "C"
                        // row gets column 11 in dark Green when GenerateComm is "T", which
                        // btnEdit_Click refuses to edit, and LightGreen otherwise.
                        if (lstobjInvoice[i].ReceivedAmount + lstobjInvoice[i].SRAmt == lstobjInvoice[i].BillAmt__IM_BillAmt
                           || lstobjInvoice[i].CashCredit__IM_CashCredit == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1[29, i].Value = "C";
                            if(lstobjInvoice[i].GenerateComm == "T")
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                            }
                            else
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.LightGreen;


                        }
                        else if (lstobjInvoice[i].ReceivedAmount + lstobjInvoice[i].SRAmt > 0
                            && lstobjInvoice[i].ReceivedAmount + lstobjInvoice[i].SRAmt != lstobjInvoice[i].BillAmt__IM_BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1[29, i].Value = "I";
                        }
                        else if (lstobjInvoice[i].ReceivedAmount == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1[29, i].Value = "I";
                        }
                        dataGridView1[26, i].Value =lstobjInvoice[i].ReceivedAmount;
                        ReceviedAmt = ReceviedAmt + Convert.ToDouble(lstobjInvoice[i].ReceivedAmount.ToString());
                        DateTime ReceiveDate = lstobjInvoice[i].ReceivedDate;
                        // Blank for a default DateTime, as in Update_Fill_GridView.
                        if (lstobjInvoice[i].ReceivedDate.ToString() != "")
                        {
                            if (lstobjInvoice[i].ReceivedDate.Date != DateTime.MinValue)
                            {
                                dataGridView1[27, i].Value = lstobjInvoice[i].ReceivedDate;
                            }
                            else dataGridView1[27, i].Value = "";
                        }
                        // The displayed pending amount is adjusted by the sales return. Pending
                        // 500 with a return of 200 shows 300. A pending amount of 0 or less shows
                        // the return minus the pending amount, so pending 0 with a return of 200
                        // shows 200. The running PendingAmt adds the raw PendingAmount.
                        if (lstobjInvoice[i].PendingAmount > 0)
                        {
                            dataGridView1[28, i].Value = (lstobjInvoice[i].PendingAmount - lstobjInvoice[i].SRAmt);
                        }
                        else dataGridView1[28, i].Value = (lstobjInvoice[i].SRAmt - lstobjInvoice[i].PendingAmount);

                        PendingAmt = PendingAmt + Convert.ToDouble(lstobjInvoice[i].PendingAmount.ToString());

                        dataGridView1[30, i].Value = lstobjInvoice[i].BaleNo__IM_BaleNo;
                        dataGridView1[31, i].Value = lstobjInvoice[i].NoOFBale__IM_NoOfBale;
                        dataGridView1[31, i].Value = lstobjInvoice[i].NoOFBale__IM_NoOfBale;
                        dataGridView1[32, i].Value = lstobjInvoice[i].DeliveryAt__IM_DeliveryAt;
                        dataGridView1[33, i].Value = lstobjInvoice[i].Remarks1__IM_Remarks1;
                        dataGridView1[34, i].Value = lstobjInvoice[i].Remarks2__IM_Remarks2;

                        if (lstobjInvoice[i].RcvdChallan__IM_RcvdChallan == "Y")
                        {
                            dataGridView1[35, i].Value = lstobjInvoice[i].RcvdChallan__IM_RcvdChallan;
                        }
                        else dataGridView1[35, i].Value = "N";

                        // The commission marker is applied again whatever the status, so any row
                        // with GenerateComm "T" has a Green column 11 and cannot be edited.
                        if (lstobjInvoice[i].GenerateComm == "T")
                        {
                            dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                        }


                        dataGridView1[36, i].Value = lstobjInvoice[i].CashCredit__IM_CashCredit.ToString();

                        TimeSpan datedifference = DateTime.Now - lstobjInvoice[i].Date__IM_Date;
                        int Pendingdays = 0;
                        if (chkWithPymtDays.Checked)
                        {
                            if (datedifference.Days > lstobjInvoice[i].PymtDays__IM_PymtDays)
                            {
                                Pendingdays = datedifference.Days - lstobjInvoice[i].PymtDays__IM_PymtDays;
                            }
                        }
                        else Pendingdays = datedifference.Days;

                        // An unpaid row shows overdue days. A "C" row with a receipt date shows
                        // the days from the invoice date to the receipt date instead, so an
                        // invoice paid 25 days after issue shows 25. A "C" row with no receipt
                        // date leaves the cell empty.
                        if (dataGridView1[29, i].Value.ToString() != "C")
                        {
                            dataGridView1[37, i].Value = Pendingdays;
                        }
                        else
                        {
                            if (lstobjInvoice[i].ReceivedDate != DateTime.MinValue)
                            {
                                datedifference = lstobjInvoice[i].ReceivedDate - lstobjInvoice[i].Date__IM_Date;
                                Pendingdays = datedifference.Days;
                                dataGridView1[37, i].Value = Pendingdays;
                            }
                        }



                        // Invoices from a year other than Program.CurrentYear get LightYellow on
                        // columns 0, 1, 3 and 4. Column 1's colour is what makes btnEdit_Click
                        // refuse the edit.
                        if (lstobjInvoice[i].Year__IM_Year != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                        }

                        // Rows whose suffix is "reference" are locked the same way. Their
                        // displayed number also ends in "-reference", because the suffix is
                        // appended above.
                        if (lstobjInvoice[i].Suffix__IM_Suffix == "reference")
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                        }
                        // The order number is written only when present. It goes to column 10 and
                        // to column 38.
                        if (lstobjInvoice[i].OrderNo__IM_OrderNo != null && lstobjInvoice[i].OrderNo__IM_OrderNo.ToString() != "")
                        {
                            dataGridView1[10, i].Value = lstobjInvoice[i].OrderNo__IM_OrderNo.ToString();
                            dataGridView1[38, i].Value = lstobjInvoice[i].OrderNo__IM_OrderNo.ToString();
                        }
                        
                        // Rows with a sales return get dark blue cells with white text in columns
                        // 0 to 7, except that a LightYellow column 1 is kept.
                        if(lstobjInvoice[i].SRAmt > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            bool KeepLock = dataGridView1.Rows[i].Cells[1].Style.BackColor == Color.LightYellow;
                            if (!KeepLock) dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            if (!KeepLock) dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                        }
                        // Column 39 keeps the sales-return amount as text, which
                        // Update_Fill_GridView converts back to a number when it refreshes the
                        // row.
                        dataGridView1[39, i].Value = lstobjInvoice[i].SRAmt.ToString();
                        if(lstobjInvoice[i].VoucherNo != null)
                        {
                            dataGridView1[40, i].Value = lstobjInvoice[i].VoucherNo.ToString();
                        }
                        
                        // This is set after the year and reference colouring, but keeps their
                        // LightYellow on column 1, which btnEdit checks.
                        if(lstobjInvoice[i].RcvdChallan__IM_RcvdChallan == "Y" && dataGridView1[1, i].Style.BackColor != Color.LightYellow)
                        {
                            dataGridView1[1, i].Style.BackColor = Color.LightSeaGreen;
                        }

                    }

                    // FillGV_BYBillWise is called once all rows exist, and the totals are computed
                    // last.
                    this.FillGV_BYBillWise();

                    this.Calculate_BillTotal();

                    
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the invoice in GvId and removes grid row intRow. Both fields must already point
        /// at the same invoice before this is called. Rows flagged "C" in column 29 are refused.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                if (Convert.ToString(dataGridView1[29, intRow].Value) == "C")
                {
                    LogMessage = "User can not delete this record";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The id is logged before the delete. If DeleteInvoice_BELSAREX throws, the catch
                // below reports the error and the grid row stays in place.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                Program.ObjInvoiceDL.DeleteInvoice_BELSAREX(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed locally instead of refilling the grid, so the later rows
                // shift up one index. The totals are then recomputed from the remaining rows.
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;
using System.Collections.Generic;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLumpOld : Form
    {
        #region Control Event

        /// <summary>
        /// to edit selected invoice record 
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Any exception in the steps below is caught at the end, shown in a message box and
            // written to the exception log, and the method then returns.
            try
            {
                // The End entry is written only when the method reaches its last step, so each
                // early return below leaves a Start entry with no matching End.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int cnt = 0;

                // With the "T" flag the user picks the invoice by ticking the check box column;
                // otherwise the grid's current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // cnt comes back as the number of ticked rows and GvId as the selected Id,
                    // both filled by reference.
                    Get_Selected_Invoices(ref cnt, ref GvId);
                    // Exactly one ticked row is required; for zero or several the ticks in column
                    // 0 are cleared on every row and focus returns to the grid, so the user starts
                    // the selection again.
                    if (cnt > 1 || cnt == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Moves the current cell to the check box column of the current row; with
                        // no current row this line throws and the catch block reports it.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {


                    // With no current row there is nothing to edit, so the click is ignored
                    // without a message.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    //to exclude Total row
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }

                    // Column 2 holds the invoice Id that FillGV writes, so parsing it gives the
                    // key passed to the edit form; an empty cell there makes the parse throw into
                    // the catch block.
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                }
                // FillGV paints column 1 LightYellow for invoices of a year other than
                // Program.CurrentYear and for opening reference rows, and such rows are refused
                // here. The test compares the colours' string forms.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }


                // FillGV paints column 11 Green on settled rows whose commission flag is "T", and
                // those rows are refused too; the YellowGreen "D" mark does not block editing.
                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message",
                                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // When Validate_InvoiceEdit returns true the user is warned that money has been
                // received and must confirm; only an explicit No stops the edit, any other answer
                // carries on.
                bool isInvolved = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (isInvolved == true)
                {
                    DialogResult IsEdit = MessageBox.Show("Amount Received against this bill." +
                                 System.Environment.NewLine + "  You Want Edit This Record", "Question",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (IsEdit != DialogResult.No)
                    {
                    }
                    else
                        return;
                }
                // Column 3 holds the displayed invoice number, including any "-suffix", and it is
                // read here only for the log entry.
                string strInvNo = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);

                // The edit form opens in "Edit" mode with the selected Id, as a child of the same
                // MDI parent; it is shown first and then filled from the database by that Id.
                frmNewInvoiceLump ObjfrmNewInvoice = new frmNewInvoiceLump();
                ObjfrmNewInvoice.SaveFlag = "Edit";
                ObjfrmNewInvoice.Flag = "N";
                ObjfrmNewInvoice.GvId = System.Convert.ToInt64(GvId.ToString());
                ObjfrmNewInvoice.MdiParent = this.MdiParent;
                ObjfrmNewInvoice.Show();
                ObjfrmNewInvoice.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // The error text joins the form name, method name, message and source; it is shown
                // and logged, never rethrown.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        ///to close form
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close runs inside the same catch pattern, so an exception raised while the form
            // closes is shown and logged instead of escaping the click handler.
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Refreshes row i from a fresh read of invoice Id, then recalculates the totals. Columns 0
        /// to 2, the tool tips and the per-cell colours set by FillGV stay as they were, while the
        /// row back colour and the flag in column 29 are set again. Unlike FillGV, this pass
        /// ignores the sales return amount, writes the date as dd/MM/yy text, stores the bill
        /// amount unformatted and puts the delivery place in column 10.
        /// </summary>
        public void Update_Fill_GridView(long Id, int i)
        {
            try
            {
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);



                string PNI = "";
                // Both branches store the bare invoice number, so the prefix never shows in column
                // 3; only a suffix changes it.
                if (ObjInvoice.Prefix__IM_Prefix.ToString() != "")
                {

                    dataGridView1[3, i].Value = ObjInvoice.InvoiceNumber__IM_InvoiceNo;

                    PNI = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                else
                {
                    dataGridView1[3, i].Value = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                    PNI = ObjInvoice.InvoiceNumber__IM_InvoiceNo;
                }
                // A non-empty suffix is appended after a dash, so number 1234 with suffix A shows
                // as 1234-A.
                if (ObjInvoice.Suffix__IM_Suffix.ToString() != "")
                {

                    dataGridView1[3, i].Value = PNI + "-" + ObjInvoice.Suffix__IM_Suffix;
                }


                dataGridView1[4, i].Value = ObjInvoice.Date__IM_Date.ToString("dd/MM/yy");

                dataGridView1[5, i].Value = ObjInvoice.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = ObjInvoice.LRDate__IM_LRDate;

                dataGridView1[7, i].Value = ObjInvoice.CustomerId__IM_CustId;

                dataGridView1[8, i].Value = ObjInvoice.CustName;
                dataGridView1[9, i].Value = ObjInvoice.City;
                dataGridView1[10, i].Value = ObjInvoice.DeliveryAt__IM_DeliveryAt;
                dataGridView1[11, i].Value = ObjInvoice.AgentName;
                dataGridView1[12, i].Value = ObjInvoice.AgentCommPer__IM_AgentCommPer;

                // A null haste name leaves column 13 with whatever value the row already had.
                if (ObjInvoice.HasteName != null)
                {
                    dataGridView1[13, i].Value = ObjInvoice.HasteName;
                }

                string mystring;
                dataGridView1[14, i].Value = ObjInvoice.TotalQty;

                mystring = string.Format("{0:0.00}", ObjInvoice.TotalQty);
                // Column 15 receives the metres figure as text with two decimals, so 12.5 becomes
                // "12.50".
                mystring = string.Format("{0:0.00}", ObjInvoice.Mtrs__IM_Mtrs);
                dataGridView1[15, i].Value = mystring;

                dataGridView1[16, i].Value = ObjInvoice.TransportName__IM_Transport;

                // A zero bill amount leaves column 17 untouched, so the cell keeps its earlier
                // value.
                if (ObjInvoice.BillAmt__IM_BillAmt != 0)
                {
                    mystring = string.Format("{0:0.00}", ObjInvoice.BillAmt__IM_BillAmt);
                    dataGridView1[17, i].Value = ObjInvoice.BillAmt__IM_BillAmt;
                }
                dataGridView1[18, i].Value = ObjInvoice.CashCredit__IM_CashCredit;

                dataGridView1[19, i].Value = ObjInvoice.Chrg1Amt__IM_Chrg1Amt;
                dataGridView1[20, i].Value = ObjInvoice.Chrg2Amt__IM_Chrg2Amt;

                dataGridView1[21, i].Value = ObjInvoice.Chrg3Amt__IM_Chrg3Amt;
                dataGridView1[22, i].Value = ObjInvoice.Chrg4Amt__IM_Chrg4Amt;

                // The row counts as settled ("C") when the received amount equals the bill amount
                // or the sale is Cash. Settled rows are LightGreen, or HotPink when the bill
                // amount is not positive, so a bill of 1000 with 1000 received gives LightGreen
                // and "C".
                if (ObjInvoice.ReceivedAmount == ObjInvoice.BillAmt__IM_BillAmt || ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    if (ObjInvoice.BillAmt__IM_BillAmt > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;

                        dataGridView1[29, i].Value = "C";
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.HotPink;
                        dataGridView1[29, i].Value = "C";
                    }

                }
                else if (ObjInvoice.ReceivedAmount > 0 && ObjInvoice.ReceivedAmount != ObjInvoice.BillAmt__IM_BillAmt)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    dataGridView1[29, i].Value = "I";
                }
                else if (ObjInvoice.ReceivedAmount == 0)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dataGridView1[29, i].Value = "I";
                }

                dataGridView1[26, i].Value = ObjInvoice.ReceivedAmount;
                DateTime ReceivedDate = ObjInvoice.ReceivedDate;
                // A DateTime never turns into an empty string, so the inner test decides: the
                // default date becomes an empty cell. The match on "01/01/0001" depends on the
                // current culture's short date pattern.
                if (ObjInvoice.ReceivedDate.ToString() != "")
                {
                    if (ObjInvoice.ReceivedDate.ToShortDateString() != "01/01/0001")
                    {
                        dataGridView1[27, i].Value = ObjInvoice.ReceivedDate;

                    }
                    else
                    {
                        dataGridView1[27, i].Value = "";
                    }

                }

                dataGridView1[28, i].Value = ObjInvoice.PendingAmount;


                dataGridView1[30, i].Value = ObjInvoice.BaleNo__IM_BaleNo;

                dataGridView1[31, i].Value = ObjInvoice.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = ObjInvoice.DeliveryAt__IM_DeliveryAt;

                dataGridView1[33, i].Value = ObjInvoice.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = ObjInvoice.Remarks2__IM_Remarks2;

                // Any challan flag other than "Y", null included, shows as "N".
                if (ObjInvoice.RcvdChallan__IM_RcvdChallan == "Y")
                {
                    dataGridView1[35, i].Value = ObjInvoice.RcvdChallan__IM_RcvdChallan;
                }
                else
                {
                    dataGridView1[35, i].Value = "N";

                }

                dataGridView1[36, i].Value = ObjInvoice.PymtDays__IM_PymtDays.ToString();




                // With chkWithPymtDays ticked, overdue days are the invoice's age minus its
                // allowed payment days, never below zero; unticked, the full age is used. An
                // invoice 40 days old with 30 payment days gives 10 when ticked and 40 when not,
                // and at 20 days old the ticked result is 0.
                TimeSpan SpanDays = DateTime.Now - ObjInvoice.Date__IM_Date;
                int TempPymtDays = 0;
                if (chkWithPymtDays.Checked  )
                {

                    if (SpanDays.Days > ObjInvoice.PymtDays__IM_PymtDays)
                    {
                        TempPymtDays = SpanDays.Days - ObjInvoice.PymtDays__IM_PymtDays;
                    }
                }
                else
                {
                    TempPymtDays = SpanDays.Days;
                }



                // Settled rows get no overdue figure, so column 37 keeps its previous value for
                // them.
                if (dataGridView1[29, i].Value.ToString() != "C")
                {
                    dataGridView1[37, i].Value = TempPymtDays;
                }

                dataGridView1[38, i].Value = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                // The totals are recalculated after each single-row refresh so that they follow
                // the new values.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                // An exception part way through leaves the row partly updated and skips the
                // totals.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Rebuilds the layout from empty: all rows and columns are removed, the Ochk column goes
        /// in at index 0, and then the layout named SalesInvoiceList is applied through
        /// Weldano.AmiGridView. The next lines index columns 36 and 38, so that call has to create
        /// them. FillGV writes the sales return amount to column 39 and the voucher number to
        /// column 40, which land in GrAmt and VchNo only when the grid holds exactly 39 columns
        /// before those two are added.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("SalesInvoiceList", ref dataGridView1);
                dataGridView1.Columns[36].Visible = true;
                // FillGV writes the order number to column 38, but the column stays hidden; the
                // visible column 10 shows the same value.
                dataGridView1.Columns[38].Visible = false;
                dataGridView1.Columns.Add("GrAmt", "GrAmt");
                dataGridView1.Columns.Add("VchNo", "VchNo");
                // Users cannot delete grid rows by key, so row removal is left to code such as
                // DELETE_Function.
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }



        /// <summary>
        /// Reloads the whole grid for the given filter. When chkShowreference is ticked, opening
        /// reference rows are read first and then the invoice list, both into one list passed by
        /// reference; each entry becomes the row at the same index. After the loop,
        /// FillGV_BYBillWise works over the filled rows and Calculate_BillTotal runs last. The grid
        /// columns must already exist, as AddColumns builds them.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                // The rdall radio button is set back on every reload.
                rdall.Checked = true;
                dataGridView1.Rows.Clear();
                List<ABM6_Invoice.Defination.Invoice> InvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                if (chkShowreference.Checked == true)
                {
                    Program.ObjInvoiceDL.ReadAll_Openingreference(ref InvoiceList, ObjInvoiceFilter);

                }
                Program.ObjInvoiceDL.ReadAll_InvoiceList(ref InvoiceList, ObjInvoiceFilter);
                double AmountTotal = 0, ReceivedAmountTotal = 0, PendingAmountTotal = 0;

                // An empty result leaves the grid cleared, with its totals worked out and no
                // bill-wise pass.
                if (InvoiceList.Count == 0)
                {
                    Calculate_BillTotal();
                }
                else
                {


                    for (int i = 0; i < InvoiceList.Count; i++)
                    {
                        dataGridView1.Rows.Add();

                        // Column 0 starts unticked. Column 1 holds the serial number from 1, with
                        // the Id as its tool tip, and column 2 holds the Id that btnEdit_Click
                        // parses.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = i + 1;
                        dataGridView1.Rows[i].Cells[1].ToolTipText = InvoiceList[i].Id__IM_Id.ToString();
                        dataGridView1[2, i].Value = InvoiceList[i].Id__IM_Id;
                        string PNI = "";
                        if (InvoiceList[i].Prefix__IM_Prefix.ToString() != "")
                        {

                            dataGridView1[3, i].Value = InvoiceList[i].InvoiceNumber__IM_InvoiceNo;

                            PNI = InvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                        }
                        else
                        {
                            dataGridView1[3, i].Value = InvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                            PNI = InvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                        }
                        if (InvoiceList[i].Suffix__IM_Suffix.ToString() != "")
                        {

                            dataGridView1[3, i].Value = PNI + "-" + InvoiceList[i].Suffix__IM_Suffix;
                        }


                        dataGridView1[4, i].Value = InvoiceList[i].Date__IM_Date;
                        // Opening reference entries carry "reference" as their suffix. For them
                        // column 5 shows that word and the LR number and date stay empty, while
                        // column 3 reads as the number followed by "-reference".
                        if (InvoiceList[i].Suffix__IM_Suffix == "reference")
                        {
                            dataGridView1[5, i].Value = InvoiceList[i].Suffix__IM_Suffix;
                        }
                        else
                        {

                            // The LR date is written only when an LR number is present.
                            if (InvoiceList[i].LRNo__IM_LRNo != null)
                            {
                                dataGridView1[5, i].Value = InvoiceList[i].LRNo__IM_LRNo;
                                dataGridView1[6, i].Value = InvoiceList[i].LRDate__IM_LRDate;
                            }
                        }






                        dataGridView1[7, i].Value = InvoiceList[i].CustomerId__IM_CustId;

                        dataGridView1[8, i].Value = InvoiceList[i].CustName;
                        // The customer Id also appears as the tool tip of the name cell.
                        dataGridView1.Rows[i].Cells[8].ToolTipText = InvoiceList[i].CustomerId__IM_CustId.ToString();
                        dataGridView1[9, i].Value = InvoiceList[i].City;

                        dataGridView1[11, i].Value = InvoiceList[i].AgentName;
                        dataGridView1[12, i].Value = InvoiceList[i].AgentCommPer__IM_AgentCommPer;

                        if (InvoiceList[i].HasteName != null)
                        {
                            dataGridView1[13, i].Value = InvoiceList[i].HasteName;
                        }

                        dataGridView1[14, i].Value = InvoiceList[i].TotalQty;
                        string mystring;

                        mystring = string.Format("{0:0.00}", InvoiceList[i].TotalQty);
                        mystring = string.Format("{0:0.00}", InvoiceList[i].Mtrs__IM_Mtrs);
                        dataGridView1[15, i].Value = mystring;

                        if (InvoiceList[i].TransportName__IM_Transport != null)
                        {
                            dataGridView1[16, i].Value = InvoiceList[i].TransportName__IM_Transport;
                        }

                        // Column 17 is typed as double and receives the bill amount as two-decimal
                        // text, so 1250.5 becomes "1250.50"; a zero amount leaves the cell empty
                        // and is not added to AmountTotal.
                        dataGridView1.Rows[i].Cells[17].ValueType = typeof(double);
                        if (InvoiceList[i].BillAmt__IM_BillAmt != 0)
                        {
                            mystring = string.Format("{0:0.00}", InvoiceList[i].BillAmt__IM_BillAmt);
                            dataGridView1[17, i].Value = mystring;
                            AmountTotal += System.Convert.ToDouble(InvoiceList[i].BillAmt__IM_BillAmt.ToString());
                        }

                        if (InvoiceList[i].CashCredit__IM_CashCredit != null)
                        {
                            dataGridView1[18, i].Value = InvoiceList[i].CashCredit__IM_CashCredit;
                        }
                        dataGridView1[19, i].Value = InvoiceList[i].Chrg1Amt__IM_Chrg1Amt;
                        dataGridView1[20, i].Value = InvoiceList[i].Chrg2Amt__IM_Chrg2Amt;

                        dataGridView1[21, i].Value = InvoiceList[i].Chrg3Amt__IM_Chrg3Amt;
                        dataGridView1[22, i].Value = InvoiceList[i].Chrg4Amt__IM_Chrg4Amt;

                        // Here sales returns count as payment: the row is settled when received
                        // plus returned equals the bill amount, or when the sale is Cash. A bill
                        // of 1000 with 700 received and 300 returned gives LightGreen and "C".
                        if (InvoiceList[i].ReceivedAmount + InvoiceList[i].SRAmt == InvoiceList[i].BillAmt__IM_BillAmt || InvoiceList[i].CashCredit__IM_CashCredit == "Cash")
                        {
                            if (InvoiceList[i].BillAmt__IM_BillAmt > 0)
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                                dataGridView1[29, i].Value = "C";
                            }
                            else
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.HotPink;
                                dataGridView1[29, i].Value = "C";
                            }



                            // On settled rows column 11 is coloured by the commission flag: "T"
                            // gives Green, which btnEdit_Click treats as not editable, and "D"
                            // gives YellowGreen.
                            if (dataGridView1[2, i].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                            }
                            else if (InvoiceList[i].GenerateComm == "T")
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.Green;
                            }
                            else if (InvoiceList[i].GenerateComm == "D")
                            {
                                dataGridView1.Rows[i].Cells[11].Style.BackColor = Color.YellowGreen;
                            }
                        }
                        else if (InvoiceList[i].ReceivedAmount + InvoiceList[i].SRAmt > 0 && (InvoiceList[i].ReceivedAmount + InvoiceList[i].SRAmt) != InvoiceList[i].BillAmt__IM_BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1[29, i].Value = "I";
                        }
                        else if (InvoiceList[i].ReceivedAmount == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1[29, i].Value = "I";
                        }

                        dataGridView1[26, i].Value = InvoiceList[i].ReceivedAmount;
                        ReceivedAmountTotal += System.Convert.ToDouble(InvoiceList[i].ReceivedAmount.ToString());
                        DateTime ReceivedDate = InvoiceList[i].ReceivedDate;
                        // The received date is handled as in Update_Fill_GridView, so the default
                        // date shows as an empty cell.
                        if (InvoiceList[i].ReceivedDate.ToString() != "")
                        {
                            if (InvoiceList[i].ReceivedDate.ToShortDateString() != "01/01/0001")
                            {
                                dataGridView1[27, i].Value = InvoiceList[i].ReceivedDate;

                            }
                            else
                            {
                                dataGridView1[27, i].Value = "";
                            }

                        }
                        // Column 28 nets the sales return against the pending amount, so pending
                        // 400 with 100 returned shows 300. When pending is zero or less the sign
                        // is turned: pending 0 with 150 returned shows 150, and pending -50 with
                        // nothing returned shows 50. PendingAmountTotal still adds the raw pending
                        // amount.
                        if (InvoiceList[i].PendingAmount > 0)
                        {
                            dataGridView1[28, i].Value = InvoiceList[i].PendingAmount - InvoiceList[i].SRAmt;
                        }
                        else
                        {
                            dataGridView1[28, i].Value = InvoiceList[i].SRAmt - InvoiceList[i].PendingAmount;
                        }

                        PendingAmountTotal += System.Convert.ToDouble(InvoiceList[i].PendingAmount.ToString());
                        // Null text fields and a zero bale count leave their cells empty.
                        if (InvoiceList[i].BaleNo__IM_BaleNo != null)
                        {
                            dataGridView1[30, i].Value = InvoiceList[i].BaleNo__IM_BaleNo;

                        }
                        if (InvoiceList[i].NoOFBale__IM_NoOfBale != 0)
                        {
                            dataGridView1[31, i].Value = InvoiceList[i].NoOFBale__IM_NoOfBale;

                        }
                        if (InvoiceList[i].DeliveryAt__IM_DeliveryAt != null)
                        {
                            dataGridView1[32, i].Value = InvoiceList[i].DeliveryAt__IM_DeliveryAt;

                        }

                        if (InvoiceList[i].Remarks1__IM_Remarks1 != null)
                        {
                            dataGridView1[33, i].Value = InvoiceList[i].Remarks1__IM_Remarks1;

                        }
                        if (InvoiceList[i].Remarks2__IM_Remarks2 != null)
                        {
                            dataGridView1[34, i].Value = InvoiceList[i].Remarks2__IM_Remarks2;

                        }

                        if (InvoiceList[i].RcvdChallan__IM_RcvdChallan == "Y")
                        {
                            dataGridView1[35, i].Value = InvoiceList[i].RcvdChallan__IM_RcvdChallan;
                        }
                        else
                        {
                            dataGridView1[35, i].Value = "N";

                        }

                        dataGridView1[36, i].Value = InvoiceList[i].PymtDays__IM_PymtDays.ToString();




                        TimeSpan SpanDays = DateTime.Now - InvoiceList[i].Date__IM_Date;
                        int TempPymtDays = 0;

                        if (chkWithPymtDays.Checked)
                        {

                            if (SpanDays.Days > InvoiceList[i].PymtDays__IM_PymtDays)
                            {
                                TempPymtDays = SpanDays.Days - InvoiceList[i].PymtDays__IM_PymtDays;
                            }
                        }
                        else
                        {
                            TempPymtDays = SpanDays.Days;
                        }


                        // As in the single-row refresh, column 37 gets the overdue days only for
                        // rows not flagged "C".
                        if (dataGridView1[29, i].Value.ToString() != "C")
                        {
                            dataGridView1[37, i].Value = TempPymtDays;
                        }
                        // Invoices of another year and opening reference rows get LightYellow on
                        // columns 0, 1, 3 and 4, and btnEdit_Click checks the colour on column 1
                        // to refuse editing.
                        if (InvoiceList[i].Year__IM_Year != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                        }
                        if (InvoiceList[i].Suffix__IM_Suffix == "reference")
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[4, i].Style.BackColor = Color.LightYellow;
                        }
                        // The order number fills both the visible column 10 and the hidden column
                        // 38.
                        if (InvoiceList[i].OrderNo__IM_OrderNo != null)
                        {
                            dataGridView1[10, i].Value = InvoiceList[i].OrderNo__IM_OrderNo.ToString();
                            dataGridView1[38, i].Value = InvoiceList[i].OrderNo__IM_OrderNo.ToString();
                        }
                        // Rows with a sales return are marked dark blue with white text in columns
                        // 0 to 7. This runs after the LightYellow step and overrides that colour on
                        // columns 0, 3 and 4; column 1 keeps its yellow marking.
                        if (InvoiceList[i].SRAmt > 0)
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

                        // The sales return amount is written as text, and the voucher number only
                        // when present; these are the last two indices written for each row.
                        dataGridView1[39, i].Value = InvoiceList[i].SRAmt.ToString();
                        if (InvoiceList[i].VoucherNo != null)
                        {
                            dataGridView1[40, i].Value = InvoiceList[i].VoucherNo.ToString();
                        }
                    }
                    // The bill-wise pass and the totals run only after every row is in place.
                    FillGV_BYBillWise();
                    Calculate_BillTotal();
                }
            }
            catch (Exception ex)
            {
                // A failure part way through keeps the rows added so far and skips the bill-wise
                // pass and the totals.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                                "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #region 5.Sub Routines

        /// <summary>
        /// Deletes the invoice held in GvId along with its grid row intRow, both of which must be
        /// set before the call. Rows flagged "C" in column 29 are refused with a warning and a log
        /// entry.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                if (dataGridView1[29, intRow].Value.ToString() == "C")
                {
                    LogMessage = "User can not delete this record";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK,
                                   System.Windows.Forms.MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // The invoice is deleted through ObjInvoiceDL with false as the second argument,
                // and the success message is shown only after that call returns.
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);
                LogMessage = "Record Deleted Successfully.";
                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK,
                                   System.Windows.Forms.MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Only the grid row is removed, without a reload, so the serial numbers in column
                // 1 are not renumbered; the totals are then recalculated for the remaining rows.
                dataGridView1.Rows.RemoveAt(intRow);

                Calculate_BillTotal();

            }
            catch (Exception ex)
            {
                // If the delete call throws, the row stays in the grid and the totals are not
                // recalculated.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
     }
}

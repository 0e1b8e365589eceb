/*
 * Builds an invoice search filter from the form's controls, hands it to FillGV to load the grid,
 * and then edits, deletes or prints the rows the user picks. The hidden IM_Id column identifies
 * each invoice, and column 0 holds the tick box used for selecting several rows. The cell colours
 * set when the grid is painted mark rows that may not be edited or deleted. Edit and delete share
 * the fields intRow and GvId: the button handlers set them and DELETE_Function reads them, so it
 * must run only after btnDelete_Click has chosen a row. Printing writes each ticked invoice
 * through the data layer and then prints or previews a report, passing the machine id as its first
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Reflection;

using ClassLibrary1;
using ABM6_Reports;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
using Weldano;
using ObbeNix;
using AmisysPeriodL;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELList : Form
    {
        #region "Fill Methods"
        /// <summary>
        /// Copies every filter value from the form into ObjInvoiceFilter and ends by calling FillGV
        /// with it. A parse failure on the way, such as non-numeric payment days, invoice number or
        /// amount, lands in the catch below, which shows and logs it, and FillGV is not called for
        /// that attempt.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
              
                // When the last-year box is ticked and the period is not date-wise, GET_Date
                // adjusts the range and the result is written back into amPeriod. The later reads
                // of amPeriod.FromDate and ToDate therefore see the adjusted dates.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        DateTime fDate = amPeriod.FromDate;
                        DateTime tDate = amPeriod.ToDate;
                        GET_Date(ref fDate, ref tDate);

                        // Payment days move the upper bound back from the due date. With a due
                        // date of 30 June and 10 days, tDate becomes 20 June. A blank box and "0"
                        // both mean no shift.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            int intDays = int.Parse(txtPaymentDays.Text.ToString());
                            tDate = dtpDueDate.Value;
                            tDate = tDate.AddDays(-intDays);
                        }

                        amPeriod.FromDate = fDate;
                        amPeriod.ToDate = tDate;
                    }
                }

                // strSDate and strEDate keep the period dates as yyyy-MM-dd text taken before the
                // payment-days shift below, so strEDate can differ from the ToDate given to the
                // filter.
                DateTime fromDate = amPeriod.FromDate;
                strSDate = fromDate.ToString("yyyy-MM-dd");
              
                this.ObjInvoiceFilter.FromDate = fromDate; 
                DateTime toDate = amPeriod.ToDate;
                strEDate = toDate.ToString("yyyy-MM-dd");
                // The same payment-days rule is applied again for the filter's ToDate, this time
                // whether or not the last-year box is ticked.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int intDays = int.Parse(txtPaymentDays.Text.ToString());
                    toDate = dtpDueDate.Value;
                    toDate = toDate.AddDays(-intDays);
                }            
    
                this.ObjInvoiceFilter.ToDate = toDate;          
                this.ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                

                // "User" is the box's placeholder text and sends 0 as the user id. Any other text
                // uses the Value of the selected item, so the text must match a selected list
                // entry or the cast fails.
                if (CmbUser.Text != "User")
                {
                    this.ObjInvoiceFilter.UserId = ((AmisysItem)this.CmbUser.SelectedItem).Value;
                }
                else
                {
                    this.ObjInvoiceFilter.UserId = 0;
                }
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                string strInvoiceNo;
                string x = "0";
                string y = "0";
                // The invoice number box takes either one number or a range written "a-b". Each
                // end is turned into a stored invoice number through GetInvoiceNumber, and the raw
                // text is also kept in InvoiceNo.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvNumber = txtInvoiceNo.Text.ToString();
                    if (InvNumber.Contains("-"))
                    {
                        // Example: "120-95" gives SlashPosition 3, x "120" and y "95", and because
                        // 120 > 95 they are swapped to 95 and 120. "-50" leaves x at "0", and
                        // "50-" leaves y at "0" and is then swapped, so both search 0 to 50.
                        int arrNumberLength = InvNumber.Length;
                        int SlashPosition = InvNumber.IndexOf("-");
                        if (SlashPosition > 0)
                            x = InvNumber.Substring(0, SlashPosition);
                        if (arrNumberLength != SlashPosition + 1)
                            y = InvNumber.Substring(SlashPosition + 1);
                        string z = "";
                        if (Int64.Parse(x) > int.Parse(y))
                        {
                            z = x;
                            x = y; y = z;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(x));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(y));

                    }
                    else
                    {
                        // Without a dash the same number is used as both start and end, so the
                        // search is for that one invoice.
                        x = txtInvoiceNo.Text;
                        y = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(x));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(y)); ;

                    }
                }
                else
                {
                    // An empty InvoiceNo is the no-number case. strStartNum and strEndNum are not
                    // reset here and still hold the values from the last fill that had a number.
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }
                // Only one of CustId and HasteId is set on each fill. The other is reset to 0.
                if (this.cmbFilter.Text == "Customer")
                {
                    // Any filter text other than "Customer", including a blank box, treats the
                    // list selection as a HasteId.
                    this.ObjInvoiceFilter.CustId = (long)alstFilter.SelId;
                    this.ObjInvoiceFilter.HasteId = 0;
                }
                else
                {
                    this.ObjInvoiceFilter.HasteId = (long)alstFilter.SelId;
                    this.ObjInvoiceFilter.CustId = 0;
                }

                // The agent id is always taken from the agent list's SelId, whatever the filter
                // choice above.
                this.ObjInvoiceFilter.AgentId = (long)this.alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.LRNo = "";
                }
                // The placeholder texts "----All---" here and "--ALL--" below must match the combo
                // items exactly. Any other text is sent to the filter unchanged.
                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }
                // Local and OutStation are sent as the single letters L and O. Any other text,
                // such as a blank box, sends an empty value.
                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                    ObjInvoiceFilter.LocalOutStation = "";
                // -1 in AmountFrom means no lower bound. From "100" with To blank gives AmountFrom
                // 100. From blank gives -1. From "500" with To "200" shows the message and returns
                // before FillGV.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    // If either box holds only ".", the bound becomes -1 even when the other box
                    // holds a valid number.
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not filled.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            System.Windows.Forms.MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // AmountTo follows the same rules as AmountFrom, with -1 meaning no upper bound.
                // From "" and To "300" gives AmountTo 300.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // Same check from the To side; a reversed range has already returned
                        // above.
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            System.Windows.Forms.MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0 && txtAmountTo.Text != ".")
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }
                // SalesId is parsed from the sales combo's SelectedValue. With nothing selected,
                // the ToString call or the parse throws and the fill stops in the catch.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                // An empty transport name sends no transport filter.
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // Only the exact texts "Cash" and "Credit" are passed on. Anything else sends an
                // empty value.
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }
                // The select-all box is unticked before the new rows are loaded.
                chkSelectAll.Checked = false;
                // Challan receipt is sent as Y for "Received Challan", N for "Not Received" and
                // empty for any other text.
                if (cmbyesno.Text == "Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (cmbyesno.Text == "Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
                {
                    ObjInvoiceFilter.ChallanRcvd = "";
                }
                // LastYearFlag records the same box that drove the date adjustment at the top, as
                // "T" or "F".
                if (chkshowLastyer.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }
                // The filter gets both the period's MonthName and its MonthId, besides the dates
                // set above.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = this.amPeriod.MonthId;
                // FillGV receives the form's own ObjInvoiceFilter object, so any property not set
                // above keeps its value from the previous fill.
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the columns and lets SetGridViewList rebuild them from the "DBSalesGInvoiceList"
        /// layout. AutoGenerateColumns is then switched off so binding a DataTable adds no extra
        /// columns. AllowUserToAddRows leaves a blank new row at the end of the grid, which is why
        /// the edit and delete handlers treat the last row index as no selection.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads WithAddress from the company INI. "T" ticks the box and "F" unticks it. Any other
        /// value, including a missing entry, leaves the box as it was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strWithrate = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (strWithrate.ToString() == "T")
                {
                    chkWithAddress.Checked = true;
                }
                else if (strWithrate.ToString() == "F")
                {
                    chkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                
            }
        }

        /// <summary>
        /// When InvTypeOption is "T", the invoice type combo is hidden, and printing later asks for
        /// the type in a separate dialog. Otherwise the combo is filled from the entries
        /// InvoiceType0, InvoiceType1 and so on, up to the count in InvoiceTypeCount.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string xSrcPart;
                string[] mfgfields = new string[10];
                string intLen;
                string x, x1, x2;
                string InvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (InvTypeOption.ToString() == "T")
                {

                    lblInvoiceType.Visible = false;
                    this.cmbInvoiceType.Visible = false;

                }
                else
                {
                    lblInvoiceType.Visible = true;
                    this.cmbInvoiceType.Visible = true;
                    intLen = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount", "");
                    this.cmbInvoiceType.Items.Clear();
                    // A missing or non-numeric InvoiceTypeCount makes int.Parse throw. An entry
                    // without a comma makes IndexOf return -1 and Substring throw. In both cases
                    // the catch shows and logs the error, and the combo keeps the items already
                    // added.
                    for (int i = 0; i < int.Parse(intLen.ToString()); i++)
                    {
                        xSrcPart = "InvoiceType" + i.ToString();
                        mfgfields[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", xSrcPart, "");
                        // Each entry is split at its first comma. The text before the comma is
                        // passed to the item first and the remainder third. Printing later reads
                        // the item's Text as the copy label and its Text2 plus ".rpt" as the
                        // report file.
                        x = mfgfields[i].Substring(0, mfgfields[i].IndexOf(','));
                        // The length is the total length minus the first part and the comma. For
                        // "A,Bc", x is "A", the start is 2 and the length is 4 - 1 - 1 = 2, giving
                        // "Bc".
                        mfgfields[i] = mfgfields[i].Substring(mfgfields[i].IndexOf(',') + 1, mfgfields[i].Length - x.Length - 1);
                        x1 = mfgfields[i];
                        cmbInvoiceType.Items.Add(new AmisysItem(x, 0, mfgfields[i], 0));
                    }
                    // The first item becomes the default. With a count of 0, Items[0] throws and
                    // is caught.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sets grid styling by column index, not by name: column 0, the tick box, is 40 wide, and
        /// column 2 is 150 wide. The layout from AddColumns must therefore keep that order. Rows
        /// alternate white and pink, and selected rows are white on blue.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

                this.dataGridView1.Columns[0].Width = 40;

                this.dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;

                dataGridView1.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                this.dataGridView1.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
                this.dataGridView1.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region "Buttons"
        /// <summary>
        /// Picks exactly one invoice and runs the lock checks in order: cell colours, money
        /// received, then the GST check. Only if all pass does it open the edit form for that id.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                int intCount = 0;

                // CurrentRowFlag "T" means rows are chosen by ticks, and exactly one tick is
                // required. With none or several, all ticks are cleared and focus goes back to the
                // grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intCount, ref GvId);
                    if (intCount > 1 || intCount == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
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
                    // Otherwise the highlighted row is used. The last index is the blank new row,
                    // so selecting it does nothing. With 5 data rows, Rows.Count is 6 and index 5
                    // is rejected.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {

                        intRow = dataGridView1.CurrentRow.Index;


                        GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());


                    }
                    else
                    {
                        return;
                    }
                }


                // A light yellow first cell and a yellow-green AgentName cell mark rows that are
                // locked for editing and deleting. These colours are set when the grid is coloured,
                // so a check here is only as reliable as that colouring.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    // Both colour checks run before any call to the data layer, so a locked row is
                    // refused without a database round trip.
                    System.Windows.Forms.MessageBox.Show("You can not edit this Record.");
                    return;
                }
                if (dataGridView1.Rows[intRow].Cells["AgentName"].Style.BackColor == Color.YellowGreen)
                {
                    System.Windows.Forms.MessageBox.Show(" You can not  Edit This Record", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // A true result means money has been received against the bill. The user may still
                // continue after answering Yes.
                bool blnExists = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (blnExists == true)
                {
                    DialogResult dr = System.Windows.Forms.MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                }

                // A true result refuses both edit and delete here and points the user to the other
                // invoice list. Because this runs after the received-amount question, a user can
                // confirm that question and still be refused.
                blnExists = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
               
                if (blnExists == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + System.Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }               
                string xInvNo = this.dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + xInvNo);
                // The edit form is shown before Fill_ControlsWithData, so its Load event has
                // already run when the invoice data goes into its controls. ItemId and GvId both
                // receive the same invoice id.
                frmGInvoiceVALVIVELNew f1 = new frmGInvoiceVALVIVELNew();
                f1.SaveFlag = "Edit";
                f1.Flag = "N";
                f1.ItemId = Convert.ToInt64(GvId.ToString());
                f1.GvId = Convert.ToInt64(GvId.ToString());
                f1.MdiParent = this.MdiParent;
                f1.Show();
                f1.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Closing the form is the only action, and any error during close is shown and logged.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Relies on intRow and GvId set by btnDelete_Click. Rows whose Flag is "C" are refused.
        /// After the data-layer delete, the row is removed from the local table dt instead of
        /// re-querying the whole list.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                if (dataGridView1["Flag", intRow].Value.ToString() == "C")
                {
                    LogMessage = "User can not delete this record";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice(GvId, false);

                LogMessage = "Record Deleted Successfully.";
                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                // The row is found by IM_Id. If it is not in dt, rw[0] throws after the database
                // delete has already run, and the catch reports it.
                DataRow[] rw = dt.Select("IM_Id='" + GvId + "'");
                int x = this.dt.Rows.IndexOf(rw[0]);
                this.dt.Rows.RemoveAt(x);
                // The remaining rows are sorted by date and then invoice number and rebound.
                // Set_Color_CalculateTotal then colours the new rows again, so the lock colours
                // the edit and delete checks rely on are present, and it refreshes the totals.
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // GvId is cleared so a later call cannot reuse the deleted id.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Selects one invoice the same way as btnEdit_Click and then runs the delete checks in
        /// order: lock colour, agent commission, Validate_InvoiceDelete and the GST check.
        /// DELETE_Function runs only after the user confirms.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                int intCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intCount, ref GvId);
                    if (intCount > 1 || intCount == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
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
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {

                        intRow = dataGridView1.CurrentRow.Index;

                        GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Same lock-colour check as for edit. Instead of the AgentName colour, any
                // AgentCommId above 0 refuses the delete.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    System.Windows.Forms.MessageBox.Show("You can not delete this Record.");
                    return;
                }

                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // A true result from Validate_InvoiceDelete means the invoice cannot be deleted.
                // It takes the id as text.
                bool blnExists = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (blnExists == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                blnExists = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);

                if (blnExists == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + System.Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string xInvNo = this.dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                // Only Yes calls DELETE_Function. GvId is reset to 0 after either answer.
                DialogResult Ans = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Invoice No : " + xInvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (Ans)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                GvId = 0;

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// PrintFlag picks the report: "Invoice", "Challan", "Packing Slip", "Transport" or
        /// "InvoiceList". Every ticked row's IM_Id is collected and each invoice is read and
        /// written through the data layer. The report is then sent straight to the printer, or
        /// shown in a viewer when print preview is ticked.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string consumer = "";
                string strReportName = "";
                List<Int64> IDs = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // Unlike Get_Selected_Invoices, this loop also takes ticked rows that are hidden.
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        IDs.Add(long.Parse(this.dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                Int64 IDslenIDs = IDs.Count;
                if (IDs.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                    return;
                }



                // Delete_rpt_invoice(0) runs once before any invoice is written. Its return value
                // is overwritten by the print calls in the loop.
                int a = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char Withaddress = 'T';
                consumer = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // For "Invoice", the copy label and report name come from the type dialog when
                // InvTypeOption is "T", read back from Program.oGlobal, and otherwise from the
                // selected combo item. If both come back empty, nothing is printed. All other
                // flags use "Original" and set the report name below.
                if (PrintFlag == "Invoice")
                {
                    if (consumer.ToString() == "T")
                    {
                        frmInvoiceType objInvoiceType = new frmInvoiceType();
                        objInvoiceType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        strReportName = Program.oGlobal.ReportName;
                        if (Originaldup == "" && strReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();
                        strReportName = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";

                }

                for (int i = 0; i < IDslenIDs; i++)
                {
                    Int64 adjust = Convert.ToInt64(IDs[i].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(adjust);
                    // Without rates, Challan and Packing Slip get Remarks3 set to "False" on the
                    // invoice object just before it is passed to Print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }

                    // The with-address letter is Y or N on every pass, so the starting value 'T'
                    // is never sent.
                    if (chkWithAddress.Checked == true)
                    {
                        Withaddress = 'Y';
                    }
                    else
                    {
                        Withaddress = 'N';
                    }
                    // "InvoiceList" goes through Print_InvoiceList, and every other flag goes
                    // through Print, both with the same arguments.
                    if (PrintFlag == "InvoiceList")
                    {
                        a = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, Withaddress, PrintFlag);
                    }
                    else
                    {
                        a = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, Withaddress, PrintFlag);
                    }
                }
                if (IDslenIDs == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                if (IDslenIDs != 0)
                {
                    // Challan and Packing Slip share ChallanNew.rpt. Any flag not listed,
                    // including "Invoice", uses strReportName as chosen above.
                    rptViewerCustomer frm = new rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frm.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        frm.ReportName = strReportName.ToString();
                    }


                   
                    // Three report parameters are declared but only the first is filled, with the
                    // machine id. Direct printing passes the array, and the preview form receives
                    // the id in item[0].
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    string[] xstring = new string[10];
                    xstring[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, xstring);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();

                        frm.Show();


                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id values of ticked, visible rows as comma-separated text and puts their
        /// number in intSelRecs. Ticked rows 12 and 40 give "12,40" with a count of 2. No ticks
        /// gives "" and 0. An error gives null after it is shown and logged.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string Ar = "";
                intSelRecs = 0;
                for (int i = 0; i < intCount; i++)
                {


                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        Int64 intId = 0;

                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            Ar = Ar + intId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma left by the loop: "12,40," becomes "12,40".
                    Ar = Ar.Substring(0, Ar.Length - 1);
                }
                else
                {
                    Ar = "";
                }
                return Ar;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Works like Get_Selected_Invoices and also sets Result to true when any selected row has
        /// a Flag other than "C" or a green AgentName cell. Result is never set to false here, so
        /// it keeps the caller's value when no row qualifies.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref Boolean Result)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string Ar = "";
                intSelRecs = 0;
                for (int i = 0; i < intCount; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        Int64 intId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1["Flag", i].Value.ToString() != "C" || dataGridView1.Rows[i].Cells["AgentName"].Style.BackColor == Color.Green)
                            {
                                Result = true;
                            }

                            intId = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            Ar = Ar + intId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    Ar = Ar.Substring(0, Ar.Length - 1);
                }
                else
                {
                    Ar = "";
                }
                return Ar;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region "DataGridView Events"
        /// <summary>
        /// The click handler has an empty try body, so a cell click performs no action here.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

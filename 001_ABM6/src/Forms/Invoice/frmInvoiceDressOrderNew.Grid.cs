/*
 * Fills and drives an invoice grid. It writes an order's charges, taxes, subtotals, round-off and
 * bill amount into a fixed block of 33 rows at the foot of dataGridView1. It reruns the grid
 * calculation on each cell change while blnGridChanged is set, then copies the last row's columns
 * 28 and 35 into txtP and txtTotal. User deletion is allowed only for rows whose column 10 holds
 * "I"; it asks for confirmation, and afterwards column 0 is renumbered. Activation reapplies
 * theme, rights and focus every time, but adds columns and clears controls once, guarded by
 * blnColumnsAdded. Two buttons load keyword lists into a frmList dialog and copy the chosen text
 * back. Most methods catch every exception, show it, log it and carry on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using ObbeNix;
using System.Reflection;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using Weldano;
using ABM_6.MDI;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderNew : Form
    {

        /// <summary>
        /// Writes the order's totals into the last 33 grid rows, counted back from Rows.Count. The
        /// block runs: subtotal 1, charges 1 to 5, subtotal 2, taxes 1 to 5, subtotal 3, charges 6
        /// to 10, subtotal 4, taxes 6 to 10, subtotal 5, charges 11 to 15, subtotal 6, round-off,
        /// bill amount. With 50 rows, subtotal 1 lands in row 17 and the bill amount in row 49. The
        /// grid must already hold at least 33 rows, or the negative index throws. There is no
        /// try/catch here, so that exception reaches the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Column 35 carries every amount in this block. Subtotal rows get only this column,
            // with no description or percentage.
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Each charge or tax row gets three values: the description in column 3, the
            // percentage through ReversSetChargesPerc with that row's index, and the amount in
            // column 35.
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();//Charges01Desc
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();//Charges02Desc
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();//Charges03Desc
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();//Charges04Desc
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();//Charges05Desc
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();


            // The second subtotal sits directly after charges 1 to 5, at Rows.Count - 27, and
            // ahead of the first tax group.
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();


            // Taxes 1 to 5 occupy Rows.Count - 26 down to Rows.Count - 22, using the same
            // description, percentage and amount columns as the charge rows.
            this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // The third subtotal separates taxes 1 to 5 from charges 6 to 10.
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();


                    // Charges 6 to 10 fill Rows.Count - 20 to Rows.Count - 16. Their percentages
                    // also go through ReversSetChargesPerc.
                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString(); 
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();


            // The fourth subtotal, at Rows.Count - 15, precedes the second tax group.
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();


                    // Taxes 6 to 10 fill Rows.Count - 14 to Rows.Count - 10.
                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();


            // The fifth subtotal, at Rows.Count - 9, precedes the last charge group.
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

                    // Charges 11 to 15 fill Rows.Count - 8 to Rows.Count - 4.
                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString(); 
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString(); 
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

                    this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
                    ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
                    this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            // The sixth subtotal, round-off and bill amount take the final three rows. The last
            // row therefore holds the bill amount that the cell-change handler reads back.
            this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }


        




        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates the grid after any cell edit. While blnGridChanged is false, the event does
        /// nothing, so values written in code do not trigger the calculation.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // SaveFlag chooses the second argument: "Edit" passes EditDirectFlag, and any
                    // other value passes DirectFlag.
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }

                    // MaxRow - 1 is the last grid row, which is the bill amount row in the layout
                    // written by FillSetChargesAndTotalNew.
                    int MaxRow = this.dataGridView1.Rows.Count;

                    // Column 28 of the last row goes to txtP and column 35 to txtTotal. The text
                    // boxes mirror the grid only after this recalculation path runs.
                    this.txtP.Text = this.dataGridView1[28, MaxRow -1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[35, MaxRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // The message reads like "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>". It is shown in a box and written to the exception log, and then the
                // exception is dropped. The other handlers build the same text.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        

        /// <summary>
        /// Runs before the grid removes a user-deleted row. Setting e.Cancel keeps the row, and
        /// Visible is forced back to true on every cancel path.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E", every deletion is refused with a warning, whatever the row
                // holds.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                int i = e.Row.Index;
                string cType = "";

                // Only rows whose column 10 holds "I" may be deleted. Any other value, such as a
                // total or charge row, is cancelled silently.
                if (dataGridView1[10, i].Value.ToString() == "I")
                    cType = "T";
                
                        
                if (cType == "T")
                {
                    // This logs the formatted value of the grid's current cell, which is not
                    // necessarily a cell of row i.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Whether the row really goes is decided inside Delete_RowFrom_ItemGridView
                    // through the same event arguments.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The end log is written only when no early return ran. A refused or
                // cancelled-by-type row skips it, while a row cancelled by answering No still
                // reaches it.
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
        /// Asks the user to confirm a row deletion during the deleting event. Answering Yes leaves
        /// e.Cancel unset, so the grid removes the row. If blnGridChanged is true, the calculation
        /// also reruns with "F" while this event is still running. Answering No cancels the
        /// deletion and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            if (blnGridChanged)
                            {
                                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            }
                            break;
                        }
                    case DialogResult.No:
                        {
                            e.Cancel = true;
                            if (e.Cancel)
                            {
                                e.Row.Visible = true;
                            }
                            break;
                        }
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
        /// Renumbers column 0 for rows whose column 10 holds "I". Each gets its own row index, not
        /// a running count of item rows: with items in rows 0, 1 and 3 and another row type in row
        /// 2, the numbers are 0, 1 and 3. A null column 10 value throws, and the catch then ends
        /// the loop at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 MRow;
                MRow = dataGridView1.Rows.Count;

                for (int i = 0; i < MRow; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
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
        /// Runs after the grid has removed a row, so indices have shifted. Fill_SequenceNo rewrites
        /// the numbers from the new positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
   

        /// <summary>
        /// Set after the first activation so that AddColumns and Clear_Controls run once per form
        /// instance; later activations skip them.
        /// </summary>
        private bool blnColumnsAdded = false;

        /// <summary>
        /// Runs each time the form is activated, not only once. The theme and the user rights are
        /// applied again on every activation; the columns and a cleared set of controls only on the first.
        /// </summary>
        private void frmInvoiceDressOrderNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Everything down to the end log repeats on each activation; only the block under
                // blnColumnsAdded is one-time.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = this.btnCancel;

                // AddColumns must run before Clear_Controls here, and the flag is set only after
                // both return. An exception in either leaves the flag false, so the next
                // activation tries again.
                if (!blnColumnsAdded)
                {
                    AddColumns();
                    Clear_Controls();
                    blnColumnsAdded = true;
                }
                Fill_PrintPreview_CheckBox();

                // This value is read from the SalesInvoiceNew section of the company INI file. A
                // missing key yields "F", which keeps the customer list enabled outside New mode.
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // In New mode, focus goes to the customer list. In any other mode, focus goes to
                // txtLrNo, and the INI flag decides whether the customer can still be changed.
                if (SaveFlag == "New")
                {
                    this.alstcustomerNew.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
                    {
                        this.alstcustomerNew.Enabled = false;
                        this.txtLrNo.Focus();
                    }
                    else
                    {
                        this.alstcustomerNew.Enabled = true;
                        this.txtLrNo.Focus();
                    }
                }

                //set the color  for the TextBox For Total Amount
                this.txtTotal.Enabled = true;
                // Both total boxes are left enabled and editable. Their text is still overwritten
                // from the grid's last row whenever the cell-change recalculation runs.
                this.txtTotal.ReadOnly = false;
                    
                this.txtTotal.ForeColor = System.Drawing.Color.Maroon;

                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = System.Drawing.Color.Maroon;

                // New Font objects are created on every activation, not only the first one.
                this.txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold );

                this.txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;

                #region Print Preview
                // The default here is "T", so a company INI without this key starts with print
                // preview checked. This runs after Fill_PrintPreview_CheckBox and sets the
                // checkbox last.
                string cPrintPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (cPrintPriview == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else
                {
                    this.chkPrintPreview.Checked = false;
                }

                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Validation of the typed key is left to KeyPressValidation, which gets the text
                // box by reference together with the event arguments.
                KeyPressValidation(ref this.txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The rate box uses the same KeyPressValidation call as the pieces box.
                KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Opens a frmList dialog over keyword group 12 and copies the picked item's text into
        /// txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem TransportItem;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;

                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();
                // The list from FillList(12) replaces the empty list created on the line above.
                // Each keyword becomes an AmisysItem built from its KeyValue and its GrpNo cast to
                // long.
                Lst = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> LstAmisys = new List<AmisysItem>(); ;
                for (int i = 0; i < Lst.Count; i++)
                {
                    LstAmisys.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, (long)Lst[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = LstAmisys;

                // The dialog is placed 20 pixels right of txtTransport at the same Y, using the
                // text box's Location within its parent, and sized 320 by 350.
                frm.X_Axis = this.txtTransport.Location.X + 20;
                frm.Y_Axis = this.txtTransport.Location.Y;

                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();

                // SelItem is read before Dispose, so the choice is taken from the dialog while it
                // still exists. Any exception from using the selection is caught and logged below.
                TransportItem = frm.SelItem;
                frm.Dispose();

                this.txtTransport.Text = TransportItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the transport picker but uses keyword group 11 and fills txtDeliveryAt. No
        /// dialog caption is set here.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem DeliveryAtItem;
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;

                List<ABM6_Item.Keyword>  Lst = new List<ABM6_Item.Keyword>();
                Lst = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> LstAmisys = new List<AmisysItem>();;
                for (int i = 0; i < Lst.Count; i++)
                {
                    LstAmisys.Add(new AmisysItem(Lst[i].KeyValue__Z_KeyValue, (long)Lst[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = LstAmisys;

                
                // The dialog is placed 20 pixels right of txtDeliveryAt, at its Y position within
                // the parent.
                frm.X_Axis = this.txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = this.txtDeliveryAt.Location.Y;

                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();

                DeliveryAtItem = frm.SelItem;
                frm.Dispose();

                this.txtDeliveryAt.Text = DeliveryAtItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

       
        /// <summary>
        /// Selecting all text on entry means the first key typed replaces the old pieces value
        /// instead of adding to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entering the rate box selects its whole content in the same way.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entering the item remarks box selects its whole content.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entering the challan number box selects its whole content.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entering the LR number box selects its whole content.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entering the bales box selects its whole content.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Turns an Enter key press (character 13) that reaches the form into a Tab key, moving
        /// focus to the next control in tab order. Other keys pass through untouched.
        /// </summary>
        private void frmInvoiceDressOrderNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == Convert.ToChar(13))
                    SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

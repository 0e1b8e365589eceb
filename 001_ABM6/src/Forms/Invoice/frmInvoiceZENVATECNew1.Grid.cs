/*
 * Shows an invoice grid's charges, taxes and totals, and keeps its item rows numbered and
 * recalculated as the user edits or deletes them. It also does one-time form setup and fills the
 * transport and delivery boxes from keyword lists. FillSetChargesAndTotalNew copies amounts from
 * ObjOrder into a fixed block of rows at the bottom of dataGridView1. The cell-change and
 * row-delete handlers hand the grid to Weldano.AmiGridView.InvoiceGridCalculate and then read the
 * totals back from the last row. They share form state: blnGridChanged gates every recalculation,
 * SaveFlag and Flag select the mode, DirectFlag or EditDirectFlag is passed through, and
 * LogMessage holds the text of the last caught error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Remoting;
using System.Windows.Forms;
using IxveRix.Defination;



namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew1 : Form
    {
        /// <summary>
        /// Writes the order's footer values into the last 33 grid rows, counted back from
        /// Rows.Count, so the footer stays at the bottom however many item rows sit above it.
        /// Column 3 holds a description, column 35 an amount, and ReversSetChargesPerc gets the row
        /// index and the percentage. With 40 rows, TotalAmt01 lands in row 7 and BillAmt in row 39.
        /// Fewer than 33 rows gives a negative index and an exception, and this method has no catch
        /// of its own, so the error goes to the caller.
        /// </summary>
        void FillSetChargesAndTotalNew()
        {
            // The row at Count-33 takes only the first subtotal in column 35 and no description or
            // percentage; the five charge rows at Count-32 to Count-28 follow it.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // Each ReversSetChargesPerc call is placed between the description write and the
            // amount write of the same row; the row offset passed must match the offset used on
            // the two lines around it.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // Subtotal rows (Count-27, -21, -15, -9, -3) fill only column 35 and sit between
            // groups of five: taxes 1-5, charges 6-10, taxes 6-10 and charges 11-15.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
           
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            // The description property here is named Tax03Des__IM_Tax03Desc, unlike its
            // neighbours; it must be used as named.
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();


            // Taxes 6 to 10 read their descriptions from properties that begin with a lower-case
            // "tax", while their percentage and amount properties begin with "Tax".
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();



            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();


            // Round-off takes the second-to-last row and the bill amount the last row.
            // dataGridView1_CellValueChanged reads column 35 of the last row into txtTotal, so
            // this order has to stay.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();


        }



        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Recalculates the grid after a cell edit, but only while blnGridChanged is true. Edits
        /// made while it is false change the cell and nothing else.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

          
            try
            {
                if (blnGridChanged == true)
                {


                    // In "Edit" mode EditDirectFlag is passed to InvoiceGridCalculate; any other
                    // SaveFlag value passes DirectFlag. The grid goes by ref together with that
                    // flag.
                    if (SaveFlag == "Edit")
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1,EditDirectFlag);
                    }
                    else
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }

         

                    // The totals are read after the recalculation so the boxes show the new
                    // values. Column 28 of the last row goes to txtP and column 35 to txtTotal. A
                    // null Value in either cell throws, and the catch below reports it.
                    int rows1 = dataGridView1.Rows.Count;
               
                    txtP.Text = dataGridView1[28, rows1 - 1].Value.ToString(); 
                    txtTotal.Text = dataGridView1[35, rows1 - 1].Value.ToString();
                  

                }
            }
            catch (Exception Ex)
            {
                // Errors are shown and logged but not rethrown. The handler ends, and any cells
                // already changed keep their new values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Runs before the grid removes a row the user deletes, and decides whether the deletion
        /// goes ahead. While Flag is "E" every deletion is refused. Otherwise only rows whose
        /// column 10 holds "I" move on to the confirmation step, and every other row is kept.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Setting e.Cancel stops the removal. e.Row.Visible is set so the row stays on
                    // screen.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The row is the one being deleted, e.Row.
                int currentRowIndex = e.Row.Index;
                String strItemFlag = "";

                // A null in column 10 of that row throws here, and the catch block reports
                // the error.
                if (dataGridView1[10, currentRowIndex].Value.ToString() == "I")
                {
                    // strItemFlag becomes "T" only for an "I" row; it starts empty, so every other
                    // row takes the cancel branch below.
                    strItemFlag = "T";
                }

                if (strItemFlag == "T")
                {
                    // The log entry uses the formatted value of the grid's current cell, read
                    // before the confirmation dialog opens.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Any row not flagged "I" is kept without a message.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The End entry is written only on the item-row path; the other branches return
                // early.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks the user to confirm deleting an item row and takes the same event args as the
        /// Deleting handler, so it can cancel the deletion. On Yes the deletion goes ahead and the
        /// grid is recalculated with the flag "F", but only while blnGridChanged is true. This runs
        /// inside the Deleting event, before the grid has removed the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    // On No the deletion is cancelled and the row is made visible again, as in the
                    // caller's own cancel branches.
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                            e.Row.Visible = true;
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Writes each item row's grid index into column 0 and leaves other rows alone. The number
        /// is the row's position among all rows, so footer or other non-"I" rows leave gaps. For
        /// example, items at rows 0, 1 and 3 with a non-item row at 2 get 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rowcount = dataGridView1.Rows.Count;
                for (int i = 0; i < rowcount; i++)
                {
                    // A null in column 10 throws here. The loop stops part-way, so rows already
                    // renumbered keep their new numbers and the rest keep their old ones.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Runs after the grid has removed the row, so Fill_SequenceNo numbers the rows that
        /// remain.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Marks the one-time setup in frmInvoiceZENVATECNew1_Activated as done; nothing in this
        /// file sets it back to false.
        /// </summary>
        private bool blnActivatedSetupDone = false;

        /// <summary>
        /// Activated fires every time the form becomes active again, not only when it first opens.
        /// The setup below runs on the first activation only, so anything typed before switching
        /// away is kept.
        /// </summary>
        private void frmInvoiceZENVATECNew1_Activated(object sender, EventArgs e)
        {
            try
            {
                if (blnActivatedSetupDone)
                {
                    return;
                }
                // The flag is set before any setup step runs. If a step throws, the catch reports
                // it, and the setup is not tried again on later activations.
                blnActivatedSetupDone = true;

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                // The theme and user rights are applied before the columns are added and the
                // controls cleared.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

              
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();

                // Items are cleared before they are added, so the combo holds each entry once.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                // The combo starts on Items[0], "Credit Sale".
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // DefaultUnit defaults to "P" when the company INI file does not supply it. "P"
                // selects PCS and any other value selects MTRS.
                string notify = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (notify == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

           
                // The sales, item-group and print-preview fillers run after the three fixed combos
                // are set up and before the INI-driven defaults below.
                fill_comboSales();

                Fill_ComboItemGrp();
                Fill_PrintPreview_CheckBox();

                string custFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // In "New" mode focus goes to the customer box here; the same box gets focus again
                // at the end of setup in every mode.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {

                }

                // The total boxes are made editable and styled on the first activation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                // A new Font object is created for each box.
                txtP.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);

                txtTotal.Font = new System.Drawing.Font("Calibri", 10F, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The key is read as "PrintPriview", so the INI entry must be spelled the same
                // way. It defaults to "T", which checks the box; any other value unchecks it.
                string notify2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (notify2 == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                // The combo starts on "Rate".
                cmbComm.Text = cmbComm.Items[0].ToString();
              

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                alstcustomerNew.Focus();
                
       
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

       

        /// <summary>
        /// Passes the box by ref, with the key event, to KeyPressValidation, which decides what
        /// happens to the key.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same check as txtPcs_KeyPress, applied to txtRate.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

      
        /// <summary>
        /// Lets the user pick a transport entry. Keyword list 12 is loaded and each entry's
        /// KeyValue and GrpNo become a list item, then frmList opens modally beside the text box
        /// and the chosen item's text is copied into the box. The same number goes to frm.intKeyNo
        /// and to FillList, so the two have to change together.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                int X = 0, Y = 0;
                Weldano.AmisysItem retItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12L;
                List<ABM6_Item.Keyword> GKeywordList = new List<ABM6_Item.Keyword>();
                GKeywordList = Program.ObjKeywordDL.FillList(12L);
                List<Weldano.AmisysItem> M = new List<Weldano.AmisysItem>();
                for (int i = 0; i < GKeywordList.Count; i++)
                {
                    M.Add(new Weldano.AmisysItem(GKeywordList[i].KeyValue__Z_KeyValue, GKeywordList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = M;
                // The dialog is placed 20 pixels right of txtTransport's Location. Location is
                // relative to the box's parent container, not the screen. The dialog is 320 by
                // 350.
                X = txtTransport.Location.X + 20;
                Y = txtTransport.Location.Y;
                frm.X_Axis = X;
                frm.Y_Axis = Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                // SelItem is read only after ShowDialog returns. If reading its Text throws, the
                // catch reports the error and the box keeps its old text.
                retItem = frm.SelItem;
                txtTransport.Text = retItem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like btnTransport_Click, but with keyword list 11, and it copies the choice into
        /// txtDeliveryAt. Unlike the transport dialog, it leaves the dialog's Text unset.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                int X = 0, Y = 0;
                Weldano.AmisysItem retItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11L;
                List<ABM6_Item.Keyword> GKeywordList = new List<ABM6_Item.Keyword>();
                GKeywordList = Program.ObjKeywordDL.FillList(11L);
                List<Weldano.AmisysItem> M = new List<Weldano.AmisysItem>();
                for (int i = 0; i < GKeywordList.Count; i++)
                {
                    M.Add(new Weldano.AmisysItem(GKeywordList[i].KeyValue__Z_KeyValue, GKeywordList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = M;
                // The dialog is placed 20 pixels right of txtDeliveryAt's Location, at 320 by 350,
                // the same as the transport dialog.
                X = txtDeliveryAt.Location.X + 20;
                Y = txtDeliveryAt.Location.Y;
                frm.X_Axis = X;
                frm.Y_Axis = Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                retItem = frm.SelItem;
                txtDeliveryAt.Text = retItem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Selects the whole text on entry, so typing replaces the old value instead of adding to
        /// it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On entry the whole rate text is selected, so the first key typed replaces it.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On entry the whole remarks text is selected, so the first key typed replaces it.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On entry the whole challan number is selected, so the first key typed replaces it.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On entry the whole LR number text is selected, so the first key typed replaces it.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}

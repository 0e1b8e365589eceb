/*
 * Handles events on a freight entry form: the invoice number box, the charges grid, row deletion,
 * first activation, the clock timer and the two station pickers. Grid edits and user deletions
 * call Weldano.AmiGridView.InvoiceGridCalculate_Transport on dataGridView1. Column 10 marks item
 * rows with "I", and only those rows can be deleted or renumbered. FillSetChargesAndTotalNew
 * copies ObjOrder's charge, tax and total fields into the last 33 grid rows. The Activated handler
 * runs its setup once, reads the company INI settings and starts the timer that updates dtpTime.
 * Every handler except the timer catches exceptions, shows them in a message box and writes them
 * to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using CrystalDecisions.Windows.Forms;
using LorraTor;


namespace ABM_6.Forms.Transaction
{
    public partial class frmMFEntryNew : Form
    {
        /// <summary>
        /// Keeps txtInvoiceNo and txtChallanNo in step with the number typed in txtInvNo. Empty
        /// text uses 0, so "" gives GetInvoiceNumber(0) and a challan number of "0". Text that is
        /// not a whole number within Int32 range throws inside Convert.ToInt32. The catch then
        /// shows and logs the error, and both boxes keep their old values.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                long longLastInvNo = 0;

                if (txtInvNo.Text.Length > 0)
                {
                    longLastInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The invoice text comes from ObjChallanPDL.GetInvoiceNumber. The challan box
                // below gets the plain typed number, so typing 125 puts "125" into txtChallanNo.
                txtInvoiceNo.Text = ObjChallanPDL.GetInvoiceNumber(longLastInvNo);
                string TransPfx = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceNew", "BaleNo", "T");
                long i = (long)longLastInvNo;
                txtChallanNo.Text = i.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Set Charges
        private void FillSetChargesAndTotalNew()
        {
            // The footer block fills the 33 rows at the bottom of the grid, counted from
            // Rows.Count, so the grid must hold at least 33 rows. For example, with 40 rows the
            // first total lands on row 7 (40 - 33) and the bill amount on row 39. This method has
            // no try/catch, so an index error or a failed ToString goes up to the caller. Column 3
            // holds a line's description and column 35 holds its amount. Each charge or tax row
            // also has its percentage passed to ReversSetChargesPerc with the same row index.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Charges 01 to 05 fill rows Count-32 to Count-28, one row per charge, after the first
            // total on row Count-33.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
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

            // A subtotal row separates each group of five charge or tax rows. TotalAmt02 sits on
            // Count-27, between charges 01-05 and taxes 01-05.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // Taxes 01 to 05 occupy rows Count-26 to Count-22.
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();


            // TotalAmt03 goes on Count-21. Charges 06 to 10 follow on rows Count-20 to Count-16.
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

            // TotalAmt04 goes on Count-15. Taxes 06 to 10 follow on rows Count-14 to Count-10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            // The description properties for taxes 06 to 10 begin with a lower-case "tax", unlike
            // the percent and amount properties in the same rows.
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

            // TotalAmt05 goes on Count-9. Charges 11 to 15 follow on rows Count-8 to Count-4.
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

            // The last three rows hold TotalAmt06, the round-off and the bill amount. They have no
            // description or percentage, so only column 35 is written.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();



        }

        /// <summary>
        /// Every cell change fires this handler, but the grid is recalculated only while
        /// blnGridChanged is true. While it is false, changes are left without a recalculation.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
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
        /// Runs before the row leaves the grid and can veto the deletion through e.Cancel. Each
        /// cancel also sets the row's Visible back to true.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", no row can be deleted. The user is warned and the row is
                // kept.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int selectedrowindex;
                // The row is taken from e.Row, the row being deleted.
                selectedrowindex = e.Row.Index;

                string TrnsType = "";
                // Only item rows, marked "I" in column 10, go on to the confirmation prompt. Any
                // other row is kept, because the else branch cancels the deletion. A null in
                // column 10 makes ToString throw, and the catch shows and logs the error.
                if (dataGridView1[10, selectedrowindex].Value.ToString() == "I")
                {
                    TrnsType = "T";


                }
                if (TrnsType == "T")
                {
                    // The name logged is the formatted value of the grid's current cell, which is
                    // the cell with focus and not a fixed column of the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row is still in the grid at this point, so this calculation runs with it
                // included. This happens even when the user answered No in the prompt.
                // UserDeletedRow recalculates again after the row is removed.
                Weldano.AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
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
        /// Asks the user to confirm the deletion of an item row. Yes lets the deletion go ahead
        /// and, if blnGridChanged is set, recalculates the grid. No sets e.Cancel so the grid keeps
        /// the row, and makes the row visible again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                        }
                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Fill_SequenceNo()
        {
            try
            {
                long intGridCount = dataGridView1.Rows.Count;
                for (int i = 0; i < intGridCount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        /// After a user deletion the grid is recalculated, item rows are renumbered to their new
        /// positions, and fill_comboSelectedLR is called, in that order.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);

                Fill_SequenceNo();

                fill_comboSelectedLR();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fired by the timer that the Activated handler starts when TimeAutoUpdate is "T".
        /// DateTime.Now is already local time, so ToLocalTime leaves the value unchanged. Any
        /// exception here is dropped without a message or log entry.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                dtpTime.Value = DateTime.Now.ToLocalTime();
            }
            catch (Exception)
            {

            }
        }

        private bool blnFormActivatedOnce = false;

        /// <summary>
        /// Activated fires each time the form regains focus, so this whole setup, Clear_Controls
        /// included, runs on the first activation only.
        /// </summary>
        private void frmMFEntryNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start entry is logged on every activation, before the once-only check below.
                // The matching end entry is written only by the first activation that finishes its
                // setup.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnFormActivatedOnce) return;
                blnFormActivatedOnce = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = this.btnCancel;
                // AddColumns runs before Clear_Controls and the combo fills, so the grid columns
                // exist when those calls run.
                AddColumns();

                Clear_Controls();
                fill_comboSales1();
                // With no entries in cmbSales, the setup stops after the message.
                // blnFormActivatedOnce is already true, so later activations do not try the setup
                // again.
                if (cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Branch First");
                    return;
                }
                Fill_PrintPreview_CheckBox();

                string chkCustomerKeyed = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "MFEntryNew", "custmoreFlag", "F");
                string chkOrderActivated = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "OrderActivated", "F");

                if (SaveFlag == "New")
                {
                    txtFromStation.Focus();
                }
                else
                {
                    // Do nothing.   
                }

                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The key name is spelled "PrintPriview". The box is checked unless that key reads
                // something other than "T", and "T" is also the value used when the key is absent.
                String PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "MFEntryNew", "PrintPriview", "T");

                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }



                TimeEnable = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "MFEntryNew", "TimeEnable", "T");
                TimeAutoUpdate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "MFEntryNew", "TimeAutoUpdate", "F");

                // TimeInterval is in seconds. A value that is not a whole number makes int.Parse
                // throw, which skips the timer and time-format setup below.
                TimeInterval = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "MFEntryNew", "TimeInterval", "1"));
                TimeFormate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "MFEntryNew", "TimeFormate", "24H");


                if (TimeAutoUpdate == "T")
                {
                    // Removing the handler before adding it keeps timer_Tick attached only once,
                    // even if this code runs again.
                    timer.Tick -= new EventHandler(timer_Tick);
                    timer.Tick += new EventHandler(timer_Tick);
                    // The interval is in milliseconds. An INI value of 5 gives 5000 ms, so the
                    // clock updates every five seconds.
                    timer.Interval = 1000 * TimeInterval; // in miliseconds
                    timer.Enabled = true;
                    timer.Start();

                }

                if (TimeEnable == "F")
                {
                    dtpTime.Enabled = false;
                }
                // "12H" shows the time as 02:30 PM. Any other value uses the 24-hour form, 14:30.
                if (TimeFormate == "12H")
                {
                    dtpTime.CustomFormat = "hh:mm tt";
                }
                else
                {
                    dtpTime.CustomFormat = "HH:mm";
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                cmbSales.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The text box is passed by reference to KeyPressValidation together with the key event,
        /// and txtRate_KeyPress below does the same.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens a modal picker for txtFromStation, listing the keyword entries of group 12. The
        /// dialog is placed 20 units to the right of the text box and is 320 by 350.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem Item;
                ABM_6.MDI.frmList List = new ABM_6.MDI.frmList();
                List.strKeyCode = "Transport";
                List.Text = "Transport";
                List.intKeyNo = 12;

                List<ABM6_Item.Keyword> ItemList = new List<ABM6_Item.Keyword>();
                ItemList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> MyItem = new List<AmisysItem>();
                for (int i = 0; i < ItemList.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its KeyValue and GrpNo. The
                    // picker receives that list through Myitems.
                    MyItem.Add(new AmisysItem(ItemList[i].KeyValue__Z_KeyValue, ItemList[i].GrpNo__Z_GrpNo));
                }

                List.Myitems = MyItem;

                List.X_Axis = txtFromStation.Location.X + 20;
                List.Y_Axis = txtFromStation.Location.Y;
                List.W_Width = 320;
                List.H_Height = 350;
                List.ShowDialog();
                // ShowDialog blocks until the picker closes, and SelItem is read after that. If
                // SelItem is null, reading Text throws, and the catch shows and logs the error.
                Item = List.SelItem;
                txtFromStation.Text = Item.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like the Transport picker, but lists keyword group 11 and writes the chosen text
        /// into txtToStation. Unlike that picker, it does not set the dialog's Text caption.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem Item;
                ABM_6.MDI.frmList List = new ABM_6.MDI.frmList();
                List.strKeyCode = "DeliveryAt";
                List.intKeyNo = 11;

                List<ABM6_Item.Keyword> ItemList = new List<ABM6_Item.Keyword>();
                ItemList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> MyItem = new List<AmisysItem>();
                for (int i = 0; i < ItemList.Count; i++)
                {
                    MyItem.Add(new AmisysItem(ItemList[i].KeyValue__Z_KeyValue, ItemList[i].GrpNo__Z_GrpNo));
                }

                List.Myitems = MyItem;

                List.X_Axis = txtToStation.Location.X + 20;
                List.Y_Axis = txtToStation.Location.Y;
                List.W_Width = 320;
                List.H_Height = 350;
                List.ShowDialog();
                Item = List.SelItem;
                txtToStation.Text = Item.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting the whole text on entry lets a typed value replace the old one. The Rate and
        /// Item Remarks boxes below do the same.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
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

/*
 * Fills and recalculates dataGridView1 for a sales-return form, and gates which of its rows may be
 * deleted. The grid layout depends on position: item rows come first, and the last 33 rows hold
 * subtotals, charges, taxes, round-off and bill amount, with descriptions in column 3 and amounts
 * in column 35. When blnGridChanged is true, edits and deletes recompute the grid through
 * Weldano.AmiGridView.InvoiceGridCalculate with mode "F". A user delete runs in this order:
 * UserDeletingRow, then the confirmation in Delete_RowFrom_ItemGridView, then UserDeletedRow,
 * which renumbers item rows and recalculates. Most handlers catch their own exceptions, show them
 * and log them, but FillSetChargesAndTotalNew and Get_InvNo have no try block, so their failures
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;

using ABM6_Item;
using ABM6_Voucher;
using ABM6_Reference;
using IxveRix;
using ABM6_Challan;
using ABM6_Invoice;
using CrystalDecisions.CrystalReports.Engine;
using ClassLibrary1;

using ABM6_Complaint;
using ABM6_Quote;

using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Net.Security;
using ABM_6.MDI;
using Newtonsoft.Json;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZALDANONew : Form
    {
        /// <summary>
        /// Copies ObjOrder's stored summary into the 33 fixed rows at the bottom of the grid,
        /// counting back from Rows.Count. Charge and tax rows get a description in column 3, a
        /// percentage through ReversSetChargesPerc and an amount in column 35. Subtotal, round-off
        /// and bill rows get only column 35. The grid must already hold at least 33 rows; with
        /// fewer, the first row index is negative, the DataGridView indexer throws, and nothing
        /// here catches it.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Rows.Count - 33 is the first summary row: with 40 rows it is index 7, which leaves
            // indexes 0 to 6 for item rows.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Charges 01 to 05 take one row each, from Count-32 down to Count-28, directly after
            // the first subtotal.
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

            // The second subtotal sits between the first charge block and the first tax block.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // Taxes 01 to 05 take rows Count-26 to Count-22 and use the same description,
            // percentage and amount columns as the charges.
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

            // The third subtotal separates the first tax block from charges 06 to 10 (Count-20 to
            // Count-16).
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

            // The fourth subtotal is followed by taxes 06 to 10 in rows Count-14 to Count-10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString(); ;
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString(); ;
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // The fifth subtotal is followed by charges 11 to 15 in rows Count-8 to Count-4.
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

            // Round-off goes in the second-to-last row, and the bill amount goes in the last row,
            // which CellValueChanged reads back into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fires on every cell value change. Recalculation is gated by blnGridChanged: while it is
        /// false, edits change the cell but leave totals and the two summary text boxes untouched.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref and recalculated as a whole in mode "F"; the text
                    // boxes are read only after this, so they show the recalculated values.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int c = dataGridView1.Rows.Count;
                    // Both values come from the last row: column 28 goes to txtP and column 35 to
                    // txtTotal. If either cell's Value is null, ToString throws and the catch
                    // below reports it.
                    txtP.Text = dataGridView1[28, c - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, c - 1].Value.ToString();
                }


            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form> ~ <method>() : <message> Source :
                // <source>". It is shown in a message box and written to the exception log, and
                // every catch block in this class uses the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the grid removes the row, so setting e.Cancel here keeps the row. Each
        /// cancel path also sets e.Row.Visible to true.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E", every user delete is refused with a warning, whatever the row
                // type.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long nRowCnt = dataGridView1.Rows.Count;
                string isBlank = "";
                // The row is taken from e.Row, so the check applies to the row being deleted.
                int intRowIndex = e.Row.Index;
                // Only rows whose column 10 holds "I" go on to confirmation. Summary rows and any
                // other value are cancelled silently by the else branch below, and a null in
                // column 10 throws into the catch.
                if (dataGridView1[10, intRowIndex].Value.ToString() == "I")
                {
                    isBlank = "T";
                }


                if (isBlank == "T")
                {
                    // Logs the formatted text of the grid's current cell before the confirmation
                    // dialog is shown.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event args are passed on so the confirmation dialog can cancel this
                    // delete.
                    this.Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }


                // Reached only when the row went on to confirmation; both refusal paths return
                // before this line.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }

        /// <summary>
        /// Called from UserDeletingRow while the row is still in the grid. Yes leaves e.Cancel
        /// untouched so the grid goes on to remove the row; No cancels the delete.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        if (blnGridChanged == true)
                        {
                            // This recalculation runs while the row is still present;
                            // UserDeletedRow recalculates again after the row is gone.
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }

                        break;
                    case DialogResult.No:
                        // Cancelling stops the DataGridView from removing the row, and the row is
                        // made visible again.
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

        /// <summary>
        /// Writes each item row's grid index into column 0, leaving rows whose column 10 is not "I"
        /// unchanged. The number is the row index itself, not a running count: items at rows 0, 1
        /// and 2 get 0, 1 and 2, but with a non-item row at index 1 the items would get 0 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long nRowCnt = dataGridView1.Rows.Count;

                // Every row is visited, including the summary rows at the bottom, so column 10
                // must be non-null on all of them or ToString throws.
                for (int chkBlank = 0; chkBlank < nRowCnt; chkBlank++)
                {
                    if (dataGridView1[10, chkBlank].Value.ToString() == "I")
                    {
                        dataGridView1[0, chkBlank].Value = chkBlank;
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
        /// Runs after the grid has removed the row. It renumbers the remaining item rows first,
        /// then recalculates totals if blnGridChanged is set.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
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
        /// Guards the one-time setup block in the Activated handler and is set to true only at the
        /// end of that block.
        /// </summary>
        private bool blnActivatedSetupDone = false;

        /// <summary>
        /// Activated fires every time the form becomes active, not only when it first opens. The
        /// grid and control setup calls below run only on the first activation; the rest runs
        /// again each time focus comes back to the form.
        /// </summary>
        private void frmSalesReturnZALDANONew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user-rights status are reapplied on every activation, not just the
                // first.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // The customer list gets focus first; the branches below may move focus to
                // txtLrNo.
                alstCustomer.Focus();
                if (!blnActivatedSetupDone)
                {
                    // If any of these setup calls throws, blnActivatedSetupDone stays false, so
                    // the whole block runs again on the next activation.
                    AddColumns();
                    Clear_Controls();
                    Fill_CmbTaxType();
                    Fill_ComboItemGrp();
                    Clear_GridTextBoxes();
                    Fill_PrintPreview_CheckBox();
                    blnActivatedSetupDone = true;
                }
                // Read from the company INI on every activation, with "F" passed as the default.
                // "T" disables the customer list when the form is not in "New" mode.
                String custmoreFlag= INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // In "New" mode the customer list's Enabled state is left as it is. In any other
                // mode it is set from the INI flag, and focus moves to txtLrNo either way.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if(custmoreFlag=="T")
                    {                        
                        alstCustomer.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        txtLrNo.Focus();
                    }
                }
                // txtTotal and txtP are made editable and restyled on each activation.
                // CellValueChanged overwrites their text after every recalculation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
             
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;

                // A new Font object is created for each box every time the form is activated.
                txtP.Font= new System.Drawing.Font("Calibri", 10f,FontStyle.Bold);
                txtTotal.Font= new System.Drawing.Font("Calibri", 10f, FontStyle.Bold);

                txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

                // Print preview defaults to "T", and any other value unchecks the box. Because
                // this runs on every activation, a manual change to chkPrintPreview is reset
                // whenever the form is reactivated.
                String isPrintPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (isPrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands the pieces box, by ref, and the key event to KeyPressValidation, which applies the
        /// key filtering.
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

        /// <summary>
        /// The rate box uses the same KeyPressValidation filtering as the pieces box.
        /// </summary>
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

        private void alstcustomerNew_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens frmList as a modal picker for keyword group 12 and copies the chosen item's Text
        /// into txtTransport. The picker is placed 20 pixels right of txtTransport at the same Y
        /// and sized 320 by 350; these coordinates come from Location, which is relative to the
        /// text box's parent container.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frmListObj = new ABM_6.MDI.frmList();
                frmListObj.strKeyCode = "Transport";
                frmListObj.Text = "Transport";
                frmListObj.intKeyNo = 12;
                List<Keyword> objList = new List<Keyword>();
                // Each Keyword becomes an AmisysItem built from its key value and group number, in
                // the order FillList returns them.
                objList = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objList.Count; i++)
                {
                    myitems.Add(new Weldano.AmisysItem(objList[i].KeyValue__Z_KeyValue, objList[i].GrpNo__Z_GrpNo));
                }
                frmListObj.Myitems = myitems;
                frmListObj.X_Axis = txtTransport.Location.X + 20;
                frmListObj.Y_Axis = txtTransport.Location.Y;
                frmListObj.W_Width = 320;
                frmListObj.H_Height = 350;
                // ShowDialog blocks until the picker closes, and SelItem is read before the picker
                // is disposed.
                frmListObj.ShowDialog();
                Weldano.AmisysItem objItem = frmListObj.SelItem;
                frmListObj.Dispose();
                txtTransport.Text = objItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same picker flow as the transport button, but with keyword group 11 and
        /// txtDeliveryAt; this handler does not set the picker's caption.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frmListObj = new ABM_6.MDI.frmList();
                frmListObj.strKeyCode = "DeliveryAt";
                frmListObj.intKeyNo = 11;
                List<Keyword> objList = new List<Keyword>();
                objList = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objList.Count; i++)
                {
                    myitems.Add(new Weldano.AmisysItem(objList[i].KeyValue__Z_KeyValue, objList[i].GrpNo__Z_GrpNo));
                }
                frmListObj.Myitems = myitems;
                frmListObj.X_Axis = txtDeliveryAt.Location.X + 20;
                frmListObj.Y_Axis = txtDeliveryAt.Location.Y;
                frmListObj.W_Width = 320;
                frmListObj.H_Height = 350;
                frmListObj.ShowDialog();
                Weldano.AmisysItem objItem = frmListObj.SelItem;
                frmListObj.Dispose();
                txtDeliveryAt.Text = objItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Builds the next invoice number for the selected sales type. Text2 of cmbSales's selected
        /// item becomes the prefix, GetInvNoTypeWise returns the next number for that prefix and
        /// txtSuffix, GetInvoiceNumber formats it, and the result is copied to txtBaleNo. There is
        /// no try block, so an empty selection throws to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            string strTypes = ((Weldano.AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = strTypes;
            string strVchtypes = txtPrefix.Text;
            txtInvNo.Text = System.Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strVchtypes, txtSuffix.Text));
            // Convert.ToInt32 throws FormatException if GetInvNoTypeWise returned text that is not
            // a whole number, and OverflowException if the value exceeds Int32.
            int nInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(nInvNo);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Selecting all text on entry makes a typed value replace the old one instead of being
        /// inserted into it; the Enter handlers below do the same for their own boxes.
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

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }
    }
}

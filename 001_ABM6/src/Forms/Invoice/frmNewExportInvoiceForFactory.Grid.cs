/*
 * Handles the item grid of an export invoice form. It writes an order's charges, taxes and totals
 * into the fixed block of summary rows at the bottom of dataGridView1, reruns the invoice
 * calculation after cell edits and row deletions, and adds small focus and keystroke behaviours to
 * the entry controls. The last 33 grid rows are addressed by offset from Rows.Count, so item rows
 * sit above that block and are the only rows the user may delete. Deletion takes three steps:
 * UserDeletingRow lets only item rows through, Delete_RowFrom_ItemGridView asks for confirmation,
 * and UserDeletedRow renumbers and recalculates once the row is gone. Every non-empty event
 * handler catches all exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ClassLibrary1;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Challan;
using ABM6_Account;
using ABM6_Invoice;
using System.Collections.Generic;
namespace ABM_6.Forms.Invoice
{
    public partial class frmNewExportInvoiceForFactory : Form
    {
        /// <summary>
        /// Starts false and is set true by the first Activated event, so AddColumns and
        /// Clear_Controls run once per form instance while the rest of the activation logic runs
        /// every time.
        /// </summary>
        private bool blnActivatedOnce;

        /// <summary>
        /// Copies the order's summary values into the last 33 grid rows, working upward from the
        /// bottom by offset. Column 3 holds a description, column 35 an amount, and each percentage
        /// goes through ReversSetChargesPerc with the same row index. Layout from the top of the
        /// block: total 1, charges 1–5, total 2, taxes 1–5, total 3, charges 6–10, total 4, taxes
        /// 6–10, total 5, charges 11–15, total 6, round-off, bill amount. For example, with 40
        /// rows, item rows are 0–6, total 1 is row 7 and the bill amount is row 39. The grid must
        /// already have at least 33 rows. There is no try/catch, so any exception passes to the
        /// caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // First summary row (Rows.Count - 33) gets only an amount. The total rows have no
            // description or percentage written.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage goes through ReversSetChargesPerc rather than being put in a cell
            // directly. Writing the amount right after it means column 35 ends up with the order's
            // stored amount for that row.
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

            // Second subtotal sits between charges 1–5 and the first group of five taxes.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            // The property name here is spelled Tax03Des__IM_Tax03Desc, unlike its siblings, and
            // must stay as is to match the order type.
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            // Third subtotal closes taxes 1–5; the next group of charges starts straight after it
            // at offset 20.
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

            // Taxes 6–10 use lowercase tax06Desc…tax10Desc for their description properties while
            // their Perc and Amt properties are capitalised; both spellings are the order type's
            // member names.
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
            // Fifth subtotal, after taxes 6–10 and before the last group of charges 11–15.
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
            // Sixth subtotal follows charges 11–15. The last two rows, round-off and bill amount,
            // come after it.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            // The final grid row carries the bill amount. dataGridView1_CellValueChanged reads
            // column 35 of this same row back into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recomputes the invoice whenever any cell changes, but only while blnGridChanged is true.
        /// When it is false, edits change no totals and leave txtP and txtTotal untouched.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The grid is passed by ref with the mode string "F". Reading the bottom row
                    // only after this call means the text boxes show the freshly recalculated
                    // figures.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int rows = dataGridView1.Rows.Count;
                    // Column 28 and column 35 of the last row (the bill amount row) feed txtP and
                    // txtTotal. A null cell in either makes ToString throw, which the catch below
                    // reports.
                    txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // Message format is "Err ~ form ~ method() : message Source : source". It is shown
                // to the user and also written to the exception log, and the handler then returns
                // normally.
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before WinForms removes a user-deleted row, so setting e.Cancel here keeps the row.
        /// All deletions are blocked while Flag is "E". Otherwise only item rows go on to the
        /// confirmation prompt.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Cancelling alone keeps the row in the grid; setting Visible true keeps it
                    // shown as well.
                    e.Cancel = true;
                    e.Row.Visible = true;
                }
                else
                {
                    long TotalRow = dataGridView1.Rows.Count;
                    // Marker set to "T" only for an item row. Any other value, including the empty
                    // start value, takes the default branch below.
                    string T_F = "";
                    int cell = e.Row.Index;
                    // Only rows whose column 10 is "I" (item rows) may be deleted. Charge, tax and
                    // total rows fall through to the default branch and are kept. The check uses
                    // e.Row, the row being deleted.
                    if (dataGridView1[10, cell].Value.ToString() == "I")
                    {
                        T_F = "T";
                    }

                    switch (T_F)
                    {
                        case "T":
                            // Logs the formatted value of the grid's current cell, which is not
                            // necessarily a cell of e.Row.
                            Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                            // The same event args go to the prompt, so a "No" answer there cancels
                            // this deletion.
                            Delete_RowFrom_ItemGridView(sender, e);
                            break;
                        default:
                            // Summary rows cannot be deleted. Returning here also skips the End
                            // log line below.
                            e.Cancel = true;
                            e.Row.Visible = true;
                            return;
                    }
                    Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }

        /// <summary>
        /// Asks the user to confirm deleting a row. On Yes it recalculates if blnGridChanged is
        /// set. At this point the row has not yet been removed, so dataGridView1_UserDeletedRow
        /// calculates again afterwards. On No it cancels the deletion and keeps the row visible.
        /// With YesNo buttons, these are the only two results the switch handles.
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
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        {
                            e.Cancel = true;
                            // e.Cancel was set true on the line before, so this test always
                            // passes.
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
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's zero-based row index into column 0, so items in rows 0, 1 and 2
        /// get 0, 1 and 2. Rows whose column 10 is not "I" are skipped. A null in column 10 of any
        /// row throws, which the catch reports, and numbering stops at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long TotalRow = dataGridView1.Rows.Count;
                for (int i = 0; i < TotalRow; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The number is the row index i, not a running count of item rows. It
                        // equals a count only while item rows start at row 0 with no other rows
                        // between them.
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fires after the row has been removed. Renumbering comes first so column 0 has no gaps
        /// when the recalculation runs, which happens only if blnGridChanged is set.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewExportInvoiceForFactory_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // These steps run on every activation, not just the first. The form is re-themed
                // and its rights are reapplied each time it regains focus. Its columns are added
                // and its controls are cleared only on the first activation.
                Weldano.AmiTheme.ApplyTheme(this);
                // User rights are applied through Program.oGlobal.UserStatus with the current
                // rights list on each activation. base.CancelButton makes the Esc key trigger
                // btnCancel.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                base.CancelButton = btnCancel;
                if (!blnActivatedOnce)
                {
                    blnActivatedOnce = true;
                    // Grid columns are built before Clear_Controls runs. Both are skipped on later
                    // activations so columns are not added twice.
                    AddColumns();
                    Clear_Controls();
                }
                Fill_PrintPreview_CheckBox();
                // Reads custmoreFlag from the SalesInvoiceNew section of the company INI file,
                // with "F" as the default when the key is absent.
                string value = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // In "New" mode focus starts on the customer list and its Enabled state is left as
                // it is. In other modes focus starts on txtlrno, and the customer list is disabled
                // only when the INI flag is exactly "T".
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtlrno.Focus();
                    if (value == "T")
                    {
                        alstCustomer.Enabled = false;
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                    }
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves keyboard focus to the item list. Exceptions are shown and logged rather than
        /// thrown.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box goes by ref to KeyPressValidation together with the key event, so
                // that helper decides whether e is handled.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // txtRate uses the same KeyPressValidation helper as txtPcs.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {
        }

        private void gbContainer_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens a modal pick list of keyword entries under key number 11. It copies the chosen
        /// text into txtDeliveryAt. Each Keyword becomes an AmisysItem built from its KeyValue and
        /// GrpNo, in list order.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem selItem;
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "DeliveryAt";
                f.intKeyNo = 11L;
                List<Keyword> items1 = new List<Keyword>();
                // The list built on the line above is replaced by the one FillList returns.
                items1 = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> ListWeldanoItem2 = new List<AmisysItem>();
                for (int i = 0; i < items1.Count; i++)
                {
                    ListWeldanoItem2.Add(new AmisysItem(items1[i].KeyValue__Z_KeyValue, items1[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = ListWeldanoItem2;
                // The list is positioned from txtDeliveryAt's Location, which is relative to the
                // text box's parent, moved 20 pixels right, and sized 320 by 350.
                f.X_Axis = txtDeliveryAt.Location.X + 20;
                f.Y_Axis = txtDeliveryAt.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;
                f.ShowDialog();
                // The selection is read only after ShowDialog returns, so the text box is updated
                // once the list closes. An exception while reading SelItem or its Text is shown
                // and logged, and txtDeliveryAt keeps its old text.
                selItem = f.SelItem;
                txtDeliveryAt.Text = selItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all on entry means the first key typed replaces the whole pieces value
                // instead of adding to it.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-enter behaviour for the rate box.
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-enter behaviour for the item remarks box.
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-enter behaviour for the challan number box.
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtlrno_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-enter behaviour for the LR number box, which Activated focuses
                // when the form is not in "New" mode.
                txtlrno.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void frmNewExportInvoiceForFactory_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // A carriage return (the Enter key) is turned into a Tab keystroke, so Enter moves
                // focus to the next control in tab order.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The customer list gets the same Enter-to-Tab handling as the form, so Enter
                // leaves the customer list and moves to the next control.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void alstDesign_Load(object sender, EventArgs e)
        {
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {
        }

        private void alstItem_Load(object sender, EventArgs e)
        {
        }
    }
}

/*
 * Fills and maintains an invoice form's item grid. The bottom 33 rows of the grid are a fixed
 * block of charge, tax and total rows, addressed by offsets from Rows.Count.
 * FillSetChargesAndTotalNew copies an order's stored values into that block. Recalculation through
 * Weldano.AmiGridView.InvoiceGridCalculate runs on cell edits and on confirmed deletes, but only
 * while blnGridChanged is true. A row whose column 10 holds "I" is treated as an item row, and
 * only such rows may be deleted or renumbered. The Activated handler does the one-time set-up of
 * columns, combos and focus, and the remaining handlers handle key validation, Enter-as-Tab,
 * select-on-enter and the transport pick list, each reporting errors through the same show-and-log
 * pattern.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using Weldano;

using ObbeNix;

using ABM6_Challan.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIANew : Form
    {
        /// <summary>
        /// Writes the stored values of ObjOrder into the last 33 grid rows, counted back from
        /// Rows.Count. From the top of that block the rows are TotalAmt01, charges 1 to 5,
        /// TotalAmt02, taxes 1 to 5, TotalAmt03, charges 6 to 10, TotalAmt04, taxes 6 to 10,
        /// TotalAmt05, charges 11 to 15, TotalAmt06, round off and bill amount. Column 3 takes the
        /// description and column 35 the amount. For example, with 40 rows, TotalAmt01 goes to row
        /// 7 and BillAmt to row 39. With fewer than 33 rows the index is negative and the indexer
        /// throws. There is no catch here, so that exception reaches the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Subtotal rows such as this one get only an amount in column 35; their description
            // cell is left as it is.
            dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The percentage is not written straight into a cell. It is passed with its row index
            // to ReversSetChargesPerc, and that call places it.
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            // The same three steps repeat for each charge and tax row: description in column 3,
            // percentage through ReversSetChargesPerc, then amount in column 35. ToString on any
            // of these properties throws if the property holds a null reference.
            dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // Row Count-27 closes the first group of five charges, so it gets only TotalAmt02.
            dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            // Taxes 1 to 5 fill rows Count-26 through Count-22 with the same description,
            // percentage and amount pattern as the charges.
            dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            // The property name here is Tax03Des__IM_Tax03Desc. Unlike its neighbours, it has no
            // trailing "c" in the first part.
            dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            // Row Count-21 holds TotalAmt03, which follows the first five taxes.
            dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            // Charges 6 to 10 occupy rows Count-20 through Count-16.
            dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            // Row Count-15 holds TotalAmt04. The tax 6 to 10 rows that follow use the lower-case
            // tax06Desc to tax10Desc description properties.
            dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            // Row Count-9 holds TotalAmt05. Charges 11 to 15 then take rows Count-8 through
            // Count-4.
            dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            // The last three rows are TotalAmt06, round off and bill amount, with only column 35
            // filled.
            dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            // The bill amount always lands in the grid's last row. The CellValueChanged handler
            // reads that same last row, columns 28 and 35, back into txtP and txtTotal.
            dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        /// <summary>
        /// Recalculates the grid after any cell value changes, but only while blnGridChanged is
        /// true. While the flag is false, programmatic writes such as those in
        /// FillSetChargesAndTotalNew do not trigger recalculation.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The grid is passed by ref with mode "F". The last row is read only after
                    // this call, so txtP and txtTotal show the values the calculation left there.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int Rvalue = dataGridView1.Rows.Count;
                    // Value.ToString throws if the last row's column 28 or 35 cell is null. The
                    // catch below then shows and logs the error, and the text boxes keep their old
                    // values.
                    txtP.Text = dataGridView1[28, Rvalue - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, Rvalue - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // Every catch in this file builds the same message: "Err", the form name, the
                // current method name from reflection, the exception message and its source. It
                // shows the message in a box and also writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether the user may delete a grid row. Deletion is refused outright in edit
        /// mode, refused silently for any row that is not an item row, and for item rows is left to
        /// the user's confirmation in Delete_RowFrom_ItemGridView.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // A Flag of "E" blocks every deletion. Setting e.Cancel keeps the row, and Visible
                // is forced back to true so the row stays shown.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Int64 Rvalue = dataGridView1.Rows.Count;
                string DeleteTaxCharges = "";
                // Checks the row being deleted, e.Row.
                int CurrentRow = e.Row.Index;

                // Only a row whose column 10 is "I" goes on to confirmation. Footer rows such as
                // totals, charges and taxes fall to the else branch and are kept without a
                // message.
                if (dataGridView1[10, CurrentRow].Value.ToString() == "I")
                {
                    DeleteTaxCharges = "T";
                }

                if (DeleteTaxCharges == "T")
                {
                    // The log records the formatted value of the grid's current cell. That cell is
                    // not necessarily the one in the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event arguments are passed on, so a No answer in the confirmation
                    // can still cancel this deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm deleting a row, using the cancel event arguments of the
        /// deleting event. A Yes answer leaves e.Cancel unset, so the grid removes the row, and
        /// recalculates first if blnGridChanged is true. A No answer cancels and keeps the row
        /// visible. A YesNo box can return only these two results.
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
                                // This recalculation runs inside the deleting event, before the
                                // grid has removed the row. Renumbering happens later, in the
                                // UserDeletedRow handler.
                                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            }
                            break;
                        }

                    case DialogResult.No:
                        {
                            e.Cancel = true;
                            if (e.Cancel == true)
                            {
                                e.Row.Visible = true;
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's own zero-based row index into column 0 and leaves other rows
        /// untouched. For example, if item rows 0, 1 and 2 exist and row 1 is deleted, the old row
        /// 2 becomes row 1 and gets 1. The numbers are row indexes, so they run 0, 1, 2 without
        /// gaps only while item rows are the first rows of the grid.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 Rvalue = dataGridView1.Rows.Count;
                for (int cntR = 0; Rvalue > cntR; cntR++)
                {
                    // A null column 10 cell throws here. The loop then stops, and rows after it
                    // keep their old numbers.
                    if (dataGridView1[10, cntR].Value.ToString() == "I")
                    {
                        dataGridView1[0, cntR].Value = cntR;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Renumbering runs here because the grid has removed the row by the time this
                // event fires, so the remaining row indexes are final.
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Form Events *************************

        private bool blnActivatedSetupDone = false;

        private void frmInvoiceSELRELIANew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Theming and user-rights checks run on every activation, before the one-time
                // guard below.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                // Program.LstUserRights is applied to this form through the global UserStatus
                // call. Esc is then bound to btnCancel.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                // The set-up below runs on the first activation only, so switching back to this
                // form keeps what was entered.
                if (blnActivatedSetupDone)
                {
                    return;
                }
                blnActivatedSetupDone = true;

                // Columns are added before the controls are cleared and the combos, grid text
                // boxes and print-preview check box are filled. Because of the guard above, this
                // whole sequence runs once per form instance.
                AddColumns();

                Clear_Controls();

                // Both combos are cleared before their fixed entries are added, and each then
                // defaults to its first entry: "Credit Sale" and "PCS".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

                Fill_CmbTaxType1();
                Fill_ComboItemGrp();

                Clear_GridTextBoxes();

                Fill_PrintPreview_CheckBox();

                // Reads custmoreFlag from the SalesInvoiceNew section of the company INI file. The
                // value defaults to "F" when the key is absent.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // A new invoice starts at the customer list. Otherwise focus goes to the LR
                // number, and the customer list is disabled when the INI flag is "T" and enabled
                // in any other case.
                if (this.SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
                    {
                        alstcustomerNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();
                    }
                }

                // txtTotal and txtP are made editable and styled in bold maroon Calibri, with the
                // total right-aligned. The CellValueChanged handler overwrites both boxes after
                // each recalculation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Necessary Functions *************************

        public void Focus_Function()
        {
            try
            {
                // Moves focus to the item list.
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Text Box Events ********************

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by ref to the shared KeyPressValidation, which decides
                // whether to accept the typed key.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRatePer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike the txtPcs and txtRate handlers, this handler and the one for txtMasterRate
            // have no catch. Any exception from KeyPressValidation here reaches the caller.
            KeyPressValidation(ref txtRatePer, e);
        }

        private void txtMasterRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtMasterRate, e);
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds the transport pick list and shows it as a modal dialog next to txtTransport. When
        /// the dialog closes, the chosen item's text is copied into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem oSelectedItem;
                ABM_6.MDI.frmList fList = new ABM_6.MDI.frmList();
                fList.strKeyCode = "Transport";
                fList.Text = "Transport";
                fList.intKeyNo = 12;


                List<ABM6_Item.Keyword> ListTransport = new List<ABM6_Item.Keyword>();

                // Keyword group 12 supplies the entries. It matches the intKeyNo given to the list
                // form above.
                ListTransport = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> MytransportItems = new List<AmisysItem>();

                for (int cntT = 0; cntT < ListTransport.Count; cntT++)
                {
                    // Each keyword becomes an AmisysItem built from its KeyValue and GrpNo,
                    // keeping the keyword order.
                    MytransportItems.Add(new AmisysItem(ListTransport[cntT].KeyValue__Z_KeyValue, ListTransport[cntT].GrpNo__Z_GrpNo));
                }

                fList.Myitems = MytransportItems;
                // The dialog is placed 20 pixels to the right of the text box's location and sized
                // 320 by 350.
                fList.X_Axis = txtTransport.Location.X + 20;
                fList.Y_Axis = txtTransport.Location.Y;
                fList.W_Width = 320;
                fList.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen.
                fList.ShowDialog();

                // The selection is taken before Dispose, and the text box is updated from that
                // saved reference.
                oSelectedItem = fList.SelItem;
                fList.Dispose();
                txtTransport.Text = oSelectedItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the invoice number from the selected sales row. The AD_CtPerson1 column of that
        /// row becomes the prefix, and a type-wise number is fetched for that prefix and shown in
        /// txtInvNo. That number, as an integer, is then turned into the invoice number, which is
        /// also copied into the bale number box. This method has no catch. A SelectedItem that is
        /// null or not a DataRowView, or a txtInvNo value that is not a valid Int32, throws to the
        /// caller.
        /// </summary>
        public void Get_InvNo()
        {
            DataRowView drv = (DataRowView)(cmbSales.SelectedItem);
            DataRow myRow = drv.Row;
            string SalesPeron = myRow["AD_CtPerson1"].ToString();

            txtPrefix.Text = SalesPeron;
            string ChallanNo;
            ChallanNo = txtPrefix.Text;
                        
            // The number from GetInvNoTypeWise goes through the text box and is parsed back with
            // Convert.ToInt32. Convert.ToInt32 throws a FormatException if that text is not
            // numeric.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(ChallanNo));

            Int32 GetChallanNo = Convert.ToInt32(txtInvNo.Text.ToString());


            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(GetChallanNo);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on entry lets typing replace the old value. The remarks,
                // challan, LR and bales boxes below do the same.
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void frmInvoiceSELRELIANew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Turns Enter into Tab so that pressing Enter moves to the next control in tab
                // order. Keys.Enter converts to the carriage-return character.
                if (e.KeyChar == Convert.ToChar(Keys.Enter))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The customer list gets the same Enter-to-Tab handling as the form.
                if (e.KeyChar == Convert.ToChar(Keys.Enter))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
    }
}

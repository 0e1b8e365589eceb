/*
 * Implements the invoice form's line grid and its footer, plus focus and lookup helpers for the
 * other fields. Grid edits and row deletions re-run AmiGridView.InvoiceGridCalculate on the whole
 * grid, but only while blnGridChanged is true. After each recalculation, the last row's totals are
 * copied into txtP and txtTotal. Column 10 marks item rows with "I"; these are the only rows that
 * can be deleted or renumbered. FillSetChargesAndTotalNew writes a saved order's charges and taxes
 * into the last 33 rows, counted back from the end of the grid. The first Activated event runs the
 * one-time set-up, which must happen before the grid is used, because every access is by fixed
 * column index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using ABM6_Invoice.Defination;
using LorraTor;
using ABM6_Account.Defination;
using Weldano;
using ABM_6;
using ABM_6.MDI;
using SyncModels;


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceAMI : Form
    {
        /// <summary>
        /// Stays false until the first Activated event, then stays true for the form's lifetime. It
        /// is set before the set-up steps run, so if one of them throws, later activations still
        /// skip set-up rather than retrying it.
        /// </summary>
        private bool blnActivatedInitDone = false;

        #region General Functions

        /// <summary>
        /// Loads ObjOrder's footer values into the grid's last 33 rows, each row addressed as an
        /// offset from Rows.Count. Column 3 takes a description, column 35 takes an amount, and
        /// ReversSetChargesPerc receives the row index with the percentage. The rows run from the
        /// end: -33 holds subtotal 1, -32..-28 charges 1-5, -27 subtotal 2, -26..-22 taxes 1-5, -21
        /// subtotal 3, -20..-16 charges 6-10, -15 subtotal 4, -14..-10 taxes 6-10, -9 subtotal 5,
        /// -8..-4 charges 11-15, -3 subtotal 6, -2 round-off and -1 bill amount. With 40 rows, for
        /// example, subtotal 1 lands in row 7 and the bill amount in row 39.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Needs at least 33 rows, or this index goes negative and the grid throws. A null
            // ObjOrder member also throws on ToString(). This method has no try/catch, so any such
            // exception reaches the caller.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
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
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            // Tax 3's description comes from the member spelled Tax03Des__IM_Tax03Desc, unlike the
            // other tax descriptions.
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
            // Taxes 6-10 read their descriptions from lower-case tax0NDesc members, while their
            // percentages and amounts come from upper-case TaxNN members.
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
            // These last three rows hold no description or percentage, only the amount in column
            // 35.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            // Row Count - 1 column 35 is the same cell that dataGridView1_CellValueChanged copies
            // into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        #endregion

        #region Grid View
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// WinForms also raises this event when code sets a cell's Value, so writes such as those
        /// in FillSetChargesAndTotalNew set off a recalculation whenever blnGridChanged is true.
        /// That flag is the only gate on this handler.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (blnGridChanged == true)
                {

                    // Recalculates the entire grid, not just the changed cell, with the mode
                    // argument "F". After this call, the totals are taken from the final row.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int count = dataGridView1.Rows.Count;
                    // Column 28 and column 35 of the last row feed txtP and txtTotal. If either
                    // cell's Value is null, ToString() throws, and the catch below reports it as
                    // an error.
                    txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                // Every handler in this form reports errors the same way: it builds one message
                // with the form name, method name, exception text and source, shows it in a
                // message box and writes it to the exception log. The exception is never rethrown.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Runs before the grid removes a row. Setting e.Cancel keeps the row, and Visible is set
        /// back to true in the same step so that it stays shown.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                // While Flag is "E", no row may be deleted at all. The user is warned and the
                // deletion is cancelled before any row data is read.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long count = dataGridView1.Rows.Count;
                string Delete = "";
                int cr = e.Row.Index;

                // Only rows whose column 10 is "I" (item rows) are deletable. Footer rows, such as
                // the charge and tax rows filled by FillSetChargesAndTotalNew, carry other values,
                // so they fall to the cancel branch. A null in column 10 throws into the catch
                // without cancelling.
                if (dataGridView1[10, cr].Value.ToString() == "I")
                {
                    Delete = "T";
                }

                if (Delete == "T")
                {
                    // Logs the formatted value of whichever cell is current, then asks for
                    // confirmation. The final decision to keep or drop the row is made in
                    // Delete_RowFrom_ItemGridView.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Cancelled paths return early, so the "End." log entry is written only when
                    // the deletion goes ahead to confirmation.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }
        /// <summary>
        /// Confirms a pending deletion. On Yes, the event is left uncancelled and the grid removes
        /// the row. On No, e.Cancel is set and the row is made visible again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Because this runs inside the UserDeletingRow event, the row is still
                        // present when this recalculation happens. dataGridView1_UserDeletedRow
                        // recalculates again after the row is gone.
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's grid index into column 0; rows not marked "I" in column 10 are
        /// skipped. The number is the row's position, not a running count of items. For example,
        /// item rows at positions 0, 1 and 3 get the numbers 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long count = dataGridView1.Rows.Count;

                for (int j = 0; j < count; j++)
                {
                    // A null in column 10 throws here. The catch then stops the loop, so later
                    // rows keep their old numbers.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        dataGridView1[0, j].Value = j;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Runs after the grid has removed the row. Renumbering comes first, so the recalculation
        /// sees sequence numbers that match the new row positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// This runs every time the form is activated, not only once. Its set-up runs on the
        /// first activation only, so values entered before switching away are kept.
        /// </summary>
        private void frmNewInvoiceAMI_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start log is written on every activation, even when set-up is skipped just
                // below.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedInitDone)
                {
                    return;
                }
                blnActivatedInitDone = true;
                // Theme and user rights are applied first. AddColumns then builds the grid columns
                // before the clear and fill calls, and later grid code reads these columns by
                // fixed index (0, 3, 10, 28, 35).
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                Fill_CmbTaxType();
                Fill_ComboItemGrp();
                fill_comboRateList();
                Fill_PrintPreview_CheckBox();
                // Reads custmoreFlag from the company INI's SalesInvoiceNew section, falling back
                // to "F" when the key is absent.
                string custFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
     
                // A new invoice starts at customer selection; any other SaveFlag value puts the
                // cursor on the invoice number.
                if (SaveFlag == "New")
                {
                    this.alstcustomerNew.Focus();
                }
                else
                {
                    this.txtInvNo.Focus();
                }


                // The total boxes are made editable and styled when the form is first activated.
                // They are normally filled from the grid by the cell-changed handler.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // PrintPriview defaults to "T", so a missing key leaves the box checked. Any value
                // other than exactly "T", including "t", leaves it unchecked. This runs after
                // Fill_PrintPreview_CheckBox, so the INI value decides the final Checked state.
                string PrettyPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (PrettyPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Moves focus to the item selector, alstItem. It is public, so other code can send the
        /// user back to item entry.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                this.alstItem.Focus();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Passes the box by ref with the key event to KeyPressValidation, which decides whether
        /// the key is accepted. The same helper is used for txtRate.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void alstcustomerNew_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbContainer_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This has no try/catch of its own, so exceptions reach the caller. These include a null
        /// or non-AmisysItem selection in cmbSales, or a non-numeric number from the data layer.
        /// </summary>
        public void Get_InvNo()
        {
            // The prefix comes from the Text2 of the selected cmbSales entry. If nothing is
            // selected, this line throws.
            string prffix = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = prffix;
            string Abbr = txtPrefix.Text;
            // Fetches the next number for this prefix, then parses it back from the text box. A
            // non-numeric result makes Convert.ToInt32 throw.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Abbr));
            int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            // The challan number is always set to a copy of the invoice number.
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            txtChallanNo.Text = txtInvoiceNo.Text.ToString();
        }
        
        /// <summary>
        /// Opens a frmList picker filled with transport keywords (list 12) and writes the chosen
        /// item's Text into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)

        {
            try
            {
                AmisysItem oTrasportItem;
                frmList objfrmList = new frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.Text = "Transport";
                // Keyword list number 12 is used twice: once as the picker's intKeyNo and once for
                // the FillList query, so the two must match.
                objfrmList.intKeyNo = 12;
                List<ABM6_Item.Keyword> objDetailInvoiceList = new List<ABM6_Item.Keyword>();
                objDetailInvoiceList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> objItem = new List<AmisysItem>();

                for (int j = 0; j < objDetailInvoiceList.Count; j++)
                {
                    // Each keyword becomes an AmisysItem made from its KeyValue and GrpNo.
                    objItem.Add(new AmisysItem(objDetailInvoiceList[j].KeyValue__Z_KeyValue, objDetailInvoiceList[j].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = objItem;
                // The picker is placed at txtTransport's position plus 20 pixels to the right, in
                // a fixed 320 x 350 size. Location is relative to the box's parent container.
                objfrmList.X_Axis = this.txtTransport.Location.X + 20;
                objfrmList.Y_Axis = this.txtTransport.Location.Y;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                objfrmList.ShowDialog();
                // The result is read only after ShowDialog returns. If SelItem is null, for
                // example when nothing was picked, the next line throws and the catch shows the
                // error; txtTransport stays unchanged.
                oTrasportItem = objfrmList.SelItem;
                txtTransport.Text = oTrasportItem.Text;


            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as btnTransport_Click, but with keyword list 11. It writes the chosen
        /// item into txtDeliveryAt and does not set the dialog's Text.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)

        {
            try
            {
                AmisysItem oTrasportItem;
                frmList objfrmList = new frmList();
                objfrmList.strKeyCode = "DeliveryAt";

                objfrmList.intKeyNo = 11;
                List<ABM6_Item.Keyword> objDetailInvoiceList = new List<ABM6_Item.Keyword>();
                objDetailInvoiceList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> objItem = new List<AmisysItem>();

                for (int j = 0; j < objDetailInvoiceList.Count; j++)
                {
                    objItem.Add(new AmisysItem(objDetailInvoiceList[j].KeyValue__Z_KeyValue, objDetailInvoiceList[j].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = objItem;
                objfrmList.X_Axis = this.txtDeliveryAt.Location.X + 20;
                objfrmList.Y_Axis = this.txtDeliveryAt.Location.Y;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                objfrmList.ShowDialog();
                oTrasportItem = objfrmList.SelItem;
                txtDeliveryAt.Text = oTrasportItem.Text;


            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all text on entry means the first keystroke replaces the value instead
                // of adding to it. The following Enter handlers do the same for their own boxes.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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

        private void frmNewInvoiceAMI_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is the Enter key. Sending Tab turns Enter into a move to the next
                // control in tab order, and the Enter key itself is not otherwise handled here.
                if (e.KeyChar == Convert.ToChar(13))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}

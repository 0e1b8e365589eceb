using Weldano;
using ABM6_Item;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Challan;
using ABM_6.Forms.Account;
using LorraTor;
using ClassLibrary1;
using ObbeNix;
using System.Diagnostics;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARANew : Form
    {
        /// <summary>
        /// Copies the order's charges, taxes, subtotals, round-off and bill amount into the last 33
        /// grid rows, addressing each row as Rows.Count minus an offset. The block holds six
        /// subtotal rows, one before each of the five groups of five charge or tax rows and one
        /// after the last group, followed by a round-off row and a bill row (6 + 25 + 2 = 33). With
        /// 40 rows, the first subtotal lands on row 7 and the bill amount on row 39. The grid must
        /// already hold at least 33 rows, or the negative index throws. This method has no catch of
        /// its own, so that error, or a null order property reaching ToString, goes to the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // First row of the block (offset 33) holds only an amount, the first running total,
            // before any charge rows.
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // In each charge or tax row the description goes in Field1, ReversSetChargesPerc gets
            // the row index and the percentage, and the amount is written last into the Amount
            // column.
            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            
            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            
            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            
            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // Offset 27 is the second total row and sits between charges 01–05 and taxes 01–05, so
            // it gets only an amount and no description or percentage.
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            
            // Taxes 01–05 fill offsets 26 down to 22 using the same description, percentage and
            // amount pattern as the charge rows.
            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            
            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // Offset 21 holds the third total, which follows taxes 01–05.
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            // Charges 06–10 fill offsets 20 down to 16.
            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            // Offset 15 holds the fourth total, after charges 06–10.
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            // Taxes 06–10 fill offsets 14 down to 10. These rows read description properties whose
            // names start with a lower-case "tax", as the object defines them.
            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // Offset 9 holds the fifth total, after taxes 06–10.
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            // Charges 11–15 fill offsets 8 down to 4, and they are the last adjustable rows before
            // the closing totals.
            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[(int)GridViewControlInvoice.Field1, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            // The last three rows are the sixth total, the round-off and the bill amount. The bill
            // row (offset 1) is the row that dataGridView1_CellValueChanged reads back into
            // txtTotal.
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[(int)GridViewControlInvoice.Amount, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private  void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is true. When it is false, a cell
                // edit changes only that cell and leaves the totals and text boxes as they were.
                if (blnGridChanged == true)
                {
                    // An empty bale box leaves AmiGridView.BaleNo at its previous value.
                    // Non-numeric text makes int.Parse throw, and the catch below then skips the
                    // whole recalculation.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        int BaleCount = int.Parse(txtNoOfBales.Text.ToString());
                        Weldano.AmiGridView.BaleNo = BaleCount;
                    }
                    // SaveFlag decides which flag the calculation gets: "Edit" passes
                    // EditDirectFlag and every other state passes DirectFlag.
                    if (SaveFlag == "Edit")
                    {
                        // The grid is passed by ref, so the calculation works on the form's own
                        // grid field.
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }
                    // The last row is the bill row of the summary block. Its ProfitPerc and Amount
                    // cells feed txtP and txtTotal, and if either cell is null, ToString throws
                    // and the catch reports it.
                    int k = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[(int)GridViewControlInvoice.ProfitPerc, k - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[(int)GridViewControlInvoice.Amount, k - 1].Value.ToString();
                }
            }
            catch (Exception a)
            {
                // Example message: "Err ~ " + form Name + " ~  dataGridView1_CellValueChanged()  :
                // " + exception message + " Source : " + exception source. Every handler here
                // builds the same pattern with its own method name.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the grid removes a row the user deleted. Setting e.Cancel keeps the row, and
        /// the handler also sets Visible back to true on every refusal.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E", no row can be deleted at all. The user has to finish adding
                // the record being edited first.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int intNumberOfRow;
                // The row to delete is taken from e.Row.
                intNumberOfRow = e.Row.Index;
                string strFieldName;
                strFieldName = "";
                // Only item rows (GridFlag "I") move on to the confirmation. Summary rows and any
                // other flagged rows are silently refused, which protects the fixed bottom block
                // that FillSetChargesAndTotalNew relies on.
                if (dataGridView1[(int)GridViewControlInvoice.GridFlag, intNumberOfRow].Value.ToString() == "I")
                {
                    strFieldName = "T";
                }
                if (strFieldName == "T")
                {
                    // This logs the formatted value of the grid's current cell, not a value read
                    // from e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event args are passed on so that a No answer in the dialog can
                    // still cancel this pending deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                
                // The End log line is reached only when the row went through to the confirmation.
                // Both refusal paths return before it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception g)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + g.Message + " Source : " + g.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm an item-row deletion. A Yes/No box can return only those two
        /// results, so each outcome has a case.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // On Yes, the grid is recalculated with the literal flag "F" if
                        // blnGridChanged is true. This runs inside the deleting event, before the
                        // grid actually removes the row.
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        // On No, the pending deletion is cancelled and the row is made visible
                        // again, the same as the refusals in the caller.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception k)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + k.Message + " Source : " + k.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each item row's grid index into its ItemSequenceNo cell, so the numbers follow
        /// grid position rather than counting items. For example, if rows 0, 1 and 3 are items and
        /// row 2 is not, they get 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long i = dataGridView1.Rows.Count;
                for (int d = 0; d < i; d++)
                {
                    // Every row, summary rows included, needs a non-null GridFlag. Otherwise
                    // ToString throws, the catch reports it, and the remaining rows keep their old
                    // numbers.
                    if (dataGridView1[(int)GridViewControlInvoice.GridFlag, d].Value.ToString() == "I")
                    {
                        dataGridView1[(int)GridViewControlInvoice.ItemSequenceNo, d].Value = d;
                    }
                }
            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the row is gone and the later rows have moved up one index, so the sequence
        /// numbers are written again to match the new positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set on the first activation so that columns are added and controls cleared once, and
        /// later activations don't repeat that setup.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// Activated fires every time the form regains focus, not only on first show. Columns are
        /// added and controls cleared only on the first activation.
        /// </summary>
        private void frmInvoiceEVRARANew_Activated(object sender, EventArgs e)
        {
            try
            {
                // Apart from AddColumns and Clear_Controls, everything in this handler runs again
                // each time the form is activated.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Theme and user rights are applied on every activation, so any setting they make
                // is set again each time the form regains focus.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (!blnFirstActivationDone)
                {
                    AddColumns();
                    Clear_Controls();
                    blnFirstActivationDone = true;
                }
                // Fill_PrintPreview_CheckBox runs first, but chkPrintPreview.Checked is then set
                // again from the INI value further down.
                Fill_PrintPreview_CheckBox();
                String strCustomerAutoFill;
                // Reads the customer auto-fill flag from the company INI, passing "F" as the
                // default argument.
                strCustomerAutoFill = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // A new invoice starts with focus on the customer list. In any other state focus
                // goes to the LR number box, and the customer list is disabled only when the
                // auto-fill flag is "T".
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (strCustomerAutoFill == "T")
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
                // The total and profit boxes are made editable and restyled on every activation.
                // Each pass creates new Font objects for them.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                String strPrintPriview;
                // Reads the print preview setting with "T" as the default argument, and only an
                // exact "T" checks the box.
                strPrintPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (strPrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                // The list is cleared before the two options are added, so repeated activations
                // don't duplicate them. "Rate" is always reselected as the current option.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both key-press handlers go through the same KeyPressValidation, each passing its
                // own text box by ref along with the key event.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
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
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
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

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows a modal pick list of keyword group 12 near the transport box and puts the
                // chosen item's text into it.
                Weldano.AmisysItem objAmisysItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                List<ABM6_Item.Keyword> lstKeyWords = new List<ABM6_Item.Keyword>();
                // This replaces the empty list created on the line above with the keywords loaded
                // for group 12.
                lstKeyWords = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> TheAmisysItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstKeyWords.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its key value and its group
                    // number, in the order FillList returned them.
                    TheAmisysItem.Add(new Weldano.AmisysItem(lstKeyWords[i].KeyValue__Z_KeyValue, lstKeyWords[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = TheAmisysItem;
                // The popup sits 20 pixels right of the text box, at the same Y. These are the
                // text box's coordinates within its parent, passed on as they are.
                frm.X_Axis = (txtTransport.Location.X + 20);
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                // If SelItem is null after the dialog closes, reading Text throws and the catch
                // shows the error, so txtTransport keeps its previous text.
                objAmisysItem = frm.SelItem;
                txtTransport.Text = objAmisysItem.Text;
            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                // Same pick-list flow as the transport button, but it uses keyword group 11 and
                // does not set the dialog's title text.
                Weldano.AmisysItem objAmisysItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                List<ABM6_Item.Keyword> lstKeyWords = new List<ABM6_Item.Keyword>();
                lstKeyWords = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> TheAmisysItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstKeyWords.Count; i++)
                {
                    TheAmisysItem.Add(new Weldano.AmisysItem(lstKeyWords[i].KeyValue__Z_KeyValue, lstKeyWords[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = TheAmisysItem;
                frm.X_Axis = (txtDeliveryAt.Location.X + 20);
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                objAmisysItem = frm.SelItem;
                // If SelItem is null, reading Text throws and the catch shows the error, so
                // txtDeliveryAt keeps its previous text.
                txtDeliveryAt.Text = objAmisysItem.Text;
            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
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
                // Selecting all text on entry lets the user overwrite the old value by typing,
                // instead of adding to it.
                txtPcs.SelectAll();
            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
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
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry behaviour for the item remarks box.
                txtItemRemarks.SelectAll();
            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry behaviour for the challan number box.
                txtChallanNo.SelectAll();
            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry behaviour for the LR number box, which activation focuses
                // when the form is not creating a new invoice.
                txtLrNo.SelectAll();
            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry behaviour for the bale count that
                // dataGridView1_CellValueChanged parses.
                txtNoOfBales.SelectAll();
            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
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

        

        private void frmInvoiceEVRARANew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Turns Enter into Tab so that Enter moves focus to the next control. A form-level
                // KeyPress only sees keys typed in child controls when the form's KeyPreview is
                // on.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception a)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + a.Message + " Source : " + a.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

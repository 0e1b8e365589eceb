/*
 * Moves data between the invoice grid and the rest of the purchase form. SetChargesAndTotal copies
 * the last 33 grid rows, which hold subtotals, charges, taxes, round-off and bill amount, into
 * ObjInvoice by counting back from the end of the grid. SetChargesPerc packs each of those rows
 * into one comma-separated string. Fill_Controls_From_GridView loads a selected item row back into
 * the entry controls and sets Flag to "E", which dataGridView1_UserDeletingRow checks before it
 * lets a row be deleted. Grid edits and cell moves rerun the grid calculation only while
 * blnGridChanged is true, and every handler reports its own exceptions instead of rethrowing them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchasePharmaNew : Form
    {
        /// <summary>
        /// Reads a fixed footer layout counted back from Rows.Count: TotalAmt01 at -33, charges 1-5
        /// at -32..-28, TotalAmt02 at -27, taxes 1-5 at -26..-22, TotalAmt03 at -21, charges 6-10
        /// at -20..-16, TotalAmt04 at -15, taxes 6-10 at -14..-10, TotalAmt05 at -9, charges 11-15
        /// at -8..-4, TotalAmt06 at -3, round-off at -2 and bill amount at -1. For example, with 40
        /// rows the footer starts at row 7. With fewer than 33 rows the first index is negative and
        /// the catch ends the method.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The copy is not all-or-nothing: invoice fields set before a failing row keep their
            // new values, and fields after it keep whatever they held before.
            try
            {
                // Column 40 holds each footer row's amount and column 3 its description. A null
                // amount here is stored as zero.
                if (dataGridView1[40, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // The description has no null check, so a null column 3 cell on any footer row
                // throws and stops the copy at that point.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc fields receive the packed text from SetChargesPerc, not a number. They
                // get null if that helper fails.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Unlike Charges02 to Charges05, this amount has no null guard, so an empty cell
                // throws here and every later field is skipped.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);

                if (dataGridView1[40, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[40, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[40, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[40, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 28].Value.ToString());
                // The subtotal rows are read without a null check, so each must already hold a
                // value, presumably set by the grid calculation.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[40, dataGridView1.Rows.Count - 26].Value != null && (dataGridView1[40, dataGridView1.Rows.Count - 26].Value.ToString() != ""))
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[40, dataGridView1.Rows.Count - 25].Value != null && (dataGridView1[40, dataGridView1.Rows.Count - 25].Value.ToString() != ""))
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[40, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 24].Value.ToString());

                // From this row on, every amount is converted without any guard, so a null or
                // blank amount in rows -23 to -1 aborts the rest of the copy.
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 22].Value.ToString());
                // TotalAmt03 marks the boundary between the first tax block and the second charges
                // block in the footer.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 16].Value.ToString());
                // TotalAmt04 sits between charges 6-10 and taxes 6-10. Moving any footer row would
                // shift every later offset.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 10].Value.ToString());
                // TotalAmt05 sits between taxes 6-10 and charges 11-15.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 4].Value.ToString());
                // TotalAmt06 is the last subtotal, followed only by the round-off and bill amount
                // rows.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 2].Value.ToString());
                // The final grid row is taken as the bill amount, so it must stay last whenever
                // rows are added above the footer.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and written to the exception log, and the method
                // then returns normally, so callers cannot tell that the copy stopped partway.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds "col31,col5,amount,col2,sign" for one footer row. The amount and sign come from
        /// parsing the text in column 39. For example, "18%" gives amount 18 and sign "%", "5*"
        /// gives 5 and "*", "12.5" gives 12.5 and "#", and an empty or null cell gives 0 and "#".
        /// </summary>
        private string SetChargesPerc(Int32 intRow)
        {
            try
            {
                string strChargesDesc;
                double dPrecision;
                double dchargespercentage;
                dchargespercentage = 0;
                // Column 31 is converted without a null check, so a null cell sends control to the
                // catch and the method returns null.
                strChargesDesc = dataGridView1[31, intRow].Value.ToString();
                // A null column 5 is written as 0, but a non-numeric value throws and the method
                // returns null.
                if (dataGridView1[5, intRow].Value == null)
                    dPrecision = 0;
                else
                    dPrecision = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double dAmount = 0;
                string strSortText = "";
                // Only a null column 39 is handled here. An empty string reaches the final branch
                // because its length is 0.
                if (dataGridView1[39, intRow].Value == null)
                {
                    strSortText = "";
                    dAmount = 0;
                }
                else
                    strSortText = dataGridView1[39, intRow].Value.ToString();
                string sign = "";
                // Column 2 goes into the result as raw text, but a null value throws before any
                // parsing is done.
                string sortAmt = dataGridView1[2, intRow].Value.ToString();
                // The blank sign is always overwritten below, because every branch assigns either
                // an operator character or "#".
                sign = " ";
                dAmount = 0;
                string MySign;

                // A trailing sign is recognised only when the text has at least two characters, so
                // there is always a number in front of it.
                if (strSortText.Length > 1)
                {
                    MySign = strSortText.Substring(strSortText.Length - 1, 1);
                    // Only *, x, X, % and = count as operators. Any other last character means the
                    // whole text must parse as a number.
                    if (MySign == "*" || MySign == "x" || MySign == "X" || MySign == "%" || MySign == "=")
                    {
                        sign = MySign;
                        // double.Parse uses the current culture and throws on text such as "a%".
                        // The catch then returns null.
                        dAmount = double.Parse(strSortText.Substring(0, strSortText.Length - 1));
                    }
                    else
                    {
                        sign = "#";
                        dAmount = double.Parse(strSortText.ToString());
                    }
                }
                else if (strSortText.Length == 1)
                {
                    // A single character must be a digit. A lone "%" or "x" reaches this line and
                    // double.Parse throws.
                    dAmount = double.Parse(strSortText);
                    sign = "#";
                }
                else
                {
                    dAmount = 0;
                    sign = "#";
                }
                // The doubles are turned into text with the current culture, and the parts are
                // simply joined with commas.
                String sinfo = strChargesDesc + "," + dPrecision + "," + dAmount + "," + sortAmt + "," + sign;
                return sinfo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returns null on any failure, and SetChargesAndTotal stores that null in the
                // invoice's Perc field.
                return null;
            }
        }
        /// <summary>
        /// Closes the form after a Yes/No check. In Edit or View mode it first opens the purchase
        /// list in the same MDI parent, so the user goes back to the list. Otherwise the form just
        /// closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    frmPurchasePharmaList objForm = new frmPurchasePharmaList();
                    // Giving the list the same MdiParent keeps it inside the main window instead
                    // of opening as a separate top-level form.
                    objForm.MdiParent = MdiParent;
                    objForm.Show();
                }
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every change to txtInvNo. An empty box looks up number 0. Text that is not a
        /// number makes Convert.ToInt32 throw, which shows an error for each such keystroke and
        /// leaves txtInvoiceNo unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Int32 iPCBInvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    iPCBInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(iPCBInvNo);
                // The challan number is always overwritten to match the looked-up invoice number.
                txtChallanNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs the grid recalculation only while blnGridChanged is set, then copies columns 28 and
        /// 35 of the last grid row into txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculateForVat(ref dataGridView1);
                    int intRow = dataGridView1.Rows.Count;
                    // On an empty grid intRow - 1 is -1, so the index throws and an error box is
                    // shown.
                    txtP.Text = dataGridView1[28, intRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current row into the entry controls only when column 10 is "I" and column 1
        /// has no 'T'. In that case it records IntRow, GrpId and DesginId and sets Flag to "E". Any
        /// other row is ignored silently.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dvrSelected = new DataGridViewRow();
                dvrSelected = dataGridView1.CurrentRow;
                // A null CurrentRow throws here, and the catch reports it.
                if (dataGridView1[10, dvrSelected.Index].Value != null && dataGridView1[10, dvrSelected.Index].Value.ToString() != "")
                {
                    // Column 1 is converted without a null check, so a null value throws even
                    // though column 10 has already passed its check.
                    if (!(dataGridView1[1, dvrSelected.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, dvrSelected.Index].Value.ToString() == "I")
                        {
                            // IntRow keeps the grid index of the row being edited, so the later
                            // save can write back to the same row.
                            IntRow = dvrSelected.Index;
                            GrpId = int.Parse(dataGridView1[2, dvrSelected.Index].Value.ToString());
                            string strGroupname = dataGridView1[3, dvrSelected.Index].Value.ToString();
                            cmbGroup.Text = strGroupname.ToString();
                            int IntitemId = int.Parse(dataGridView1[4, dvrSelected.Index].Value.ToString());
                            string dgvItemName = dataGridView1[5, dvrSelected.Index].Value.ToString();
                            alstItem.SelText = dgvItemName.ToString();
                            alstItem.SelId = IntitemId;

                            DesginId = int.Parse(dataGridView1[6, dvrSelected.Index].Value.ToString());
                            string dgvBatchno = dataGridView1[7, dvrSelected.Index].Value.ToString();
                            cmbbatch.Text = dataGridView1[7, dvrSelected.Index].Value.ToString();
                            // Packing, expiry, MRP, PTS and PTR are optional. When they are blank,
                            // the controls keep the values from the previous row instead of being
                            // cleared.
                            if (dataGridView1[8, dvrSelected.Index].Value != null && dataGridView1[8, dvrSelected.Index].Value.ToString() != "")
                            {
                                txtPacking.Text = dataGridView1[8, dvrSelected.Index].Value.ToString();
                            }
                            if (dataGridView1[9, dvrSelected.Index].Value != null && dataGridView1[9, dvrSelected.Index].Value.ToString() != "")
                            {
                                // Convert.ToDateTime parses with the current culture, so a date
                                // stored in another format throws and leaves the rest of the
                                // controls unfilled.
                                dtpExpdate.Value = Convert.ToDateTime(dataGridView1[9, dvrSelected.Index].Value.ToString());
                            }
                            if (dataGridView1[11, dvrSelected.Index].Value != null && dataGridView1[11, dvrSelected.Index].Value.ToString() != "")
                            {
                                txtmrp.Text = dataGridView1[11, dvrSelected.Index].Value.ToString();
                            }
                            if (dataGridView1[12, dvrSelected.Index].Value != null && dataGridView1[12, dvrSelected.Index].Value.ToString() != "")
                            {
                                txtpts.Text = dataGridView1[12, dvrSelected.Index].Value.ToString();
                            }
                            if (dataGridView1[13, dvrSelected.Index].Value != null && dataGridView1[13, dvrSelected.Index].Value.ToString() != "")
                            {
                                txtptr.Text = dataGridView1[13, dvrSelected.Index].Value.ToString();
                            }
                            // From here on the columns are required. A null value throws partway
                            // through, so some controls are filled, the rest keep old values, and
                            // Flag is not set to "E".
                            txtQty.Text = dataGridView1[14, dvrSelected.Index].Value.ToString();
                            txtFreeQty.Text = dataGridView1[16, dvrSelected.Index].Value.ToString();
                            txtRate.Text = dataGridView1[17, dvrSelected.Index].Value.ToString();
                            txtTotalRate1.Text = dataGridView1[18, dvrSelected.Index].Value.ToString();
                            TxtDiscPer.Text = dataGridView1[21, dvrSelected.Index].Value.ToString();
                            txtDiscAmt.Text = dataGridView1[22, dvrSelected.Index].Value.ToString();
                            // txtTotalRate1 was already set from column 18 above and is written
                            // again here, so column 23's value is the one that stays.
                            txtTotalRate1.Text = dataGridView1[23, dvrSelected.Index].Value.ToString();
                            txtVatPer.Text = dataGridView1[26, dvrSelected.Index].Value.ToString();
                            txtVatAmt.Text = dataGridView1[27, dvrSelected.Index].Value.ToString();
                            txtTotalRate2.Text = dataGridView1[28, dvrSelected.Index].Value.ToString();
                            txtAddTaxper.Text = dataGridView1[30, dvrSelected.Index].Value.ToString();
                            txtAddTaxAmt.Text = dataGridView1[32, dvrSelected.Index].Value.ToString();
                            txtTotalRate3.Text = dataGridView1[33, dvrSelected.Index].Value.ToString();
                            txtNetAt.Text = dataGridView1[39, dvrSelected.Index].Value.ToString();
                            // Setting Flag to "E" stops rows from being deleted in
                            // dataGridView1_UserDeletingRow until the edit is complete.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button reads "Edit" even when the clicked row is not an item row and no
                // controls get loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Uses the same recalculation and total copy as dataGridView1_CurrentCellChanged, so a
        /// cell edit updates txtP and txtTotal right away.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // blnGridChanged stops this event, which the grid raises for each cell write, from
                // starting a recalculation while it is false.
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculateForVat(ref dataGridView1);
                    int intRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Allows deletion only for rows whose column 10 is "I", and only when no edit is pending.
        /// All other rows are kept by cancelling the event and making the row visible again.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // Flag "E" is set by Fill_Controls_From_GridView when a row is loaded for editing.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    // Setting Visible to true along with Cancel makes sure the row still shows in
                    // the grid after the cancelled delete.
                    e.Row.Visible = true;
                    return;
                }
                long irow = dataGridView1.Rows.Count;
                string itemType = "";
                // The type is read from the row being deleted, e.Row.
                int Currow = e.Row.Index;
                // A row with an empty column 10 is kept, as a footer row is.
                if (Convert.ToString(dataGridView1[10, Currow].Value) == "I")
                {
                    itemType = "T";
                }
                if (itemType == "T")
                {
                    // The confirmation may cancel the delete, but the log line below still runs,
                    // so the log can record a deletion that never happened.
                    Delete_RowFrom_ItemGridView(sender, e);
                    // Logs the formatted value of the grid's current cell, which need not belong
                    // to the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks the user to confirm. On Yes, and only while blnGridChanged is set, it reruns the
        /// grid calculation with "F". On No it cancels the delete and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult AnsDelete = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (AnsDelete)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            // UserDeletingRow fires before the row is removed, so this
                            // recalculation runs while the row is still in the grid.
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        // A YesNo box returns only Yes or No, so these two cases cover every
                        // answer.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

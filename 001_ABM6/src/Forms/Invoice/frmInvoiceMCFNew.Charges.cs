/*
 * Copies the invoice grid's bottom summary rows into ObjInvoice and handles the form's grid,
 * invoice-number and cancel events. SetChargesAndTotal walks a fixed block of 33 rows counted back
 * from the end of dataGridView1. For each row it reads column 3 as text and column 35 as a number,
 * and it calls SetChargesPerc on every charge and tax row to pack that row's cells into one
 * comma-separated string. While blnGridChanged is set, CurrentCellChanged recalculates the grid
 * through AmiGridView and copies the last row into the totals textboxes. A double-click loads the
 * current item row back into the entry controls and sets Flag to "E", and every handler catches
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM6_Reports;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ObbeNix;
using Weldano;
using ClassLibrary1;
using System.Data.SqlClient;
using LorraTor;
using ABM6_Item;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFNew : Form
    {
        #region "Public Functions"
        /// <summary>
        /// Fills ObjInvoice from the last 33 grid rows in a fixed order. Row Count-33 is
        /// TotalAmt01, then come groups of five rows (charges 1-5, taxes 1-5, charges 6-10, taxes
        /// 6-10, charges 11-15), each followed by one TotalAmt row, then round-off at Count-2 and
        /// the bill amount at Count-1. The grid must keep this exact tail layout; with fewer than
        /// 33 rows the first index is negative, the indexer throws, and the catch reports it before
        /// anything is assigned.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // A null amount cell becomes 0 instead of throwing only on this row, on charge
                // rows 1-5 and on tax rows 1-3.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // Description cells in column 3 are read with ToString() and no null check, so a
                // null description throws even on rows whose amount is guarded.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Each Perc property receives the packed string from SetChargesPerc, or null when
                // that call failed, because SetChargesPerc catches its own exceptions and returns
                // null.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0.00 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.00;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.00;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);

                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.00;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);

                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());

                // From TotalAmt02 on, every row except tax rows 1-3 is converted with no null
                // check. A null cell throws, the catch reports it, and the properties not yet
                // reached keep whatever values they held before the call.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.00;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);

                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);

                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);

                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);

                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // The final three rows hold TotalAmt06, the round-off and the bill amount; the
                // bill amount row is the same last row that CurrentCellChanged copies into
                // txtTotal.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception e1)
            {
                // The log text names the form and the current method found through reflection, so
                // the same message format serves every handler in this form.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                // MessageBox.Show is modal, so the log entry is written only after the user
                // dismisses the error box.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs one charge or tax row into "BillType,Amt,Total,blnFlag,Oper", taken from column
        /// 31, column 5 as a double (0 when null), the number parsed from column 34, column 2, and
        /// an operator. For example, column 31 "P", column 5 "100", column 34 "12.5%" and column 2
        /// "1" give "P,100,12.5,1,%", while a plain "18" in column 34 gives Total 18 and Oper "#".
        /// The method returns null if any step throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read with ToString() and no guard, so a null in either cell
                // sends the method to the catch and it returns null.
                string BillType = dataGridView1[31, intRow].Value.ToString();
                double Amt;
                if (dataGridView1[5, intRow].Value == null)
                    Amt = 0;
                else
                    Amt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                double Total;
                string Perc;
                // A null rate cell becomes an empty string, which reaches the final else below and
                // yields Total 0 with Oper "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    Perc = "";
                    Total = 0;
                }
                else
                {
                    Perc = dataGridView1[34, intRow].Value.ToString();
                }
                string Oper;
                string blnFlag = dataGridView1[2, intRow].Value.ToString();
                Oper = " ";
                Total = 0;
                // Only strings of two or more characters are checked for a trailing operator. A
                // one-character string is parsed whole, so a lone "%" throws in double.Parse and
                // the method returns null.
                if (Perc.Length > 1)
                {
                    string ch = Perc.Substring(Perc.Length - 1, 1);

                    // A trailing *, x, X, % or = is kept as Oper and stripped before parsing, so
                    // "3x" gives Oper "x" and Total 3. Any other last character means the whole
                    // string must parse as a number, and Oper is "#".
                    if (ch == "*" || ch == "x" || ch == "X" || ch == "%" || ch == "=")
                    {
                        Oper = ch;
                        Total = double.Parse((Perc.Substring(0, Perc.Length - 1)));
                    }
                    else
                    {
                        Oper = "#";
                        Total = Convert.ToDouble(double.Parse(Perc.ToString()));
                    }
                }
                else if (Perc.Length == 1)
                {
                    Total = Convert.ToDouble(double.Parse(Perc));
                    Oper = "#";
                }
                else
                {
                    Total = 0;
                    Oper = "#";
                }

                // Amt and Total go through the default double-to-string conversion, so a whole
                // value such as 100.0 is written as "100".
                string result = BillType + "," + Amt + "," + Total + "," + blnFlag + "," + Oper;

                return result;
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Asks for confirmation before closing only when INIRead returns "T" for
        /// CloseWindowProbing in the Common section of the company INI. Answering No keeps the form
        /// open, and any other INI value closes the form at once without asking.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
               
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }

                Close();
            }
            catch (Exception e1)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e1.Message + " Source : " + e1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recomputes the invoice, bale and challan numbers on every edit of txtInvNo. Empty text
        /// sends 0 to GetInvoiceNumber. Text that is not a whole number makes Convert.ToInt32
        /// throw, so the error box appears on that keystroke and the three textboxes keep their
        /// previous text.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intInvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    intInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvNo);
                // txtBaleNo receives the formatted number returned by GetInvoiceNumber, while
                // txtChallanNo receives the plain integer; for example, input "0042" gives the
                // challan "42".
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = intInvNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recalculates the whole grid each time the current cell moves, but only while
        /// blnGridChanged is true, then copies the last row's columns 28 and 35 into txtP and
        /// txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // txtNoOfBales is pushed into AmiGridView.BaleNo before the calculation. When
                    // it is empty the previous BaleNo stays, and non-numeric text makes int.Parse
                    // throw before any recalculation happens.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // Edit mode passes EditDirectFlag and every other mode passes DirectFlag. The
                    // grid is passed by ref, so the row count is taken only after the call
                    // returns.
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }
                    int intRows = dataGridView1.Rows.Count;

                    // The last grid row is the bill-amount row that SetChargesAndTotal also reads
                    // at Count-1.
                    txtP.Text = dataGridView1[28, intRows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRows - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row into the item entry controls for editing, but only when
        /// column 10 is "I" and column 1 contains no 'T'; other rows leave the controls and Flag
        /// unchanged. It records the row index in IntRow and the group id in GrpId, then sets Flag
        /// to "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {

                // With no current row, dRow is null and dRow.Index throws, which the catch
                // reports.
                DataGridViewRow dRow = new DataGridViewRow();
                dRow = dataGridView1.CurrentRow;
                    // A null or empty column 10 skips the row. Past this check, columns 1, 2, 3, 4
                    // and the rest are read with ToString() and no null guards.
                    if (dataGridView1[10, dRow.Index].Value != null && dataGridView1[10, dRow.Index].Value.ToString() != "")
                    {
                        if (!(dataGridView1[1, dRow.Index].Value.ToString().Contains('T')))
                        {
                            if (dataGridView1[10, dRow.Index].Value.ToString() == "I")
                            {
                                IntRow = dRow.Index;
                                // Columns 2 and 4 must hold integers or int.Parse throws. A
                                // failure at the item id leaves the group already shown in
                                // cmbGroup and alstItem.
                                GrpId = int.Parse(dataGridView1[2, dRow.Index].Value.ToString());
                                string GrpName = dataGridView1[3, dRow.Index].Value.ToString();
                                cmbGroup.Text = GrpName.ToString();
                                alstItem.SelGroup = GrpName.ToString();
                                alstItem.SelGroupId = GrpId;
                                int intItemId = int.Parse(dataGridView1[4, dRow.Index].Value.ToString());
                                string ItemDesc = dataGridView1[5, dRow.Index].Value.ToString();
                                alstItem.SelText = ItemDesc.ToString();
                                alstItem.SelId = intItemId;

                                txtDesign.Text = dataGridView1[7, dRow.Index].Value.ToString();
                                txtItemRemarks.Text = dataGridView1[21, dRow.Index].Value.ToString();
                                txtTrnasBaleNo.Text = dataGridView1[23, dRow.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, dRow.Index].Value.ToString();
                                txtCut.Text = dataGridView1[29, dRow.Index].Value.ToString();
                                // Column 31 holds the same value that SetChargesPerc reports as
                                // BillType. "P" selects PCS, and any other value, including empty,
                                // selects MTRS.
                                if (dataGridView1[31, dRow.Index].Value.ToString() == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }
                                // txtRate takes column 34 as raw text, including any trailing
                                // operator such as "%" that SetChargesPerc would split off.
                                txtRate.Text  = dataGridView1[34, dRow.Index].Value.ToString();
  
                                Flag = "E";
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Grid Event"

        /// <summary>
        /// Sets the Add button caption to "Edit" before loading the row, so the caption changes
        /// even when the double-clicked row is not an item row and Fill_Controls_From_GridView
        /// loads nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler for the alstTrasport Load event; raising it does nothing.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Empty handler; txtChallanNo is written by txtInvNo_TextChanged, and this event does
        /// nothing when raised.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}

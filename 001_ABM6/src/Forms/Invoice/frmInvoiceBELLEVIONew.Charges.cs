/*
 * Copies the invoice's summary block (charges, taxes, subtotals, round-off and bill amount) from
 * fixed rows at the bottom of dataGridView1 into ObjInvoice, and handles the form's grid,
 * invoice-number and cancel events. SetChargesAndTotal reads each summary row's description and
 * amount, and calls SetChargesPerc, which packs that row's print option, base value, rate, type
 * and rate operator into one comma-separated string. When blnGridChanged is set, moving the
 * current cell recalculates the grid through AmiGridView and shows the last row's figures in txtP
 * and txtTotal. Double-clicking an item row loads its cells into the entry controls and sets Flag
 * to "E". Each method catches its own exceptions and writes them to Program.oGlobal.objLog, and
 * most also show them in a message box.
 */
using System;
using System.Linq;

using System.Windows.Forms;
using Weldano;
using System.Data.SqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIONew : Form
    {
        #region Form Events

        /// <summary>
        /// Rows are found by their distance from the end of the grid, so the summary layout must
        /// stay fixed. Count-33 is TotalAmt01, -32..-28 are charges 1–5, -27 is TotalAmt02,
        /// -26..-22 are taxes 1–5, -21 is TotalAmt03, -20..-16 are charges 6–10, -15 is TotalAmt04,
        /// -14..-10 are taxes 6–10, -9 is TotalAmt05, -8..-4 are charges 11–15, -3 is TotalAmt06,
        /// -2 is the round-off and -1 is the bill amount. Column 3 holds descriptions and column 35
        /// holds amounts. With 40 rows, charge 1 comes from row 8 and the bill amount from row 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The grid must hold at least 33 rows, or the first negative index throws. Any
            // exception here is only written to the exception log, with no message box, and it
            // stops the copy midway: fields assigned before it hold new values and the rest keep
            // what they held before.
            try
            {
                // Here, and for charges 1–5 and taxes 1–3, a null amount cell is mapped to 0. A
                // cell holding text that is not a number still throws a FormatException.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Descriptions are read with ToString() and no null check, so an empty description
                // cell in any summary row throws and ends the copy.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field stores the packed string from SetChargesPerc, not a number. It
                // receives null if that method failed for this row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // Subtotal cells are converted from the object directly, so a string cell is
                // parsed with the current culture.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value);

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // This amount and the ones after it are converted from the cell value directly,
                // so an empty amount cell gives 0.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value);
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value);

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value);

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value);
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value);
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value);
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value);
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value);

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value);
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value);
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value);
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value);
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value);
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value);

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value);

                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value);
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value);
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value);
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value);
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value);

                // The last three rows of the grid are TotalAmt06, the round-off and the final bill
                // amount, in that order. The bill-amount row is also the one
                // dataGridView1_CurrentCellChanged shows in txtTotal.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value);
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value);
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value);

            }

            catch (Exception ex)
            {
                // The log line reads "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". Every catch block in this file uses the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds "printoption,baseValue,rate,type,operator" for one summary row from columns 31,
        /// 5, 34 and 2. The rate text in column 34 may end in one operator character; otherwise the
        /// operator is "#". Example: column 31 "P", column 5 empty, column 34 "12.5%" and column 2
        /// "C" give "P,0,12.5,C,%". Numbers are written with the current culture's formatting.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read with no null check, so an empty print-option or type
                // cell throws and the method returns null.
                string stcprintoption = dataGridView1[31, intRow].Value.ToString();


                double aa;
                // An empty column-5 cell becomes 0 in the packed string.
                if (dataGridView1[5, intRow].Value == null)
                {
                    aa = 0;
                }
                else
                {
                    aa = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double chargesPerc;
                string strTemp;
                if (dataGridView1[34, intRow].Value == null)
                {
                    strTemp = "";
                    chargesPerc = 0;
                }
                else
                {
                    strTemp = dataGridView1[34, intRow].Value.ToString();
                }

                string algorithm;
                string type = dataGridView1[2, intRow].Value.ToString();
                algorithm = " ";
                chargesPerc = 0;
                string charChargesSubType;
                // Only rates of two or more characters are checked for a trailing operator. "18%"
                // gives operator "%" and rate 18, "2x" gives "x" and 2, while "250" gives "#" and
                // 250.
                if (strTemp.Length > 1)
                {
                    charChargesSubType = strTemp.Substring(strTemp.Length - 1, 1);

                    if (charChargesSubType == "*" || charChargesSubType == "x" || charChargesSubType == "X" || charChargesSubType == "%" || charChargesSubType == "=")
                    {
                        algorithm = charChargesSubType;
                        // double.Parse uses the current culture. Text such as "abc%" throws and
                        // leads to the null return below.
                        chargesPerc = double.Parse(strTemp.Substring(0, strTemp.Length - 1));
                    }
                    else
                    {
                        algorithm = "#";
                        chargesPerc = double.Parse(strTemp.ToString());
                    }
                }
                else if (strTemp.Length == 1)
                {
                    // A single character is parsed whole, so a lone "%" or "x" throws a
                    // FormatException. That shows a message box and makes the method return null.
                    chargesPerc = double.Parse(strTemp);
                    algorithm = "#";
                }
                else
                {
                    // An empty or null rate cell packs as rate 0 with operator "#".
                    chargesPerc = 0;
                    algorithm = "#";
                }
                string ChargesData = stcprintoption + "," + aa + "," + chargesPerc + "," + type + "," + algorithm;

                return ChargesData;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            // Reached only after an exception, so callers receive null instead of a packed string.
            return null;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing the form is the handler's only work, with start and end markers logged
                // around it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Close();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Emd.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The start marker is logged only when SaveFlag is "Edit".
                if (this.SaveFlag == "Edit")
                {
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  InvNo : " + txtInvNo.Text);
                }
                // Empty text maps to serial 0, which is still passed to GetInvoiceNumber. Text
                // that is not an integer throws in Convert.ToInt32, so each such keystroke shows a
                // message box and leaves the three dependent text boxes unchanged.
                int intInvSrNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    intInvSrNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The data layer's invoice number for this serial is copied into the bale number
                // too. The challan number gets the plain parsed serial, so "0042" is written back
                // as "42".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvSrNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = intInvSrNo.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is set, so moving through an
                // unchanged grid does no work.
                if (blnGridChanged)
                {
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        // A non-numeric bale count throws here, before the recalculation, and
                        // leaves the totals unchanged.
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // Edit mode passes EditDirectFlag and new invoices pass DirectFlag. The grid
                    // is passed by ref, so InvoiceGridCalculate can replace the form's grid
                    // reference as well as change its cells.
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }

                    // After the recalculation, the last row is the bill-amount row. Its columns 28
                    // and 35 fill txtP and txtTotal, and a null in either throws.
                    int TI = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, TI - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, TI - 1].Value.ToString();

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
        /// Loads the current row into the entry controls only if column 10 is "I" and column 1 has
        /// no 'T'. Other rows, and a missing current row, leave the controls untouched. IntRow
        /// records which grid row the controls now mirror.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                DataGridViewRow
                SelGridRow = new DataGridViewRow();
                // Returning here skips the end marker in the log.
                SelGridRow = dataGridView1.CurrentRow;
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // The checks are nested so that the cell is tested for null before ToString() is
                // called on it.
                if (dataGridView1[10, SelGridRow.Index].Value != null)
                {
                    if (dataGridView1[10, SelGridRow.Index].Value.ToString() != "")
                    {
                        // Contains with a char argument on a string resolves to LINQ's
                        // Enumerable.Contains, which is why System.Linq is imported.
                        if (dataGridView1[1, SelGridRow.Index].Value.ToString().Contains('T') != true)
                        {
                            if (dataGridView1[10, SelGridRow.Index].Value.ToString() == "I")
                            {
                                IntRow = SelGridRow.Index;
                                txtBarCode.Text = dataGridView1[3, SelGridRow.Index].Value.ToString();
                                int itemid = int.Parse(dataGridView1[4, SelGridRow.Index].Value.ToString());
                                string item = dataGridView1[5, SelGridRow.Index].Value.ToString();
                                alstItem.SelText = item.ToString();
                                alstItem.SelId = itemid;
                                txtColor.Text = dataGridView1[13, SelGridRow.Index].Value.ToString();

                                // The serial number and offer (columns 6 and 24) are copied only
                                // when present. For rows where these cells are empty, the text
                                // boxes keep their previous text.
                                if (dataGridView1[6, SelGridRow.Index].Value != null)
                                {
                                    if (dataGridView1[6, SelGridRow.Index].Value.ToString() != "")
                                    {
                                        txtSrNo.Text = dataGridView1[6, SelGridRow.Index].Value.ToString();
                                    }
                                }
                                // The remaining cells are read without null checks. A null one
                                // throws, the message box reports it, and the controls filled so
                                // far keep their new text.
                                txtGodown.Text = dataGridView1[7, SelGridRow.Index].Value.ToString();
                                txtIPacking.Text = dataGridView1[8, SelGridRow.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[11, SelGridRow.Index].Value.ToString();
                                txtRateNetAmt.Text = dataGridView1[12, SelGridRow.Index].Value.ToString();
                                txtRate.Text = dataGridView1[14, SelGridRow.Index].Value.ToString();
                                txtTotal1.Text = dataGridView1[15, SelGridRow.Index].Value.ToString();
                                txtNetAmt.Text = dataGridView1[20, SelGridRow.Index].Value.ToString();

                                if (dataGridView1[24, SelGridRow.Index].Value != null)
                                {
                                    if (dataGridView1[24, SelGridRow.Index].Value.ToString() != "")
                                    {
                                        txtOffer.Text = dataGridView1[24, SelGridRow.Index].Value.ToString();
                                    }
                                }


                                txtVatPer.Text = dataGridView1[16, SelGridRow.Index].Value.ToString();
                                txtVatAmt.Text = dataGridView1[17, SelGridRow.Index].Value.ToString();
                                txtAddTaxper.Text = dataGridView1[18, SelGridRow.Index].Value.ToString();
                                txtAddTaxAmt.Text = dataGridView1[19, SelGridRow.Index].Value.ToString();
                                txtDiscper.Text = dataGridView1[21, SelGridRow.Index].Value.ToString();
                                txtDiscAmt.Text = dataGridView1[22, SelGridRow.Index].Value.ToString();
                                txtNetAt.Text = dataGridView1[35, SelGridRow.Index].Value.ToString();
                                txtfreeqty.Text = dataGridView1[32, SelGridRow.Index].Value.ToString();
                                cmbMRP.Text = dataGridView1[9, SelGridRow.Index].Value.ToString();
                                // The unit combo is always set to "PCS", whatever the row held.
                                cmbPCSMtrs.Text = "PCS";



                                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~ AddFlag : " + this.Flag + ",SrNo :" + dataGridView1[0, SelGridRow.Index].Value.ToString() + ",ItemId :" + alstItem.SelId + ",Pcs :" + txtPcs.Text);


                                // Set only after every control has been filled, so a failure
                                // partway through leaves Flag as it was.
                                Flag = "E";
                            }
                        }
                    }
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

        /// <summary>
        /// Delegates to Fill_Controls_From_GridView, which catches its own errors. This catch is
        /// reached only when something outside that method throws, such as the logging calls.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Fill_Controls_From_GridView();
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
        /// Has no body, so the load event does nothing here.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Runs no code, so the challan number written by txtInvNo_TextChanged triggers nothing
        /// further in this file.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }




        #endregion Form Events

    }

}

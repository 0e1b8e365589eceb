/*
 * Copies the totals, charges and taxes from the footer rows at the bottom of dataGridView1 into
 * ObjInvoice, and handles the form's cancel, invoice-number and grid events. SetChargesAndTotal
 * reads the last 33 grid rows by fixed offsets from Rows.Count, taking the text from column 3 and
 * the amount from column 35. For each charge and tax row it calls SetChargesPerc, which packs that
 * row's unit, quantity, rate, description and operator into one comma-separated string. The grid
 * events recalculate the grid through Weldano.AmiGridView when blnGridChanged is set, and on a
 * double-click they load an item row back into the entry controls and mark the form for editing.
 * Each method catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using CrystalDecisions.CrystalReports.Engine;
using System.Linq;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewVALRALIN : Form
    {

            #region Methods

            /// <summary>
            /// Maps the footer rows by offset from the last row: Count-33 is TotalAmt01,
            /// Count-32..-28 are Charges01..05, Count-27 is TotalAmt02, Count-26..-22 are
            /// Tax01..05, Count-21 is TotalAmt03, Count-20..-16 are Charges06..10, Count-15 is
            /// TotalAmt04, Count-14..-10 are Tax06..10, Count-9 is TotalAmt05, Count-8..-4 are
            /// Charges11..15, Count-3 is TotalAmt06, Count-2 is RoundOff and Count-1 is BillAmt.
            /// For example, with 40 rows TotalAmt01 comes from row 7 and BillAmt from row 39. The
            /// grid needs at least 33 rows, or the first index is negative and an exception is
            /// thrown.
            /// </summary>
            private void SetChargesAndTotal()
            {
                // If any read fails, the catch stops the method there, so the fields assigned
                // before the failing row keep their new values and the later ones keep their old
                // values.
                try
                {
                    // A null amount cell becomes 0. Only some of the amount rows get this check.
                    // The rows without it throw NullReferenceException on a null cell, and that
                    // ends the method in the catch.
                    if (dataGridView1[35,dataGridView1.Rows.Count - 33].Value == null)
                    {
                        ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                    }
                    else  
                    {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01  = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                    // The description for each footer row comes from column 3. Unlike the amount
                    // rows, the description rows have no null check.
                    ObjInvoice.Charges01Desc__IM_Charges01Desc   = dataGridView1[3,dataGridView1.Rows.Count - 32].Value.ToString();
                    // Stores the packed "UOM,Qty,Rate,Desc,Op" string from the same row in the
                    // percentage property. If SetChargesPerc fails it returns null, and null is
                    // stored here.
                    ObjInvoice.Charges01Perc__IM_Charges01Perc   = SetChargesPerc(dataGridView1.Rows.Count - 32);
                    ObjInvoice.Charges01Amt__IM_Charges01Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 32].Value.ToString());
                    ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3,dataGridView1.Rows.Count - 31].Value.ToString();
                    ObjInvoice.Charges02Perc__IM_Charges02Perc   = SetChargesPerc(dataGridView1.Rows.Count - 31);
                    if (dataGridView1[35,dataGridView1.Rows.Count - 31].Value == null)
                    {
                        ObjInvoice.Charges02Amt__IM_Charges02Amt   = 0; 
                     }
                     else
                     {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 31].Value.ToString());
                    }
                    ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3,dataGridView1.Rows.Count - 30].Value.ToString();
                    ObjInvoice.Charges03Perc__IM_Charges03Perc   = SetChargesPerc(dataGridView1.Rows.Count - 30);
                    if (dataGridView1[35,dataGridView1.Rows.Count - 30].Value == null)
                    {
                        ObjInvoice.Charges03Amt__IM_Charges03Amt   =0;
                    }
                    else
                    {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 30].Value.ToString());
                    }
                    ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3,dataGridView1.Rows.Count - 29].Value.ToString();
                    ObjInvoice.Charges04Perc__IM_Charges04Perc   = SetChargesPerc(dataGridView1.Rows.Count - 29);
                    if (dataGridView1[35,dataGridView1.Rows.Count - 29].Value == null)
                    {
                        ObjInvoice.Charges04Amt__IM_Charges04Amt   = 0;
                    }
                    else
                    {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 29].Value.ToString());
                    }
                    ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3,dataGridView1.Rows.Count - 28].Value.ToString();
                    ObjInvoice.Charges05Perc__IM_Charges05Perc   = SetChargesPerc(dataGridView1.Rows.Count - 28);
                    if (dataGridView1[35,dataGridView1.Rows.Count - 28].Value == null)
                    {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt   = 0;
                    }
                    else
                    {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 28].Value.ToString());
                    }
                    // The subtotal rows (TotalAmt02 to TotalAmt06) sit between the groups of five
                    // charges or taxes. They are read straight from column 35 with no null check.
                    ObjInvoice.TotalAmt02__IM_TotalAmt02       = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 27].Value.ToString());
                    ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3,dataGridView1.Rows.Count - 26].Value.ToString();
                    ObjInvoice.Tax01Perc__IM_Tax01Perc =   SetChargesPerc(dataGridView1.Rows.Count - 26);
                    if (dataGridView1[35,dataGridView1.Rows.Count - 26].Value == null)
                    {
                        ObjInvoice.Tax01Amt__IM_Tax01Amt  = 0;
                    }
                    else
                    {
                        ObjInvoice.Tax01Amt__IM_Tax01Amt  = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 26].Value.ToString());
                    }
                    ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3,dataGridView1.Rows.Count - 25].Value.ToString();
                    ObjInvoice.Tax02Perc__IM_Tax02Perc   = SetChargesPerc(dataGridView1.Rows.Count - 25);
                    if (dataGridView1[35,dataGridView1.Rows.Count - 25].Value == null)
                    {
                        ObjInvoice.Tax02Amt__IM_Tax02Amt   = 0;
                    }
                    else
                    {
                        ObjInvoice.Tax02Amt__IM_Tax02Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 25].Value.ToString());
                    }
                    // The property names differ in spelling across rows (Tax03Des, tax06Desc and
                    // so on), but the row offset alone decides which row feeds each property.
                    ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3,dataGridView1.Rows.Count - 24].Value.ToString();
                    ObjInvoice.Tax03Perc__IM_Tax03Perc   = SetChargesPerc(dataGridView1.Rows.Count - 24);
                    if (dataGridView1[35,dataGridView1.Rows.Count - 24].Value == null)
                    {
                        ObjInvoice.Tax03Amt__IM_Tax03Amt   =0;
                    }
                    else
                    {
                        ObjInvoice.Tax03Amt__IM_Tax03Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 24].Value.ToString());
                    }
                    ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3,dataGridView1.Rows.Count - 23].Value.ToString();
                    ObjInvoice.Tax04Perc__IM_Tax04Perc   = SetChargesPerc(dataGridView1.Rows.Count - 23);
                    ObjInvoice.Tax04Amt__IM_Tax04Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 23].Value.ToString());
                    ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3,dataGridView1.Rows.Count - 22].Value.ToString();
                    ObjInvoice.Tax05Perc__IM_Tax05Perc   = SetChargesPerc(dataGridView1.Rows.Count - 22);
                    ObjInvoice.Tax05Amt__IM_Tax05Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 22].Value.ToString());
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 21].Value.ToString());
                    ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3,dataGridView1.Rows.Count - 20].Value.ToString();
                    ObjInvoice.Charges06Perc__IM_Charges06Perc   = SetChargesPerc(dataGridView1.Rows.Count - 20);
                    ObjInvoice.Charges06Amt__IM_Charges06Amt     = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 20].Value.ToString());
                    ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3,dataGridView1.Rows.Count - 19].Value.ToString();
                    ObjInvoice.Charges07Perc__IM_Charges07Perc   = SetChargesPerc(dataGridView1.Rows.Count - 19);
                    ObjInvoice.Charges07Amt__IM_Charges07Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 19].Value.ToString());
                    ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3,dataGridView1.Rows.Count - 18].Value.ToString();
                    ObjInvoice.Charges08Perc__IM_Charges08Perc   = SetChargesPerc(dataGridView1.Rows.Count - 18);
                    ObjInvoice.Charges08Amt__IM_Charges08Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 18].Value.ToString());
                    ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3,dataGridView1.Rows.Count - 17].Value.ToString();
                    ObjInvoice.Charges09Perc__IM_Charges09Perc   = SetChargesPerc(dataGridView1.Rows.Count - 17);
                    ObjInvoice.Charges09Amt__IM_Charges09Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 17].Value.ToString());
                    ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3,dataGridView1.Rows.Count - 16].Value.ToString();
                    ObjInvoice.Charges10Perc__IM_Charges10Perc   = SetChargesPerc(dataGridView1.Rows.Count - 16);
                    ObjInvoice.Charges10Amt__IM_Charges10Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 16].Value.ToString());
                    ObjInvoice.TotalAmt04__IM_TotalAmt04       = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 15].Value.ToString());
                    ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3,dataGridView1.Rows.Count - 14].Value.ToString();
                    ObjInvoice.Tax06Perc__IM_Tax06Perc   = SetChargesPerc(dataGridView1.Rows.Count - 14);
                    ObjInvoice.Tax06Amt__IM_Tax06Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 14].Value.ToString());
                    ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3,dataGridView1.Rows.Count - 13].Value.ToString();
                    ObjInvoice.Tax07Perc__IM_Tax07Perc   = SetChargesPerc(dataGridView1.Rows.Count - 13);
                    ObjInvoice.Tax07Amt__IM_Tax07Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 13].Value.ToString());
                    ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3,dataGridView1.Rows.Count - 12].Value.ToString();
                    ObjInvoice.Tax08Perc__IM_Tax08Perc   = SetChargesPerc(dataGridView1.Rows.Count - 12);
                    ObjInvoice.Tax08Amt__IM_Tax08Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 12].Value.ToString());
                    ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3,dataGridView1.Rows.Count - 11].Value.ToString();
                    ObjInvoice.Tax09Perc__IM_Tax09Perc   = SetChargesPerc(dataGridView1.Rows.Count - 11);
                    ObjInvoice.Tax09Amt__IM_Tax09Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 11].Value.ToString());
                    ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3,dataGridView1.Rows.Count - 10].Value.ToString();
                    ObjInvoice.Tax10Perc__IM_Tax10Perc   = SetChargesPerc(dataGridView1.Rows.Count - 10);
                    ObjInvoice.Tax10Amt__IM_Tax10Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 10].Value.ToString());
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 9].Value.ToString());
                    ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3,dataGridView1.Rows.Count - 8].Value.ToString();
                    ObjInvoice.Charges11Perc__IM_Charges11Perc   = SetChargesPerc(dataGridView1.Rows.Count - 8);
                    ObjInvoice.Charges11Amt__IM_Charges11Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 8].Value.ToString());
                    ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3,dataGridView1.Rows.Count - 7].Value.ToString();
                    ObjInvoice.Charges12Perc__IM_Charges12Perc   = SetChargesPerc(dataGridView1.Rows.Count - 7);
                    ObjInvoice.Charges12Amt__IM_Charges12Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 7].Value.ToString());
                    ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3,dataGridView1.Rows.Count - 6].Value.ToString();
                    ObjInvoice.Charges13Perc__IM_Charges13Perc   = SetChargesPerc(dataGridView1.Rows.Count - 6);
                    ObjInvoice.Charges13Amt__IM_Charges13Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 6].Value.ToString());
                    ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3,dataGridView1.Rows.Count - 5].Value.ToString();
                    ObjInvoice.Charges14Perc__IM_Charges14Perc   = SetChargesPerc(dataGridView1.Rows.Count - 5);
                    ObjInvoice.Charges14Amt__IM_Charges14Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 5].Value.ToString());
                    ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3,dataGridView1.Rows.Count - 4].Value.ToString();
                    ObjInvoice.Charges15Perc__IM_Charges15Perc   = SetChargesPerc(dataGridView1.Rows.Count - 4);
                    ObjInvoice.Charges15Amt__IM_Charges15Amt   = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 4].Value.ToString());
                    ObjInvoice.TotalAmt06__IM_TotalAmt06       = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 3].Value.ToString());
                    // The round-off and the final bill amount are the last two rows of the grid.
                    // dataGridView1_CurrentCellChanged also reads the last row when it fills
                    // txtTotal.
                    ObjInvoice.RoundOff__IM_RndOff             = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 2].Value.ToString());
                    ObjInvoice.BillAmt__IM_BillAmt               = Convert.ToDouble(dataGridView1[35,dataGridView1.Rows.Count - 1].Value.ToString());

                }
                catch (Exception ex)
                {
                    // Builds the log line from the form name, the current method name from
                    // reflection, and the exception message and source. The same message is shown
                    // to the user and written to the exception log.
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                }
            }

            /// <summary>
            /// Packs one grid row into "UOM,Qty,Rate,Desc,Op", with UOM from column 31, Qty from
            /// column 5, the description from column 2 and Rate and Op split out of the rate text
            /// in column 34. Example: UOM "KG", Qty 2, rate text "18%" and description "Freight"
            /// give "KG,2,18,Freight,%". The fields are joined with commas and nothing is escaped,
            /// so a description that contains a comma adds extra fields to the output.
            /// </summary>
            private string SetChargesPerc(int intRow)
            {
                try
                {
                    // UOM has no null check, so a null cell in column 31 throws and the method
                    // returns null.
                    string UOM = dataGridView1[31,intRow].Value.ToString();
                    double Qty = 0;
                    // A missing quantity counts as 0. A quantity that is present but not numeric
                    // throws, and the method returns null.
                    if (dataGridView1[5,intRow].Value == null)
                    {
                        Qty = 0;
                    }
                    else
                    {
                        Qty = Convert.ToDouble(dataGridView1[5,intRow].Value.ToString());
                    }
                    double Rate = 0;
                    string strRate = "";
                    // A null rate cell leaves strRate empty, which later leads to the Rate = 0 and
                    // Op = "#" branch.
                    if (dataGridView1[34,intRow].Value == null)
                    {
                        strRate = "";
                        Rate = 0;
                    }
                    else
                    {
                        strRate = dataGridView1[34,intRow].Value.ToString();
                    }
                    string _Op=" ";
                    string strDesc = dataGridView1[2,intRow].Value.ToString();
                    _Op = " ";
                    // Rate is reset to 0 here, so only the parsing below sets its final value.
                    Rate = 0;
                    string strChar;

                    // With two or more characters, the last character is checked against the
                    // operator symbols * x X % =. Example: "5*" gives Op "*" and Rate 5, and "250"
                    // gives Op "#" and Rate 250.
                    if (strRate.Length > 1)
                    {
                        strChar = strRate.Substring((strRate.Length - 1), 1);
                        // Uses the non-short-circuit | operator on booleans. The result is the
                        // same as ||, because each comparison has no side effects.
                        if (strChar == "*" | strChar == "x" | strChar == "X" | strChar == "%" | strChar == "=")
                        {
                            _Op = strChar;
                            // Parses everything before the operator. Text such as "%%" leaves "%"
                            // to parse, and double.Parse throws on it, so the method returns null.
                            Rate = double.Parse(strRate.Substring(0, (strRate.Length - 1)));
                        }
                        else
                        {
                            // "#" marks a plain rate with no operator symbol, and the whole text
                            // is parsed as the number.
                            _Op = "#";
                            Rate = double.Parse(strRate.ToString());
                        }
                    }
                    else if (strRate.Length == 1)
                    {
                        // A single character must be a digit. A lone operator such as "%" is not
                        // split off here, so double.Parse throws and the method returns null.
                        Rate = double.Parse(strRate);
                        _Op = "#";
                    }
                    else
                    {
                        Rate = 0;
                        _Op = "#";
                    }


                    // Qty and Rate are turned into text with the current culture, so the decimal
                    // separator in the output follows the machine's settings.
                    string stOut = UOM + "," + Qty + "," + Rate + "," + strDesc + "," + _Op;
                    return stOut;

                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    // Returns null on any failure. The caller stores that null in the invoice
                    // property without checking it.
                    return null;

                }
            }

            #endregion


            #region Events

            /// <summary>
            /// Reads the CloseWindowProbing key from the Common section of the company INI file,
            /// defaulting to "T". Only the value "T" makes the form ask the user to confirm before
            /// closing.
            /// </summary>
            private void btnCancel_Click(object sender, EventArgs e)
            {
                try
                {
                    if ((INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T"))
                    {
                        DialogResult boxButton = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        // Answering No keeps the form open. Any other answer goes on to close it.
                        if (boxButton == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // Both branches call Close, so the form closes the same way in Edit, View and
                    // every other SaveFlag mode.
                    if (SaveFlag == "Edit" || SaveFlag == "View")
                    {
                        Close();
                    }
                    else
                    {
                        Close();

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
            /// Runs on every change to the text. Empty text counts as invoice number 0, so clearing
            /// the box still fills the other fields from GetInvoiceNumber(0).
            /// </summary>
            private void txtInvNo_TextChanged(object sender, EventArgs e)
            {
                try
                {
                    int intInvNo = 0;
                    if (txtInvNo.Text.Length > 0)
                    {
                        // Convert.ToInt32 throws on any non-numeric text, including a trailing
                        // space or a minus sign alone. The catch then shows a message box after
                        // that keystroke, and the dependent fields keep their old values.
                        intInvNo = Convert.ToInt32(txtInvNo.Text);
                    }
                    // The formatted number from the data layer goes into both the invoice and bale
                    // boxes. The challan box gets the parsed integer instead, so leading zeros are
                    // dropped: "0042" gives "42".
                    txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvNo);
                    txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                    txtChallanNo.Text = intInvNo.ToString();


                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                }

            }

            /// <summary>
            /// Recalculates only when blnGridChanged is set. The flag is not cleared here, so once
            /// it is set, every later cell move runs the full recalculation again.
            /// </summary>
            private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
            {
                try
                {
                    if (blnGridChanged)
                    {
                        // The bale count is passed to the calculator only when the box is not
                        // empty. int.Parse throws on non-numeric text, and the catch then skips
                        // the recalculation.
                        if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                            Weldano.AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());

                        // Edit mode passes EditDirectFlag and every other mode passes DirectFlag.
                        // The grid is passed by ref, so InvoiceGridCalculate works on this form's
                        // grid directly.
                        if (SaveFlag == "Edit")
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, EditDirectFlag);
                        }
                        else
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, DirectFlag);
                        }
                        // Reads the last row after the recalculation. That is the same bill-amount
                        // row that SetChargesAndTotal stores as BillAmt, and column 28 of it goes
                        // to txtP.
                        int Cnt = this.dataGridView1.Rows.Count;
                        txtP.Text = this.dataGridView1[28, Cnt - 1].Value.ToString();
                        txtTotal.Text = this.dataGridView1[35, Cnt - 1].Value.ToString();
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
            /// Loads the current row back into the entry controls, but only for item rows: column
            /// 10 must not be empty, column 1 must not contain 'T', and column 10 must be exactly
            /// "I". Any other row leaves the controls and Flag unchanged.
            /// </summary>
            public void Fill_Controls_From_GridView()
            {
                try
                {
                    // The new row object is replaced on the next line. If the grid has no current
                    // row, dr is null, dr.Index throws, and the catch handles it.
                    DataGridViewRow dr = new DataGridViewRow();
                    dr = dataGridView1.CurrentRow;
                    // On item rows, columns 2 to 5 hold the group id, group name, item id and item
                    // name. These differ from the footer rows, where SetChargesPerc reads column 2
                    // as a description.
                    if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                    {
                        if (!(dataGridView1[1, (int)dr.Index].Value.ToString().Contains('T')))
                        {
                            if (dataGridView1[10, (int)dr.Index].Value.ToString() == "I")
                            {
                                // Keeps the grid index of the row being edited in IntRow, along
                                // with the group id, so the row being edited is known after this
                                // method returns.
                                IntRow = dr.Index;
                                // int.Parse throws if the group id cell is not numeric. The
                                // controls filled so far keep their values and Flag stays
                                // unchanged.
                                GrpId = int.Parse(dataGridView1[2, (int)dr.Index].Value.ToString());
                                string Group = dataGridView1[3, (int)dr.Index].Value.ToString();

                                cmbGroup.Text = Group.ToString();
                                alstItem.SelGroup = Group.ToString();
                                alstItem.SelGroupId = GrpId;

                                int Id = int.Parse(dataGridView1[4, (int)dr.Index].Value.ToString());
                                string Item = dataGridView1[5, (int)dr.Index].Value.ToString();


                                alstItem.SelText = Item.ToString();
                                alstItem.SelId = Id;

                                // Category, godown, roll number and box are optional. An empty or
                                // null cell leaves the control's current text in place, not blank.
                                if (dataGridView1[6, (int)dr.Index].Value != null && dataGridView1[6, (int)dr.Index].Value.ToString() != "")

                                    txtCategory.Text = dataGridView1[6, (int)dr.Index].Value.ToString();

                                if (dataGridView1[7, (int)dr.Index].Value != null && dataGridView1[7, (int)dr.Index].Value.ToString() != "")
                                    cmbGodwon.Text = dataGridView1[7, (int)dr.Index].Value.ToString();
                                if (dataGridView1[8, (int)dr.Index].Value != null && dataGridView1[8, (int)dr.Index].Value.ToString() != "")
                                    txtRollNo.Text = dataGridView1[8, (int)dr.Index].Value.ToString();
                                if (dataGridView1[11, (int)dr.Index].Value != null && dataGridView1[11, (int)dr.Index].Value.ToString() != "")
                                    txtBox.Text = dataGridView1[11, (int)dr.Index].Value.ToString();

                                // Meter quantity (column 29) and rate (column 34) have no null
                                // check. A null cell throws before Flag is set, even though the
                                // group and item have already been copied.
                                txtMeterQty.Text = dataGridView1[29, (int)dr.Index].Value.ToString();
                                txtRate.Text = dataGridView1[34, (int)dr.Index].Value.ToString();

                                // "E" is set only after every field has been copied, so a failure
                                // part-way through leaves Flag as it was.
                                Flag = "E";
                            }// end of item if
                        }//end of not T
                    }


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
                    // The button caption changes to "Edit" before the row is checked. A
                    // double-click on a footer or other non-item row still relabels the button
                    // without loading anything.
                    btnAdd.Text = "Edit";
                    Fill_Controls_From_GridView();
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                }


            }

            /// <summary>
            /// Has no body, so the load event of alstTrasport does nothing here.
            /// </summary>
            private void alstTrasport_Load(object sender, EventArgs e)
            {

            }

            /// <summary>
            /// Has no body. txtChallanNo is filled by txtInvNo_TextChanged, and changing its text
            /// triggers nothing here.
            /// </summary>
            private void txtChallanNo_TextChanged(object sender, EventArgs e)
            {

            }

            #endregion

    }
}

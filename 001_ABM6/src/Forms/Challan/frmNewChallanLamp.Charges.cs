/*
 * Moves the footer rows of the challan item grid (sub-totals, up to fifteen charges, ten taxes,
 * round-off and bill amount) into ObjChallan, and handles the grid's editing and deletion events.
 * SetChargesAndTotal reads the last 33 grid rows by fixed offset from the bottom and calls
 * SetChargesPerc for each charge or tax row. SetChargesPerc packs that row's formula, amount,
 * parsed rate, type and a trailing sign character into one comma-joined string. The grid handlers
 * share state with the rest of the form: blnGridChanged gates recalculation through
 * AmiGridView.InvoiceGridCalculate, and Flag "E" is set when a row is loaded for editing, which
 * blocks row deletion. A delete runs in order through UserDeletingRow, then
 * Delete_RowFrom_ItemGridView for the confirmation, then UserDeletedRow, which renumbers the item
 * rows and clears the entry boxes.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.Odbc;
using System.Reflection;
using Weldano;
using System.Linq;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanLamp : Form
    {
        // << Function to Set Charges and Total >>
        private void SetChargesAndTotal ()
        {
            // Every footer value is addressed as Rows.Count minus a fixed offset, so the footer
            // block must always be the last 33 rows. With 40 rows, TotalAmt01 comes from row 7 and
            // BillAmt from row 39. An exception at any step ends the method in the catch, and the
            // ObjChallan fields after that step keep their earlier values.
            try
            {
                // Only some footer rows fall back to 0 when their amount cell is null. On the
                // others a null cell throws at ToString, and that jumps to the catch.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjChallan.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Charge rows follow the same pattern: column 3 goes to the description,
                // SetChargesPerc builds the rate string, and column 35 goes to the amount.
                ObjChallan.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // If SetChargesPerc fails, it shows its own error and returns null, which is
                // stored here while this method continues.
                ObjChallan.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // This conditional expression does the same work as the if/else blocks used for
                // the other nullable amounts.
                ObjChallan.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjChallan.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjChallan.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjChallan.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjChallan.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjChallan.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjChallan.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjChallan.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjChallan.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjChallan.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjChallan.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjChallan.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjChallan.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // The second sub-total sits directly after the fifth charge row, at 27 rows from
                // the bottom.
                ObjChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // The tax rows use the same column layout as the charge rows, so SetChargesPerc
                // builds their rate strings too.
                ObjChallan.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjChallan.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjChallan.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjChallan.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjChallan.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjChallan.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjChallan.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjChallan.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjChallan.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjChallan.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjChallan.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From this tax row to the bottom of the grid, no amount cell is checked for null
                // before conversion.
                ObjChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjChallan.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjChallan.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // The third sub-total follows the five taxes, at 21 rows from the bottom.
                ObjChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 06 to 10 form the next group of five, at offsets 20 down to 16.
                ObjChallan.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjChallan.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjChallan.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjChallan.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjChallan.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjChallan.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjChallan.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjChallan.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjChallan.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjChallan.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                // The fourth sub-total closes the second charge group.
                ObjChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Taxes 06 to 10 are at offsets 14 down to 10, and their description properties
                // are named with a lowercase "tax".
                ObjChallan.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjChallan.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjChallan.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjChallan.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjChallan.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjChallan.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjChallan.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjChallan.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjChallan.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjChallan.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                // The fifth sub-total sits at 9 rows from the bottom. It is followed by charges 11
                // to 15 at offsets 8 to 4.
                ObjChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());


                ObjChallan.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjChallan.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjChallan.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjChallan.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjChallan.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjChallan.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjChallan.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjChallan.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjChallan.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjChallan.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // The sixth sub-total is the third row from the bottom.
                ObjChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // Round-off and bill amount are always the last two rows, so appending a footer
                // row would shift every offset above them.
                ObjChallan.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjChallan.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ form name ~ method() : message Source :
                // source". It is shown in a message box and written to the exception log, and
                // every handler in this class repeats this pattern.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // << Function to Set Charges %age >>
        private string SetChargesPerc(int intRow)
        {
            // The returned string has five comma-separated fields: formula, amount, rate, type and
            // sign. A value that itself contains a comma, such as a formula, would add extra
            // fields when the string is split.
            try
            {
                // The formula comes from column 31, and a null cell there throws at once, so the
                // method returns null.
                string strChargesPercformula = dataGridView1[31, intRow].Value.ToString();
                double dblAmt;
                // The amount comes from column 5, and an empty cell counts as 0.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblAmt = 0;
                }
                else
                {
                    dblAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblChargesPerc;
                string strChargesAmt;
                // A null rate cell becomes an empty string, so it falls into the zero-rate branch
                // below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strChargesAmt = "";
                    dblChargesPerc = 0;
                }
                else
                {
                    strChargesAmt = dataGridView1[34, intRow].Value.ToString();
                }
                string StrSign;
                string strChargesType;
                strChargesType = dataGridView1[2, intRow].Value.ToString();
                StrSign = " ";
                // The rate and sign are reset here whatever the branches above set, so only the
                // length checks below decide them.
                dblChargesPerc = 0;
                // A rate text of two or more characters may end in an operator sign, which is
                // stripped before parsing.
                if (strChargesAmt.Length > 1)
                {
                    string StrChargesAmtSign;
                    // Only the final character is checked: "18%" gives sign "%" and rate 18, and
                    // "2.5x" gives sign "x" and rate 2.5.
                    StrChargesAmtSign = strChargesAmt.Substring(strChargesAmt.Length - 1, 1);

                    // These five characters are the only recognised signs. The non-short-circuit |
                    // still gives the right result here.
                    if (StrChargesAmtSign == "*" | StrChargesAmtSign == "x" | StrChargesAmtSign == "X" | StrChargesAmtSign == "%" | StrChargesAmtSign == "=")
                    {
                        StrSign = StrChargesAmtSign;
                        dblChargesPerc = Double.Parse(strChargesAmt.Substring(0, strChargesAmt.Length - 1));
                    }
                    else
                    {
                        // With no recognised sign, the whole text is parsed and marked "#". For
                        // example, "250" gives rate 250 with sign "#". Text such as "12a" makes
                        // Double.Parse throw, and the method returns null.
                        StrSign = "#";
                        dblChargesPerc = Double.Parse(strChargesAmt.ToString());
                    }
                }
                else if (strChargesAmt.Length == 1)
                {
                    // A single character cannot carry both a number and a sign, so "5" gives rate
                    // 5 with sign "#". A lone "%" fails to parse.
                    dblChargesPerc = Double.Parse(strChargesAmt);
                    StrSign = "#";
                }
                else
                {
                    // An empty or null rate cell gives rate 0 with sign "#".
                    dblChargesPerc = 0;
                    StrSign = "#";
                }

                // The doubles are turned into text using the current culture, so the decimal
                // separator in the result can differ between machines. For example, formula "A",
                // amount 1000, rate 18, type "3" and sign "%" give "A,1000,18,3,%".
                string StChargesPerc = strChargesPercformula + "," + dblAmt + "," + dblChargesPerc + "," + strChargesType + "," + StrSign;
                return StChargesPerc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A null return tells the caller that building the rate string failed. The error
                // has already been shown and logged here.
                return null;
            }
        }

        // << Function to Cancel button Click Event >>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The form closes only after the user confirms, and choosing No leaves it open
                // with nothing changed.
                DialogResult DialogR = MessageBox.Show("Do You want to Close the Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DialogR == DialogResult.No) return;
                // Both branches close the form, so SaveFlag does not change what happens after the
                // user confirms.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
                else
                {
                    this.Close();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // << Function to Generate Challan Number on basis of Challan Start Number Textbox >>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty textbox keeps the number at 0, so clearing the box still regenerates
                // the derived fields.
                int intNumber = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // Non-numeric or out-of-range text throws here, so the derived textboxes keep
                    // their previous values and the error is shown.
                    intNumber = Convert.ToInt32(txtInvNo.Text);
                }
                // ObjChallanDL.GetInvoiceNumber turns the number into the formatted invoice
                // number, and the bale number is set to that same text.
                txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(intNumber);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // The challan number shows the plain integer, so "0012" in txtInvNo becomes "12"
                // here.
                txtChallanNo.Text = intNumber.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // << Function to CellValuechanged of Item grid >>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is set, so any bulk loading that
                // leaves the flag clear does not trigger InvoiceGridCalculate for each cell.
                if (blnGridChanged)
                {
                    // After recalculation, the last row's columns 28 and 35 are copied to txtP and
                    // txtTotal, so those columns must be filled by InvoiceGridCalculate.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // << Function to Fill Controls from Gridview >>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. If no row is current,
                // DrV.Index throws and the catch reports the error.
                DataGridViewRow DrV = new DataGridViewRow();
                DrV = dataGridView1.CurrentRow;
                // Only rows whose column 10 is exactly "I" are loaded. Null or empty markers, and
                // any other value, leave the controls unchanged.
                if (dataGridView1[10, DrV.Index].Value != null)
                {
                    if (dataGridView1[10, DrV.Index].Value.ToString() != "")
                    {
                        string StrSearch = dataGridView1[1, DrV.Index].Value.ToString();
                        // A row whose column 1 contains 'T' is skipped. This also guards the Int64
                        // parse of column 1 below.
                        bool containsU = StrSearch.Contains('T');
                        if (containsU == false)
                        {
                            if (dataGridView1[10, DrV.Index].Value.ToString() == "I")
                            {
                                // IntRow and GvId record which row and id are being edited, for
                                // use when the edited item is written back.
                                IntRow = DrV.Index;
                                GvId = Convert.ToInt64(dataGridView1[1, DrV.Index].Value.ToString());
                                GrpId = int.Parse(dataGridView1[2, DrV.Index].Value.ToString());
                                string StrType = dataGridView1[3, DrV.Index].Value.ToString();
                                // The group and item selections are set both as text and through
                                // the alstItem properties, so the list controls show the row's
                                // group and item.
                                cmbGroup.Text = StrType.ToString();
                                alstItem.SelGroup = StrType.ToString();
                                alstItem.SelGroupId = GrpId;

                                int intIId = int.Parse(dataGridView1[4, DrV.Index].Value.ToString());
                                string StrDescription = dataGridView1[5, DrV.Index].Value.ToString();
                                alstItem.SelText = StrDescription.ToString();
                                alstItem.SelId = intIId;
                                txtDesign.Text = dataGridView1[7, DrV.Index].Value.ToString();
                                txtstrmtrs.Text = dataGridView1[11, DrV.Index].Value.ToString();
                                txtItemRemarks.Text = dataGridView1[21, DrV.Index].Value.ToString();
                                txtTrnasBaleNo.Text = dataGridView1[23, DrV.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, DrV.Index].Value.ToString();
                                txtmtrs.Text = dataGridView1[29, DrV.Index].Value.ToString();
                                txtRate.Text = dataGridView1[34, DrV.Index].Value.ToString();
                                // Flag "E" marks an edit in progress, and UserDeletingRow refuses
                                // every row deletion while it is set.
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // << Function to Doublt Click of Item grid >>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption changes to "Edit" before the row is checked, so it shows
                // "Edit" even when the double-clicked row is not an item row.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Takes no action when the event is raised.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Takes no action when the text changes. The challan number is set from
        /// txtInvNo_TextChanged instead.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Takes no action when the group box is entered.
        /// </summary>
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the same recalculation as CurrentCellChanged, so a cell edit updates the totals
        /// without moving the selection. Setting totals through InvoiceGridCalculate may raise this
        /// event again while blnGridChanged is set.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Deleting is blocked during an edit. Otherwise the row loaded into the entry
                // controls could be removed, leaving IntRow pointing at the wrong row.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    // Cancelling the event and keeping the row visible leaves the grid unchanged.
                    e.Row.Visible = true;
                    return;
                }

                long intRow = dataGridView1.Rows.Count;
                string StrSearch = "";
                // The item check uses the row being deleted, e.Row, so each selected row is
                // checked on its own.
                int intIndex = e.Row.Index;

                string StrItem = "";
                // Only item rows marked "I" can be deleted. Sub-total, charge and tax rows are
                // protected because the footer offsets in SetChargesAndTotal depend on them. A
                // null marker throws here, and the catch reports it.
                if (dataGridView1[10, intIndex].Value.ToString() == "I")
                {
                    StrSearch = "T";
                    // The logged name is the formatted value of the current cell, which may be a
                    // different cell from the row being deleted.
                    StrItem = dataGridView1.CurrentCell.FormattedValue.ToString();
                }

                if (StrSearch == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + StrItem);
                    // The confirmation handler gets this event's arguments, so choosing No there
                    // cancels this same deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Any row that is not an item row is silently kept.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // << Function to Delete Item >>
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }

        // << Function to Delete Item from GridView >>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // This handler runs while the row is still in the grid, before the deletion
                // finishes.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Choosing Yes recalculates while the deleted row is still present and
                        // sets DeleteFlag to "T". The row is then removed, and UserDeletedRow
                        // follows.
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            DeleteFlag = "T";
                        }
                        break;

                    case DialogResult.No:
                        // Cancelling the event keeps the row, and setting Visible keeps it shown.
                        // The if always holds because Cancel was just set.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // << Function to Sequence No on GridView >>
        public void Fill_SequenceNo()
        {
            try
            {
                // The count is read once before the loop. The loop only writes column 0, so the
                // count cannot change while it runs.
                long intGvId = dataGridView1.Rows.Count;
                for (int introw = 0; introw < intGvId; introw++)
                {
                    // The "T" test is implied by the "I" test inside it, so only rows marked "I"
                    // are numbered.
                    if (dataGridView1[10, introw].Value.ToString() != "T")
                    {
                        if (dataGridView1[10, introw].Value.ToString() == "I")
                        {
                            dataGridView1[0, introw].Value = introw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // This runs after the row is gone, so the numbers match the rows that remain.
                Fill_SequenceNo();
                // TextboxFalg is set to "Y" before txtTotal_TextChanged may be called, so that
                // handler sees the flag already set.
                TextboxFalg = "Y";
                // txtTotal_TextChanged is called directly only when the total reads exactly "0".
                // In that case the text may not change again, so the event would not fire on its
                // own.
                if (txtTotal.Text == "0")
                {
                    txtTotal_TextChanged(sender, e);
                }
                // The entry textboxes are cleared so that no values from the deleted row stay in
                // them.
                Clear_GridTextBoxes();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

/*
 * Copies the invoice grid's footer rows into the ObjInvoice fields and moves item rows of that
 * grid back into the entry controls for editing. SetChargesAndTotal reads the final 33 rows by
 * counting back from Rows.Count, taking each row's description from column 3 and its amount from
 * column 35. For each charge and tax row it calls SetChargesPerc, which packs that row's rate
 * settings into one comma-separated string. The CurrentCellChanged handler recalculates the grid
 * only while blnGridChanged is set, then shows the last row's columns 28 and 35 in txtP and
 * txtTotal. Each non-empty method catches its own exceptions, shows the message and writes it to
 * the exception log.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using ObbeNix;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceForFactory : System.Windows.Forms.Form
    {
        /// <summary>
        /// The footer is read at fixed offsets from the end. Rows.Count-33 is TotalAmt01, -32 to
        /// -28 are Charges01-05, -27 is TotalAmt02, -26 to -22 are Tax01-05, -21 is TotalAmt03, -20
        /// to -16 are Charges06-10, -15 is TotalAmt04, -14 to -10 are Tax06-10, -9 is TotalAmt05,
        /// -8 to -4 are Charges11-15, -3 is TotalAmt06, -2 is RoundOff and -1 is BillAmt. With 40
        /// rows, rows 7 to 39 are footer and rows 0 to 6 are items. A grid with fewer than 33 rows
        /// gives a negative index and lands in the catch. Inserting a footer row shifts every
        /// offset.
        /// </summary>
        private void SetChargesAndTotal()
        {
            //Getting the End or last Column of the Invoice to Know all the charges , Total and RoundOff value by Users
            try
            {
                // When an amount cell is null, the explicit checks store 0. Where a cell is read
                // with a plain ToString, a null value throws instead. Control then jumps to the
                // catch, so the fields assigned before that row keep their new values and every
                // later ObjInvoice field keeps its old one.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Description cells in column 3 are read with a plain ToString, so every charge
                // and tax row must hold some value there.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value?.ToString());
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
                // Subtotal rows such as TotalAmt02 store only an amount. SetChargesPerc is called
                // just for the charge and tax rows in between.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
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
                // From Tax04 onward, every amount cell, subtotal, round-off and bill amount is
                // read without a null check.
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
                // TotalAmt04 sits between the Charges06-10 block and the Tax06-10 block. The six
                // TotalAmt rows split the footer into blocks of five.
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
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                // The last two rows hold the round-off and the bill amount. The bill amount is the
                // same last-row column 35 value that the CurrentCellChanged handler copies into
                // txtTotal.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // The log line joins the form's Name, the running method's name, the exception
                // message and its Source. The same text is shown to the user and written through
                // Program.oGlobal.objLog, and the method then returns with ObjInvoice partly
                // updated.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //------Purpose : Combining all the columns in make of one text used in the SetChargesAndTotalMethod
        private string SetChargesPerc(int intRow)
        {
            // The returned string has five fields in a fixed order: column 31 text, column 5
            // value, parsed rate, column 2 text and a command character. SetChargesAndTotal stores
            // it as-is in the matching Perc field.
            try
            {
                string ChargesDesc = "";
                double ChargesValue;
                double ChargesPerc;

                // Column 31 is read with a plain ToString, so a null cell throws and the method
                // returns null.
                ChargesDesc = dataGridView1[31, intRow].Value.ToString();
                
                // A null column 5 cell becomes 0. Otherwise the text must parse as a double, or
                // the method fails.
                if (dataGridView1[5, intRow].Value == null)
                {
                    ChargesValue = 0;
                }
                else
                {
                    ChargesValue = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                string strCommand;
                string strFormula;
                string strPercValue;


                // A null formula becomes the empty string, which the length tests below map to
                // rate 0 and command "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strFormula = "";
                    ChargesPerc = 0;
                }
                else
                {
                    strFormula = dataGridView1[34, intRow].Value.ToString();
                }
                // Column 2 is copied through as text with no parsing. It must not be null.
                strPercValue = dataGridView1[2, intRow].Value.ToString();
                strCommand = " ";
                // Both ChargesPerc and strCommand are reset here whatever the null check set, and
                // each branch below assigns them again.
                ChargesPerc = 0;
                string strFlag;


                // A formula longer than one character ending in *, x, X, % or = keeps that
                // character as the command and parses the part before it. For example, "18%" gives
                // rate 18 with command "%", and "2.5x" gives 2.5 with "x". Any other ending parses
                // the whole text with command "#", so "150" gives 150 with "#".
                if (strFormula.Length > 1)
                {
                    strFlag = strFormula.Substring(strFormula.Length - 1, 1);
                    // The single bar is the non-short-circuit OR on bools. All five comparisons
                    // run, but the result is the same as with ||.
                    if (strFlag == "*" | strFlag == "x" | strFlag == "X" | strFlag == "%" | strFlag == "=")
                    {
                        strCommand = strFlag;
                        // A formula such as "%x" leaves a non-numeric prefix, so double.Parse
                        // throws and the method returns null.
                        ChargesPerc = double.Parse(strFormula.Substring(0, strFormula.Length - 1));
                    }
                    else
                    {
                        strCommand = "#";
                        ChargesPerc = double.Parse(strFormula.ToString());
                    }
                }
                else if (strFormula.Length == 1)
                {
                    ChargesPerc = double.Parse(strFormula);
                    strCommand = "#";
                }
                else
                {
                    ChargesPerc = 0;
                    strCommand = "#";
                }

                string strBlank;
                // Example: column 31 "Freight", column 5 empty, formula "5%" and column 2 "P" give
                // "Freight,0,5,P,%". The doubles are formatted with the current culture's
                // ToString.
                strBlank = ChargesDesc + "," + ChargesValue + "," + ChargesPerc + "," + strPercValue + "," + strCommand;
                return strBlank;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // After logging, a null is returned. The caller stores it as that row's Perc value
                // and carries on with the next row.
                return null;
            }
        }






        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing asks for confirmation first. Answering No keeps the form open with
                // everything unchanged.
                DialogResult selection = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (selection == DialogResult.No) return;

                // Both branches call Close, so after a Yes the form closes whatever SaveFlag
                // holds.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every keystroke in txtInvNo reruns this lookup. An empty box asks for invoice
                // number 0.
                Int32 InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // Text that is not a whole number within Int32 range throws. The message is
                    // shown and txtInvoiceNo keeps its previous text.
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The formatted number comes from the invoice data layer and replaces
                // txtInvoiceNo's text completely.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // ^ To Update the Grid Calculation on Current Cell changed Event
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is true. This handler reads the
                // flag but never clears it, so every later cell move also recalculates until other
                // code resets it.
                if (blnGridChanged == true)
                {
                    // InvoiceGridCalculate gets the grid by reference along with the mode "F". The
                    // reads below rely on it having refreshed the last row.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intR = dataGridView1.Rows.Count;
                    // The last row is the bill-amount footer row. Its column 28 goes to txtP and
                    // its column 35 to txtTotal, and a null in either throws into the catch.
                    txtP.Text = dataGridView1[28, intR - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intR - 1].Value.ToString();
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
        /// Purpose : When Item is presented into Grid and  Double click on Grid,
        /// will copy particular Item values into Items Combo Box
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                System.Windows.Forms.DataGridViewRow CurrRow = new System.Windows.Forms.DataGridViewRow();
                // The new row object is replaced at once by CurrentRow. When no row is current,
                // the Index reads below throw and the catch reports it.
                CurrRow = this.dataGridView1.CurrentRow;
                // Only rows with a non-empty column 10 are considered. Rows without it are left
                // alone, and nothing changes.
                if (dataGridView1[10, CurrRow.Index].Value != null && dataGridView1[10, CurrRow.Index].Value.ToString() != "")
                {
                    // A row is loaded only when column 10 is exactly "I" and column 1 has no
                    // capital 'T'. For example, a row marked "I" whose column 1 reads "T1" is
                    // skipped.
                    if (dataGridView1[1, CurrRow.Index].Value.ToString().Contains('T') == false && dataGridView1[10, CurrRow.Index].Value.ToString() == "I")
                    {
                        // IntRow keeps the row index, and GrpId is parsed from column 2, which
                        // must hold an integer.
                        IntRow = CurrRow.Index;
                        GrpId = int.Parse(dataGridView1[2, CurrRow.Index].Value.ToString());
                        string Group = dataGridView1[3, CurrRow.Index].Value.ToString();
                        cmbGroup.Text = Group.ToString();
                        // Columns 4 and 6 must hold integers for int.Parse. Columns 5 and 7 supply
                        // the matching display text for alstItem and alstBags.
                        int ItemId = int.Parse(dataGridView1[4, CurrRow.Index].Value.ToString());
                        string ItemName = dataGridView1[5, CurrRow.Index].Value.ToString();
                        alstItem.SelText = ItemName.ToString();
                        alstItem.SelId = ItemId;
                        alstBags.SelId = int.Parse(dataGridView1[6, CurrRow.Index].Value.ToString());
                        alstBags.SelText = dataGridView1[7, CurrRow.Index].Value.ToString();
                        txtBagsItem.Text = dataGridView1[8, CurrRow.Index].Value.ToString();
                        cmbstck.Text = dataGridView1[9, CurrRow.Index].Value.ToString();
                        txtItemRemarks.Text = dataGridView1[21, CurrRow.Index].Value.ToString();
                        txtitemremarks2.Text = dataGridView1[22, CurrRow.Index].Value.ToString();
                        // Column 28 goes to txtPcs, the same column the footer's last row shows in
                        // txtP. Column 34 goes to txtRate.
                        txtPcs.Text = dataGridView1[28, CurrRow.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, CurrRow.Index].Value.ToString();
                        // Flag is set to "E" only after every control has been filled. If any cell
                        // read throws first, Flag keeps its earlier value.
                        Flag = "E";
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

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The caption changes to "Edit" before the row is checked. A double-click on a
                // non-item row therefore still relabels btnAdd while Flag stays unchanged.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The Load event of alstTrasport runs no code here.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changes to txtChallanNo's text run no code here.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }
    }
}

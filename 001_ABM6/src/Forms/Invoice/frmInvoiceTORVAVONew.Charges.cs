/*
 * Copies invoice figures from the grid into the invoice object and handles the form's grid, number
 * and close events. SetChargesAndTotal reads a fixed block of summary rows at the bottom of
 * dataGridView1 into ObjInvoice's subtotal, charge, tax, round-off and bill fields. For each
 * charge or tax row it calls SetChargesPerc, which packs that row's sign, basic value, formula
 * number, type and formula symbol into one comma-separated string. The current-cell handler
 * recalculates the grid and shows the last row's values in text boxes. Double-clicking an item row
 * loads it back into the entry controls in edit mode. Errors are logged with the form and method
 * name; most handlers also show them in a message box, while SetChargesAndTotal rethrows.
 */
using System;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using System.Reflection;
using System.Linq;
using MySql.Data;
using ObbeNix;
using System.Windows.Forms.DataVisualization;
using CrystalDecisions.Shared;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVONew : Form
    {
        /// <summary>
        /// Copies the summary rows at the bottom of the grid into ObjInvoice, with descriptions
        /// from column 3 and amounts from column 35. Rows are counted back from the end, so the
        /// block always starts 33 rows above the last row, however many item rows come before it.
        /// With 40 rows, TotalAmt01 is read from row 7 and BillAmt from row 39. The grid must hold
        /// at least 33 rows; with fewer, the row index is negative and the copy fails at the first
        /// read.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Row Count-33 holds the first subtotal; an empty amount cell is stored as 0
                // instead of being converted.
                if ((dataGridView1[35, dataGridView1.Rows.Count - 33].Value) == null )
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01  = 0;
                }
                else
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Charges 1 to 5 use rows Count-32 to Count-28. Each description cell must hold a
                // value, because ToString on an empty cell throws and ends the copy.
                this.ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc never throws to this caller; on failure it logs, shows a message
                // and returns null. This field can therefore become null while the copy goes on.
                this.ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Same empty-to-0 rule as the if/else blocks, written as a conditional expression.
                this.ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                this.ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                this.ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if ((dataGridView1[35, dataGridView1.Rows.Count - 31].Value) == null)
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }


                this.ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                this.ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if ((dataGridView1[35, dataGridView1.Rows.Count - 30].Value) == null)
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                this.ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                this.ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if ((dataGridView1[35, dataGridView1.Rows.Count - 29].Value) == null)
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                this.ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                this.ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if ((dataGridView1[35, dataGridView1.Rows.Count - 28].Value) == null)
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // The second subtotal sits right after charge 5. Its amount is converted without
                // an empty check, so this cell must hold a value.
                this.ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());


                // Taxes 1 to 5 use rows Count-26 to Count-22. Only taxes 1 to 3 map an empty
                // amount cell to 0; taxes 4 and 5 need a value.
                this.ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                this.ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if ((dataGridView1[35, dataGridView1.Rows.Count - 26].Value) == null)
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                this.ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                this.ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if ((dataGridView1[35, dataGridView1.Rows.Count - 25].Value) == null)
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                this.ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                this.ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if ((dataGridView1[35, dataGridView1.Rows.Count - 24].Value) == null)
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                this.ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                this.ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // This amount is converted directly, so an empty cell throws here and the catch
                // below runs.
                this.ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                this.ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                this.ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                this.ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // The third subtotal is at Count-21, and charges 6 to 10 follow at Count-20 to
                // Count-16. From here on, every amount cell must hold a number.
                this.ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());


                this.ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                this.ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                this.ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());


                this.ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                this.ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                this.ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                this.ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                this.ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                this.ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                this.ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                this.ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                this.ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                this.ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                this.ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                this.ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());


                // The fourth subtotal is at Count-15, and taxes 6 to 10 follow at Count-14 to
                // Count-10.
                this.ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                this.ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                this.ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                this.ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                this.ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                this.ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                this.ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                this.ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                this.ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                this.ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                this.ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                this.ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                this.ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                this.ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                this.ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                this.ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                // The fifth subtotal is at Count-9, and charges 11 to 15 follow at Count-8 to
                // Count-4.
                this.ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());


                this.ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                this.ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                this.ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                this.ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                this.ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                this.ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                this.ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                this.ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                this.ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                this.ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                this.ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                this.ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                this.ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                this.ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                this.ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // The sixth subtotal is at Count-3, just above the round-off and bill rows.
                this.ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());


                this.ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                this.ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // Any exception stops the copy at that row. Fields set before it keep their new
                // values and later fields keep their old ones, so the exception is logged and
                // passed on to Set_DataObject, and the save stops with one message.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Builds the packed charge string for one summary row in the order sign, basic value,
        /// formula number, type, formula symbol. Example: sign "+", basic value 100, type "C" and
        /// formula "12.5%" give "+,100,12.5,C,%". Any exception is logged and shown, and the method
        /// returns null instead of throwing.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 must hold a value; an empty cell throws and leads to a null return.
                string aSign = dataGridView1[31, intRow].Value.ToString();   //Value sign + or -
                double bValue;
                // An empty basic-value cell in column 5 counts as 0; a non-numeric one throws.
                if ((dataGridView1[5, intRow].Value) == null)
                {
                    bValue = 0;
                }
                else
                {
                    bValue = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());   // Basic charges vaule
                }
                double cSetup;
                string cpercentMulplier;
                if ((dataGridView1[34, intRow].Value) == null)//Value Basic charges formula ex, 10, 12.5% or 100*
                {
                    cpercentMulplier = "";
                    cSetup = 0;
                }
                else
                {
                    cpercentMulplier = dataGridView1[34, intRow].Value.ToString();
                }
                string dpercentMultS;
                // Column 2 supplies the type part of the result and must not be empty.
                string ddtype = dataGridView1[2, intRow].Value.ToString();
                dpercentMultS = " ";
                cSetup = 0;


                // for 2nd part of value.
                string pmcharman;
                // A formula of two or more characters whose last character is *, x, X, % or = is
                // split: that character becomes the symbol and the rest is parsed as the number,
                // so "100*" gives 100 and "*". Any other last character keeps the whole text as
                // the number with symbol "#", so "10" gives 10 and "#".
                if (cpercentMulplier.Length > 1)
                {
                    pmcharman = cpercentMulplier.Substring(cpercentMulplier.Length - 1, 1);
                    if (pmcharman == "*" || pmcharman == "x" || pmcharman == "X" || pmcharman == "%" || pmcharman == "=")
                    {
                        dpercentMultS = pmcharman;
                        // The text before the symbol must parse as a double; "%%" throws and the
                        // method returns null.
                        cSetup = Double.Parse(cpercentMulplier.Substring(0, cpercentMulplier.Length - 1));
                    }
                    else
                    {
                        dpercentMultS = "#";
                        cSetup = Double.Parse(cpercentMulplier.ToString());
                    }
                }
                else if (cpercentMulplier.Length == 1)
                {
                    cSetup = Double.Parse(cpercentMulplier);
                    dpercentMultS = "#";
                }
                else
                {
                    // An empty formula cell gives number 0 and symbol "#".
                    cSetup = 0;
                    dpercentMultS = "#";
                }
                //charges perce Sign , basic charges Value , extra charges Value, Charges Type, extra charges formula,
                string SChargesPerc = aSign + "," + bValue + "," + cSetup + "," + ddtype + "," + dpercentMultS;
                // The doubles are joined with their default ToString, which follows the current
                // culture, so the decimal separator in the packed string can change with the
                // machine's settings.
                return SChargesPerc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Closes the form, after a Yes/No prompt when the company INI's Common section has
        /// CloseWindowProbing reading "T". The call passes "T" as its fourth argument. Choosing No
        /// returns without closing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Any answer other than No falls through to the close below.
                    if (dialogResult != DialogResult.No)
                    {

                    }
                    else
                        return;
                }
                
                // Both SaveFlag cases end in Close(), so the mode does not change the outcome
                // here.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    
                    Close();
                }
                else {

                    
                    Close();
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
        /// Runs on every change to txtInvNo and fills the invoice, bale and challan boxes from it.
        /// Empty text counts as 0. Non-numeric text makes Convert.ToInt32 throw; the error is shown
        /// and logged, and the other three boxes keep their previous text.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int tempInvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    tempInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // GetInvoiceNumber is called on every keystroke, and its result becomes both the
                // invoice number and the bale number.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(tempInvNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // The challan number takes the parsed integer, so leading zeros are dropped: "007"
                // gives "7".
                txtChallanNo.Text = tempInvNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid each time the current cell moves, but only while blnGridChanged is
        /// true. The flag is not cleared here, so recalculation repeats on every cell move until
        /// other code resets it.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref with "F". The last row is read only afterwards, so
                    // the text boxes show the values left by this call.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int rCount = dataGridView1.Rows.Count;
                    // Columns 28 and 35 of the last row are copied to txtP and txtTotal. Both
                    // cells must hold values, or ToString throws and the error is shown.
                    txtP.Text = dataGridView1[28, rCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rCount - 1].Value.ToString();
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
        /// Loads the grid's current row into the item entry controls for editing. A row is loaded
        /// only when column 10 is exactly "I" and column 1 contains no 'T'. For other rows nothing
        /// changes, and Flag keeps its old value. With no current row, the index lookup throws, and
        /// the error is shown and logged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                // A null or empty column 10 stops the fill before column 1 is read.
                if ((dataGridView1[10, dr.Index].Value) != null && (dataGridView1[10, dr.Index].Value).ToString()!="")
                {
                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow keeps the grid index of the loaded row. It is set before any
                            // parsing, so it changes even if a later cell fails.
                            IntRow = dr.Index;
                            // Column 2 must hold an integer. If int.Parse throws, the fill stops
                            // part way and keeps the controls set so far.
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());

                            string g1 = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = g1.ToString();
                            // alstItem gets the same group text as cmbGroup together with the id
                            // parsed from column 2. It then gets the item id from column 4 and the
                            // name from column 5.
                            alstItem.SelGroup = g1.ToString();
                            alstItem.SelGroupId = GrpId;

                            int id = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string itemName = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = itemName.ToString();
                            alstItem.SelId = id;

                            #region fill detail
                            txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            // Column 31 "P" shows PCS; any other non-empty value, including an
                            // empty string, shows MTRS, while a null cell throws.
                            if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text ="PCS"; 
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS"; 
                            }
                            // Column 34 supplies the rate shown in txtRate.
                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            // To Tell User that it is Edit Mode
                            Flag = "E";
                            #endregion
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

        /// <summary>
        /// Sets the Add button caption to Edit and then loads the current row. The caption changes
        /// before the row checks, so it reads Edit even when the double-clicked row is not an item
        /// row and nothing is loaded.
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
    
    
    }
}

/*
 * Copies the invoice grid's footer of charges, taxes, subtotals, round off and bill amount into
 * ObjInvoice, and handles form events for closing, entry-number changes, grid recalculation and
 * loading a grid row into the edit fields. SetChargesAndTotal reads the footer by fixed offsets
 * from the end of dataGridView1. For each charge or tax row it calls SetChargesPerc, which packs
 * that row's type, base amount, rate and operator into a comma string. The grid, ObjInvoice,
 * blnGridChanged, IntRow, Flag and LogMessage are form state that these methods read and write.
 * Each non-empty method catches its own exceptions, shows the message and writes it to the
 * exception log, so a failure stops only that method partway.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Reflection;
using ABM6_Utilites;
using ObbeNix;
using ClassLibrary1;
using ABM6_Invoice.Defination;
namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceVALVIVEL : Form
    {
        #region Charges and Tax Of Invoice
        /// <summary>
        /// The footer of the grid is a fixed block of 33 rows at the end, read by offset from
        /// Rows.Count: TotalAmt01 at Count-33, Charges01-05 at -32 to -28, TotalAmt02 at -27,
        /// Tax01-05 at -26 to -22, TotalAmt03 at -21, Charges06-10 at -20 to -16, TotalAmt04 at
        /// -15, Tax06-10 at -14 to -10, TotalAmt05 at -9, Charges11-15 at -8 to -4, TotalAmt06 at
        /// -3, round off at -2 and bill amount at -1. Adding or removing a footer row shifts every
        /// mapping below.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Fields are assigned in footer order. An exception on any row leaves earlier
            // ObjInvoice fields already updated and later ones holding their previous values, and
            // the catch below reports it and returns normally.
            try
            {
                // Indexer order is [column, row], with amounts read from column 35 and
                // descriptions from column 3 throughout the footer. A grid with fewer than 33 rows
                // makes this row index negative, and the indexer throws
                // ArgumentOutOfRangeException before any field is set.
                if ((dataGridView1[35, (dataGridView1).Rows.Count - 33].Value) == null)
                {
                    // Storing 0 instead of leaving the field alone means a blank subtotal always
                    // overwrites whatever the field held before.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(
                        (dataGridView1[35, (dataGridView1).Rows.Count - 33].Value).ToString());
                }
                // Descriptions have no null check. A null cell in column 3 throws
                // NullReferenceException here, and the catch stops the whole copy at this row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 32]).Value.ToString();
                // SetChargesPerc reports its own errors and then returns null. A bad rate in this
                // row therefore leaves the Perc field null while the amounts that follow are still
                // copied.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc((dataGridView1).Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 32]).Value);

                ObjInvoice.Charges02Desc__IM_Charges02Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 31]).Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc((dataGridView1).Rows.Count - 31);
                if ((dataGridView1[35, (dataGridView1).Rows.Count - 31]).Value==null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt=0;
                }
                else
	            {
                ObjInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 31]).Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 30]).Value.ToString();
                // Each Perc field holds the packed string from SetChargesPerc, not a number, for
                // example "C,1000,18,Freight,%".
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc((dataGridView1).Rows.Count - 30);
                if ((dataGridView1[35, (dataGridView1).Rows.Count - 30]).Value==null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 30]).Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 29]).Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc((dataGridView1).Rows.Count - 29);
                if ((dataGridView1[35, (dataGridView1).Rows.Count - 29]).Value==null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt=0;
                }
                else
                {
                ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 29]).Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 28]).Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc((dataGridView1).Rows.Count - 28);
                if ((dataGridView1[35, (dataGridView1).Rows.Count - 28]).Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 28]).Value.ToString());
                }
                // Subtotal rows go through ToString with no null check. An empty TotalAmt02 cell
                // throws here and leaves every tax field, later charge field and the bill amount
                // unchanged.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 27]).Value.ToString());

                // Tax rows follow the same pattern as charge rows: description from column 3,
                // packed rate string from SetChargesPerc, amount from column 35.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 26]).Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc((dataGridView1).Rows.Count - 26);
                if ((dataGridView1[35, (dataGridView1).Rows.Count - 26]).Value==null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                ObjInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 26]).Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 25]).Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc((dataGridView1).Rows.Count - 25);
                if ((dataGridView1[35, (dataGridView1).Rows.Count - 25]).Value==null)
	            {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;	 
	            }
                else
                {
                ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 25]).Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 24]).Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc((dataGridView1).Rows.Count - 24);
                if ((dataGridView1[35, (dataGridView1).Rows.Count - 24]).Value==null)
	            {
		                ObjInvoice.Tax03Amt__IM_Tax03Amt = 0 ;
	            }
                else
                {
                ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 24]).Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 23]).Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc((dataGridView1).Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 23]).Value);

                ObjInvoice.Tax05Desc__IM_Tax05Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 22]).Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc((dataGridView1).Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 22]).Value);

                // TotalAmt03 at Count-21 closes the first tax block and, like the other subtotals,
                // throws on a null cell.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 21]).Value.ToString());

                // The second charge block runs from Count-20 to Count-16. With 50 grid rows,
                // Charges06 is row 30 and Charges10 is row 34.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 20]).Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc((dataGridView1).Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 20]).Value);

                ObjInvoice.Charges07Desc__IM_Charges07Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 19]).Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc((dataGridView1).Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 19]).Value);

                ObjInvoice.Charges08Desc__IM_Charges08Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 18]).Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc((dataGridView1).Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 18]).Value);

                ObjInvoice.Charges09Desc__IM_Charges09Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 17]).Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc((dataGridView1).Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 17]).Value);

                ObjInvoice.Charges10Desc__IM_Charges10Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 16]).Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc((dataGridView1).Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 16]).Value);

                // TotalAmt04 at Count-15 is row 35 when the grid has 50 rows, directly after
                // Charges10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 15]).Value.ToString());

                // The second tax block runs from Count-14 to Count-10, which is rows 36 to 40 when
                // the grid has 50 rows.
                ObjInvoice.tax06Desc__IM_Tax06Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 14]).Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc((dataGridView1).Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 14]).Value);

                ObjInvoice.tax07Desc__IM_Tax07Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 13]).Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc((dataGridView1).Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 13]).Value);

                ObjInvoice.tax08Desc__IM_Tax08Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 12]).Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc((dataGridView1).Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 12]).Value);

                ObjInvoice.tax09Desc__IM_Tax09Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 11]).Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc((dataGridView1).Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 11]).Value);

                ObjInvoice.tax10Desc__IM_Tax10Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 10]).Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc((dataGridView1).Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 10]).Value);

                // TotalAmt05 at Count-9 separates the second tax block from the last charge block.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 9]).Value.ToString());

                // The last charge block runs from Count-8 to Count-4, which is rows 42 to 46 when
                // the grid has 50 rows.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 8]).Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc((dataGridView1).Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 8]).Value);

                ObjInvoice.Charges12Desc__IM_Charges12Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 7]).Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc((dataGridView1).Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 7]).Value);

                ObjInvoice.Charges13Desc__IM_Charges13Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 6]).Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc((dataGridView1).Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 6]).Value);

                ObjInvoice.Charges14Desc__IM_Charges14Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 5]).Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc((dataGridView1).Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 5]).Value);

                ObjInvoice.Charges15Desc__IM_Charges15Desc = 
                    (dataGridView1[3, (dataGridView1).Rows.Count - 4]).Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc((dataGridView1).Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 4]).Value);

                // The final three rows are read without null checks. An empty cell among them
                // throws after all charges and taxes have already been stored.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 3]).Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 2]).Value.ToString());
                // BillAmt comes from column 35 of the last grid row, the same cell that
                // dataGridView1_CurrentCellChanged shows in txtTotal.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(
                    (dataGridView1[35, (dataGridView1).Rows.Count - 1]).Value.ToString());
            }
            catch (Exception ex)
            {
                // This log message, shown to the user and written to the exception log, is the
                // same in every handler of this form.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user
                // dismisses the message.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Packs one footer row into the string "ChargeTax,Amount,Value,description,oper".
        /// ChargeTax comes from column 31, Amount from column 5, the entered rate from column 34
        /// and the description from column 2.
        /// </summary>
        string SetChargesPerc(int intRow)
        {
            // Any failure, such as a null cell in column 31 or 2 or a rate that double.Parse
            // rejects, is caught below and yields null instead of a string.
            try
            {
                // ChargeTax has no null check. Only the Amount cell and the rate cell are allowed
                // to be empty.
                string ChargeTax = (dataGridView1[31, intRow]).Value.ToString();
                double Amount = (((dataGridView1[5, intRow]).Value)==null)?0:System.Convert.ToDouble(
                    (dataGridView1[5, intRow]).Value.ToString());
                double Value;
                string strValue;
                // A null rate cell is treated like an empty entry, which later gives Value 0 and
                // oper "#".
                if ((((dataGridView1[34, intRow]).Value)==null))
                {
                    strValue = "";
                    Value = 0.0;
                }
                else
                {
                    strValue = (dataGridView1[34, intRow]).Value.ToString();
                }
                string oper;
                // The description comes from column 2, which is a different cell from the column 3
                // text that SetChargesAndTotal stores in the Desc fields.
                string description = (dataGridView1[2, intRow]).Value.ToString();
                oper = " ";
                Value = 0;
                // A trailing *, x, X, % or = is split off as the operator. For example "18%" gives
                // Value 18 and oper "%", and "250" gives Value 250 and oper "#".
                if (strValue.Length > 1)
                {
                    string lastoper;
                    // Only the last character is examined. For example "12.5%" gives lastoper "%",
                    // and "12.5" is then parsed.
                    lastoper = ((strValue.Substring(strValue.Length - 1, 1)));
                    // The bitwise | evaluates every comparison, but on bools it gives the same
                    // result as ||.
                    if (lastoper == "*" | lastoper == "x" | lastoper == "X" | lastoper == "%" | lastoper == "=")
                    {
                        oper = lastoper;
                        // Everything before the operator must be numeric. "%%" leaves "%" for
                        // double.Parse, which throws FormatException, and the method returns null.
                        Value = double.Parse(strValue.Substring(0, strValue.Length - 1));
                    }
                    else
                    {
                        oper = "#";
                        // With no operator the whole entry is parsed, so text such as "5a" throws
                        // FormatException.
                        Value = double.Parse(strValue.ToString());
                    }
                }
                else if (strValue.Length == 1)
                {
                    // A single character is parsed directly. A lone "%" or "x" therefore throws
                    // instead of being read as an operator, while "7" gives Value 7.
                    Value = double.Parse((strValue));
                    oper = "#";
                }
                else
                {
                    // An empty entry gives rate 0 with the operator "#".
                    Value = 0;
                    oper = "#";
                }
                // Numbers are joined with their current-culture ToString. For example, ChargeTax
                // "C", Amount 1000, entry "18%" and description "Freight" give
                // "C,1000,18,Freight,%".
                string PercCharge = ChargeTax + ","+ Amount +  "," + Value+","+description+"," + oper;
                return PercCharge;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null hands the caller a null Perc value, which SetChargesAndTotal
                // stores before moving on to the next field.
                return null;
            }

        }
        #endregion
        #region Cancel Button

        /// <summary>
        /// Asks for confirmation when the company INI setting requires it, then closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The close prompt is shown unless the company INI sets CloseWindowProbing to
                // something other than "T". A missing key defaults to "T", so the prompt appears.
                if ((INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T")) == "T")
                {
                    // The prompt has only Yes and No buttons, so result1 is one of those two
                    // values.
                    DialogResult result1 = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Only an explicit No cancels the close. A Yes answer falls through to Close.
                    if (!(result1 == DialogResult.No))
                    {
                        
                    }
                    else 
                        return;
                }
                // Both branches close the form, so SaveFlag does not change what happens here.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Invoice No

        /// <summary>
        /// Keeps the three numbers in step with the entry number. An empty box uses entry 0, and
        /// non-numeric text throws and is reported by the handler.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            // This runs on every text change, so each keystroke fetches a new invoice number from
            // Program.ObjInvoiceDL.
            try
            {
                // Starting at 0 means that clearing the box requests the number for entry 0
                // instead of blanking the three fields.
                int intEntryNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // Convert.ToInt32 throws FormatException on non-digits and OverflowException
                    // above Int32.MaxValue. In both cases none of the three boxes is changed.
                    intEntryNo = System.Convert.ToInt32(txtInvNo.Text);
                }
                // The invoice number has to be set first because the bale number is copied from it
                // on the next line.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intEntryNo);
                // For example, entry "15" puts the string returned by GetInvoiceNumber(15) into
                // both txtInvoiceNo and txtBaleNo, and puts "15" into txtChallanNo.
                txtBaleNo.Text = (txtInvoiceNo.Text).ToString();
                // The challan number is the raw entry number, not the formatted invoice number.
                txtChallanNo.Text = intEntryNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Events under Grid This code is Used for calculation purpose
        /// <summary>
        /// Recalculation runs only while blnGridChanged is true, so moving between cells of an
        /// unchanged grid does no work.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is read but not cleared here, so while it stays true every cell move
                // repeats the full grid calculation.
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref with the argument "F", and the two text boxes
                    // below show whatever this call leaves in the last row.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // The totals are read only after InvoiceGridCalculate has run, from the last
                    // grid row: pieces in column 28 and amount in column 35.
                    int rowIndex = ( dataGridView1).Rows.Count;
                    // An empty grid gives rowIndex 0, so index -1 throws
                    // ArgumentOutOfRangeException. A null total cell throws on ToString. The catch
                    // reports both.
                    txtP.Text = (dataGridView1[28, rowIndex - 1].Value).ToString();
                    txtTotal.Text = (dataGridView1[35, rowIndex - 1].Value).ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Row Double Click 
        /// <summary>
        /// Loads the current row into the edit fields, but only for item lines. The row needs
        /// column 10 equal to "I", and column 1 must not contain 'T'.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow selectedRow = new DataGridViewRow();
                // selectedRow ends up referring to CurrentRow. When no row is current, reading
                // .Index throws NullReferenceException, which the catch reports.
                selectedRow =dataGridView1.CurrentRow;
                // This null and empty check guards column 10 only. Column 1 and the other columns
                // read below throw if their cells are null.
                if (dataGridView1[10,selectedRow.Index].Value!=null && dataGridView1[10,selectedRow.Index].Value.ToString()!="")
                {
                    // Contains('T') is case-sensitive and matches anywhere in the text. A column 1
                    // value holding an uppercase T is skipped, while a lowercase t is not.
                    if (!dataGridView1[1,selectedRow.Index].Value.ToString().Contains('T'))
	                {
                        // Only the exact string "I" passes, so "i" or " I" loads nothing.
                        if ((dataGridView1[10, selectedRow.Index].Value.ToString()=="I"))
                        {
                            // IntRow and Flag "E" record which row is being edited. They are set
                            // only when the row actually loads.
                            IntRow=selectedRow.Index;
                            // IntRow is assigned before the int.Parse calls. A non-integer in
                            // column 2 or 4 leaves IntRow pointing at this row while Flag stays
                            // unchanged.
                            GrpId = int.Parse(dataGridView1[2, selectedRow.Index].Value.ToString());
                            string strGroup = dataGridView1[3, selectedRow.Index].Value.ToString();
                            // The group text and id are copied to cmbGroup and alstItem, and the
                            // item text and id to alstItem, so the selection matches the grid row.
                            cmbGroup.Text = strGroup.ToString();
                            alstItem.SelGroup = strGroup.ToString();
                            alstItem.SelGroupId = GrpId;
                            int intItemId = int.Parse(dataGridView1[4, selectedRow.Index].Value.ToString());
                            string strItemDesc = dataGridView1[5, selectedRow.Index].Value.ToString();
                            alstItem.SelText = strItemDesc.ToString();
                            alstItem.SelId = intItemId;
                            txtDesign.Text = (dataGridView1[7, selectedRow.Index].Value).ToString();
                            txtItemRemarks.Text = (dataGridView1[21, selectedRow.Index].Value).ToString();
                            txtTrnasBaleNo.Text = (dataGridView1[23, selectedRow.Index].Value).ToString();
                            // Pieces and meters are copied as raw cell text, so they appear
                            // exactly as stored in the grid.
                            txtPcs.Text =(dataGridView1[28,selectedRow.Index].Value).ToString();
                            txtMtrs.Text = (dataGridView1[29, selectedRow.Index].Value).ToString();
                            // Column 31 "P" means pieces. Any other value, including an empty one,
                            // is shown as MTRS.
                            if (dataGridView1[31, selectedRow.Index].Value.ToString()== "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text ="MTRS";
                            }
                            // Column 34 is the rate column that SetChargesPerc parses for footer
                            // rows. Here it is copied unparsed.
                            txtRate.Text = (dataGridView1[34, selectedRow.Index].Value).ToString(); 
                            // Flag is set last, only after every field has loaded without an
                            // exception.
                            Flag="E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Switches the add button to edit mode and loads the current row.
        /// Fill_Controls_From_GridView catches its own errors, so they are reported under that
        /// method's name and not this one.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button text changes to "Edit" even when the clicked row is not an item line
                // and nothing gets loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Transport

        /// <summary>
        /// Empty body, so raising this event performs no work.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        #endregion
        #region Challan Number

        /// <summary>
        /// Empty body, so this handler performs no work whenever it is raised.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion

    }
}

/*
 * Copies the totals, charge, tax, round-off and bill-amount rows at the bottom of the invoice grid
 * into ObjInvoice, and packs each such row's rate details into a comma-separated string. It also
 * picks GST rates for the chosen HSN code from its rate bands, builds the invoice number text from
 * an INI template, and resolves an item from a barcode. Remarks are picked from a keyword list
 * dialog, and the grid's data errors for null cells are suppressed. SetChargesAndTotal calls
 * SetChargesPerc once per charge and tax row, and the results are stored beside the amounts on
 * ObjInvoice. Most handlers catch exceptions and report them by message box and exception log
 * instead of letting them propagate.
 */
namespace ABM_6.Forms.Transaction {
    using ABM_6;
    using ABM_6.MDI;
    using Weldano;
    using ObbeNix;
    using ClassLibrary1;
    using Microsoft.VisualBasic;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Net.Mail;
    using System.Reflection;
    using System.Web.Script.Serialization;
    using System.Windows.Forms;

    public partial class frmInvoiceEntryNew : Form {

        #region  START OF  SET CHARGES AND TOTAL

        /// <summary>
        /// Reads a fixed footer of 33 rows counted back from the end of dataGridView1, so items
        /// must fill the rows above it. With 40 rows, Rows.Count - 0x21 is row 7 and the footer
        /// runs to row 39. From the top, the footer holds a total row, then five charge rows, a
        /// total, five tax rows, a total, five charge rows, a total, five tax rows, a total, five
        /// charge rows, a total, round-off and the bill amount. Column 3 gives each description and
        /// column 0x23 (35) each amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // The first footer row supplies pieces, metres and the first total. Pcs and Mtrs
                // are written only when their cell is non-null and non-empty, so otherwise
                // ObjInvoice keeps whatever it held before this call. TotalAmt01 falls back to 0
                // when the cell is null.
                if (dataGridView1[28, (dataGridView1.Rows.Count - 0x21)].Value != null && dataGridView1[28, (dataGridView1.Rows.Count - 0x21)].Value.ToString() != "")
                {
                    this.ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, (dataGridView1.Rows.Count - 0x21)].Value.ToString());
                }
                if (dataGridView1[0x1d, (dataGridView1.Rows.Count - 0x21)].Value != null && dataGridView1[0x1d, (dataGridView1.Rows.Count - 0x21)].Value.ToString() != "")
                {
                    this.ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[0x1d, (dataGridView1.Rows.Count - 0x21)].Value.ToString());
                }
                if (dataGridView1[0x23, (dataGridView1.Rows.Count - 0x21)].Value == null)
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
                }
                else
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x21)].Value.ToString());
                }
                // Charges 01 to 05 are at offsets 0x20 down to 0x1c (32 to 28). Charge 01's amount
                // has no null check. An empty cell there raises an exception that the catch
                // reports, and every field assigned after it keeps its previous value.
                this.ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x20)].Value.ToString();
                // SetChargesPerc packs the row's flag, rate, tax-on value, name and operator into
                // one string, for example "flag,0,18,name,%". It returns null if that row cannot
                // be read.
                this.ObjInvoice.Charges01Perc__IM_Charges01Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x20);
                this.ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x20)].Value.ToString());
                this.ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x1f)].Value.ToString();
                this.ObjInvoice.Charges02Perc__IM_Charges02Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x1f);
                // Only charges 02 to 05 and taxes 01 to 03 map a null amount cell to 0. The other
                // amounts are converted directly.
                if (dataGridView1[0x23, (dataGridView1.Rows.Count - 0x1f)].Value == null)
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x1f)].Value.ToString());
                }
                this.ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value.ToString();
                this.ObjInvoice.Charges03Perc__IM_Charges03Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[0x23, (dataGridView1.Rows.Count - 30)].Value == null)
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 30)].Value.ToString());
                }
                this.ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x1d)].Value.ToString();
                this.ObjInvoice.Charges04Perc__IM_Charges04Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x1d);
                if (dataGridView1[0x23, (dataGridView1.Rows.Count - 0x1d)].Value == null)
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x1d)].Value.ToString());
                }
                this.ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x1c)].Value.ToString();
                this.ObjInvoice.Charges05Perc__IM_Charges05Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x1c);
                if (dataGridView1[0x23, (dataGridView1.Rows.Count - 0x1c)].Value == null)
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x1c)].Value.ToString());
                }
                // Subtotal row after the first charge block, at offset 0x1b (27).
                this.ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x1b)].Value.ToString());
                // Taxes 01 to 05 are at offsets 0x1a down to 0x16 (26 to 22).
                this.ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x1a)].Value.ToString();
                this.ObjInvoice.Tax01Perc__IM_Tax01Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x1a);
                if (dataGridView1[0x23, (dataGridView1.Rows.Count - 0x1a)].Value == null)
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x1a)].Value.ToString());
                }
                this.ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x19)].Value.ToString();
                this.ObjInvoice.Tax02Perc__IM_Tax02Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x19);
                if (dataGridView1[0x23, (dataGridView1.Rows.Count - 0x19)].Value == null)
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x19)].Value.ToString());
                }
                this.ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x18)].Value.ToString();
                this.ObjInvoice.Tax03Perc__IM_Tax03Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x18);
                if (dataGridView1[0x23, (dataGridView1.Rows.Count - 0x18)].Value == null)
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
                }
                else
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x18)].Value.ToString());
                }
                this.ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x17)].Value.ToString();
                this.ObjInvoice.Tax04Perc__IM_Tax04Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x17);
                this.ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x17)].Value.ToString());
                this.ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x16)].Value.ToString();
                this.ObjInvoice.Tax05Perc__IM_Tax05Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x16);
                this.ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x16)].Value.ToString());
                // Subtotal row at offset 0x15 (21). Charges 06 to 10 follow at offsets 20 to 16.
                this.ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x15)].Value.ToString());
                this.ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value.ToString();
                this.ObjInvoice.Charges06Perc__IM_Charges06Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 20);
                this.ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 20)].Value.ToString());
                this.ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x13)].Value.ToString();
                this.ObjInvoice.Charges07Perc__IM_Charges07Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x13);
                this.ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x13)].Value.ToString());
                this.ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x12)].Value.ToString();
                this.ObjInvoice.Charges08Perc__IM_Charges08Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x12);
                this.ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x12)].Value.ToString());
                this.ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x11)].Value.ToString();
                this.ObjInvoice.Charges09Perc__IM_Charges09Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x11);
                this.ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x11)].Value.ToString());
                this.ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 0x10)].Value.ToString();
                this.ObjInvoice.Charges10Perc__IM_Charges10Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 0x10);
                this.ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 0x10)].Value.ToString());
                // Subtotal at offset 15. Taxes 06 to 10 follow at offsets 14 to 10.
                this.ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 15)].Value.ToString());
                this.ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value.ToString();
                this.ObjInvoice.Tax06Perc__IM_Tax06Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 14);
                this.ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 14)].Value.ToString());
                this.ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value.ToString();
                this.ObjInvoice.Tax07Perc__IM_Tax07Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 13);
                this.ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 13)].Value.ToString());
                this.ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value.ToString();
                this.ObjInvoice.Tax08Perc__IM_Tax08Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 12);
                this.ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 12)].Value.ToString());
                this.ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value.ToString();
                this.ObjInvoice.Tax09Perc__IM_Tax09Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 11);
                this.ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 11)].Value.ToString());
                this.ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value.ToString();
                this.ObjInvoice.Tax10Perc__IM_Tax10Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 10);
                this.ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 10)].Value.ToString());
                // Subtotal at offset 9. Charges 11 to 15 follow at offsets 8 to 4.
                this.ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 9)].Value.ToString());
                this.ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value.ToString();
                this.ObjInvoice.Charges11Perc__IM_Charges11Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 8);
                this.ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 8)].Value.ToString());
                this.ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value.ToString();
                this.ObjInvoice.Charges12Perc__IM_Charges12Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 7);
                this.ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 7)].Value.ToString());
                this.ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value.ToString();
                this.ObjInvoice.Charges13Perc__IM_Charges13Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 6);
                this.ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 6)].Value.ToString());
                this.ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value.ToString();
                this.ObjInvoice.Charges14Perc__IM_Charges14Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 5);
                this.ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 5)].Value.ToString());
                this.ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value.ToString();
                this.ObjInvoice.Charges15Perc__IM_Charges15Perc = this.SetChargesPerc(dataGridView1.Rows.Count - 4);
                this.ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 4)].Value.ToString());
                // The last three rows are the final subtotal, the round-off and the bill amount.
                // The bill amount is in the grid's last row.
                this.ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 3)].Value.ToString());
                this.ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 2)].Value.ToString());
                this.ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[0x23, (dataGridView1.Rows.Count - 1)].Value.ToString());

                // Account ids come from global settings rather than the grid: charge 11 uses
                // TCSAcc, taxes 07 to 10 use CESS, CGST, SGST and IGST, and round-off uses
                // RoundOffSales. They are set only when every grid read above succeeds.
                this.ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                this.ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                this.ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                this.ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                this.ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                this.ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;

                return;
            }
            catch (Exception ex)
            {
                // Each catch here builds the same text, with the form name, the method name, the
                // exception message and its source. It shows that text to the user and writes it
                // to the exception log, so the caller never sees the exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region  START OF CHARGES PERCENTAGE

        /// <summary>
        /// Returns "flag,rate,value,name,operator" for the footer row intRow, read from columns
        /// 0x1f (31), 5, 0x22 (34) and 2. It returns null when any step throws, after reporting the
        /// error. The numbers are joined with the default double-to-string conversion.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 0x1f and column 2 are converted with ToString without a null check, so a
                // null cell in either goes to the catch and yields null.
                string cTextFlag = dataGridView1[0x1f, intRow].Value.ToString();
                double cRateCalc;
                // A null rate cell counts as 0.
                if (dataGridView1[5, intRow].Value == null)
                {
                    cRateCalc = 0.0;
                }
                else
                {
                    cRateCalc = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double cValue;
                string strTaxOnCham;
                string cTaxOper;
                string cChargesName = dataGridView1[2, intRow].Value.ToString();

                // The " " and "#" set here are placeholders. The length checks below always
                // replace cTaxOper, so a null column 0x22 cell ends up as value 0 with operator
                // "#".
                if (dataGridView1[0x22, intRow].Value == null)
                {
                    strTaxOnCham = "";
                    cValue = 0.0;
                    cTaxOper = " ";
                }
                else
                {
                    strTaxOnCham = dataGridView1[0x22, intRow].Value.ToString();
                    cValue = 0.0;
                    cTaxOper = "#";
                }

                // A trailing *, x, X, % or = is split off as the operator and the rest is parsed
                // as the number. So "18%" gives value 18 with "%", and "2x" gives 2 with "x". Any
                // other text longer than one character is parsed whole with "#", so "12.5" gives
                // 12.5 with "#". Text that is not a number raises an exception, which makes the
                // method return null.
                if (strTaxOnCham.Length > 1)
                {
                    cTaxOper = strTaxOnCham.Substring(strTaxOnCham.Length - 1, 1);
                    if ((((cTaxOper == "*") | (cTaxOper == "x")) | (cTaxOper == "X")) | (cTaxOper == "%") | (cTaxOper == "="))
                    {
                        cTaxOper = cTaxOper;
                        cValue = double.Parse(strTaxOnCham.Substring(0, strTaxOnCham.Length - 1));
                    }
                    else
                    {
                        cTaxOper = "#";
                        cValue = double.Parse(strTaxOnCham.ToString());
                    }
                }
                else if (strTaxOnCham.Length == 1)
                {
                    // A single character is always parsed as a number, so a lone "%" throws
                    // instead of becoming an operator.
                    cValue = double.Parse(strTaxOnCham);
                    cTaxOper = "#";
                }
                else
                {
                    cValue = 0.0;
                    cTaxOper = "#";
                }
                // The parts are joined with commas in a fixed order, so any reader of the string
                // depends on both the order and the comma separator.
                return ((((cTextFlag + "," + cRateCalc + "," + cValue + "," + cChargesName + "," + cTaxOper))));
              }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion

        #region START OF HSN GRID

        private void alstHSNCode_ShowList()
        {
            // Places the HSN list 250 px right of and 150 px below gbWork's top-left corner, at
            // 420 × 350 px. It also hands the list the connection object Program.MyCmp2. Nothing
            // here opens the list.
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        #endregion

        #region START OF  HSN CODE SELECTED INDEX CHANGED
        /// <summary>
        /// Fills the GST rate boxes for the chosen HSN code from its rate bands. The three boxes
        /// are reset to "0" first, so when no band applies, or an exception is raised below, no
        /// stale rate from the previous code remains.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                // A SelId of 0 or less means no code is chosen, so the three rates stay at "0".
                if (alstHSNCode.SelId > 0 )
                {
                    // CGST and SGST apply when the party's state code is blank or equals the
                    // company's state code. Any other state code selects IGST.
                    bool isIGST = true;
                    if ((txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode))
                    {
                        isIGST = false;
                    }
                    DataTable DTHSN = new DataTable();
                    // Loads the rate bands of the selected HSN code into DTHSN, one row per band.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref DTHSN, alstHSNCode.SelId);
                    for (int I = 0; I < DTHSN.Rows.Count; I++)
                    {
                        double startRate = 0;
                        double endRate = 0;
                        double Rate = 0;
                        // The item rate is read again on each pass, and an empty box counts as 0.
                        // Band limits come from HT_StartRate and HT_EndRate. A limit that is not a
                        // number throws, and the catch reports it.
                        if (txtRate.Text != "")
                        {
                            Rate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        startRate = double.Parse(DTHSN.Rows[I]["HT_StartRate"].ToString());
                        endRate = double.Parse(DTHSN.Rows[I]["HT_EndRate"].ToString());
                        // The first band whose range holds the rate wins, and the break ends the
                        // search. Suppose the bands are 0–1000 and then 1001 with end 0. A rate of
                        // 500 stops at the first band. A rate of 1500 fails the first range and
                        // reaches the second band's endRate == 0 branch.
                        if (startRate <= Rate && endRate >= Rate)
                        {
                            if (isIGST == false)
                            {
                                // When chkIsIGST is checked, the Export columns are used instead
                                // of the normal ones. This holds in both the CGST/SGST and the
                                // IGST branch.
                                if (chkIsIGST.Checked == false)
                                {
                                    txtcgstper.Text = DTHSN.Rows[I]["HT_CGST"].ToString();
                                    txtsgstper.Text = DTHSN.Rows[I]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = DTHSN.Rows[I]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = DTHSN.Rows[I]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtIgstPer.Text = DTHSN.Rows[I]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = DTHSN.Rows[I]["HT_IGSTExport"].ToString();
                                }
                            }
                            break;
                        }
                        else if (endRate == 0)
                        {
                            // A band with endRate 0 applies whatever its start rate is, and it
                            // does not stop the loop. A later band that matches, or another
                            // open-ended band, overwrites these rates.
                            if (isIGST == false)
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtcgstper.Text = DTHSN.Rows[I]["HT_CGST"].ToString();
                                    txtsgstper.Text = DTHSN.Rows[I]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = DTHSN.Rows[I]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = DTHSN.Rows[I]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtIgstPer.Text = DTHSN.Rows[I]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = DTHSN.Rows[I]["HT_IGSTExport"].ToString();
                                }
                            }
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
        #endregion

        #region START OF CMBSALES SELECTED INDEX CHANGES

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each change of the selected sales account runs Get_InvNo again.
            Get_InvNo();
        }

        #endregion

        #region  START OF FILL COMBO SALES

        public void fill_comboSales1()
        {
            try
            {
                DataTable dt2 = new DataTable();
                // Loads the accounts for the current branch. The combo is bound only when rows
                // come back.
                ObjBranchDL.ReadAll_DataTable(ref dt2,Program.oGlobal.BranchId);
                if (dt2.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "BM_AccName";
                    cmbSales.ValueMember = "BM_AccId";
                    cmbSales.DataSource = dt2;
                }
                // Shows the first item as the text. If the combo has no items, Items[0] throws and
                // the empty catch swallows the error, leaving the combo blank.
                cmbSales.Text = cmbSales.GetItemText(cmbSales.Items[0]);
            }
            catch (Exception)
            {
            }

        }

        #endregion

        #region START OF GRID CALCUTAION

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // Every edit of the rate box, including each keystroke, runs Calcutaion_Total again.
            Calcutaion_Total();
        }

        #endregion

        #region START OF HSN GRID  ENTER

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            // Program.FormTypeFlag is a program-wide value. It keeps "HC", "I" or "C" from
            // whichever of these lists got focus last, until another Enter handler overwrites it.
            Program.FormTypeFlag = "HC";
        }

        #endregion

        #region START OF ITEM GRID ENTER

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        #endregion

        #region START OF ALSTCUSTOMER GRID ENTER

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }

        #endregion

        #region START OF DATAGRID ON DATA ERROR

        /// <summary>
        /// Matches on the exact exception message text and suppresses the error only when the
        /// cell's value is null. For any other message, or a non-null value, ThrowException is left
        /// as it is.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                // For the Boolean message with a null cell the handler returns early. With a
                // non-null cell it falls through to the check-box test below, which cannot match
                // the same message.
                if (this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }
        

        #endregion

        #region START OF CMBREGISTERD  SELECTED INDEX CHANGED

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the registered selection recomputes the totals with Calcutaion_Total.
            Calcutaion_Total();
        }

        #endregion

        #region  START OF TRANSPORT ID CHANGED

        private void alstTransport_SelIndexChanged()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region START OF PREFIX TEXTCHENAGED

        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            // Rebuilds the displayed invoice number on every change of the prefix.
            Set_strInvoiceNo();
        }

        #endregion

        #region  START OF STR INVOICE NO

        /// <summary>
        /// Fills the INI template with the prefix, invoice number and suffix boxes. For example,
        /// prefix "A", number "12" and no suffix turn "PFX-INVOICENO-SFX" into "A-12-SFX" and then
        /// into "A-12". With suffix "B" the result is "A-12-B".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strInvFormat;

                // When the company INI has no strInvoiceFormat entry in the InvoiceEntryNew
                // section, "PFX-INVOICENO-SFX" is used.
                strInvFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceEntryNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                strInvFormat = strInvFormat.Replace("PFX", txtPrefix.Text.ToString());
                strInvFormat = strInvFormat.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                // INVNO is a separate token filled from txtInvNo. It is not a substring of
                // INVOICENO, so the two replacements do not interfere.
                strInvFormat = strInvFormat.Replace("INVNO", txtInvNo.Text.ToString());
                if (txtSuffix.Text.Length > 0)
                {
                    strInvFormat = strInvFormat.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // Only "-SFX" with its dash is removed. If a template has SFX without a
                    // leading dash and the suffix is empty, the literal SFX stays in the text.
                    strInvFormat = strInvFormat.Replace("-SFX", "");
                }
                txtStrInvNo.Text = strInvFormat;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region START OF  BARCODE VALIDATED

        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                // A blank or whitespace-only barcode leaves the current item selection as it is.
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    // The lookup uses the upper-cased barcode.
                    string strBarCode = txtBarCode.Text.ToString().ToUpper();
                    DataTable DT = new DataTable();
                    Program.ObjItemDL.Read_ItemFromBarcode(strBarCode, ref DT);
                    if (DT.Rows.Count == 0)
                    {
                        // When no item matches, the item selection and rate are cleared. Focus
                        // returns to the barcode box with its text selected, so the next entry
                        // replaces it.
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                        // The first matching row fills the item's name, group and id. A group or
                        // id that is not an integer throws, and the empty catch swallows the error
                        // without a message.
                        alstItem.SelText= DT.Rows[0]["IM_ItemName"].ToString();
                        alstItem.SelGroupId =int.Parse( DT.Rows[0]["IM_GrpNo"].ToString());
                        alstItem.SelId = int.Parse(DT.Rows[0]["IM_ItemId"].ToString());
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region START OF ITEMREMARKS KEYDOWN

        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key press in the remarks box opens the keyword list as a modal dialog. Its items
            // come from the keywords stored under key number 15.
            AmisysItem myItem;
            frmList MyList = new frmList();
            MyList.strKeyCode = "Remarks";
            MyList.intKeyNo = 15;
            // Key values 65–90 are the letters A–Z. The letter is passed as the list's starting
            // search text, and other keys open the list with no text.
            if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
            {
                MyList.InputText = e.KeyCode.ToString();
            }
            List<ABM6_Item.Keyword> objKeyword = new List<ABM6_Item.Keyword>();
            objKeyword = Program.ObjKeywordDL.FillList(MyList.intKeyNo);
            List<AmisysItem> myItems = new List<AmisysItem>();
            for (int i = 0; i < objKeyword.Count; i++)
            {
                myItems.Add(new AmisysItem(objKeyword[i].KeyValue__Z_KeyValue, objKeyword[i].GrpNo__Z_GrpNo));
            }
            MyList.Myitems = myItems;
            MyList.X_Axis = txtItemRemarks.Location.X + 130;
            MyList.Y_Axis = txtItemRemarks.Location.Y + 0;
            MyList.W_Width = 320;
            MyList.H_Height = 350;
            // Tells the list whether Enter opened it.
            if (e.KeyCode == Keys.Enter)
                MyList.EnterKeyPressed = true;
            else
                MyList.EnterKeyPressed = false;
            MyList.ShowDialog();
            // The selection is read before Dispose, so myItem holds the chosen item's reference.
            // Its text replaces the remarks.
            myItem = MyList.SelItem;
            MyList.Dispose();
            txtItemRemarks.Text = myItem.Text;
            // Sends a Tab keystroke so focus moves on to the next control once a remark is chosen.
            SendKeys.Send("{TAB}");
        }

        #endregion
    }


}

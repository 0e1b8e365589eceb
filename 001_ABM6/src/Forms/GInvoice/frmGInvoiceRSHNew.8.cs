using System;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Account;
using MySql.Data.MySqlClient;
using ABM6_Complaint;
using LorraTor;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHNew : Form
    {
        /// <summary>
        /// Copies the bottom summary block of the item grid onto ObjInvoice. Rows are counted back
        /// from the end of the grid: Rows.Count - 33 is the totals row, Rows.Count - 2 is round-off
        /// and Rows.Count - 1 is the bill amount. With 40 rows, the totals row is index 7 and the
        /// bill amount is index 39. Adding or removing a summary row moves every offset below.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // All reads share one try block. The first exception stops the method: fields set
            // before it keep their new values, later fields keep their old ones, and the account
            // IDs at the end are not assigned.
            try
            {   //Round Off
                // Round-off defaults to on. It stays "T" when the round-off row's first cell is
                // null or empty.
                ObjInvoice.RndFlag = "T";
                // Column 0 of the round-off row holds the flag, not an amount.
                if (dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value != null && dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value.ToString() != "")
                {
                    // Convert.ToBoolean on a string accepts only "True" or "False", in any letter
                    // case. Any other text throws and ends the method here.
                    Boolean _var01 = Convert.ToBoolean(dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value.ToString());
                    if (_var01) { ObjInvoice.RndFlag = "T"; }
                    else { ObjInvoice.RndFlag = "F"; }
                }
                //TOTAL
                if (dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    // On the totals row, each value is stored only when its cell is non-null and
                    // non-empty. Otherwise the invoice field keeps whatever value it already had.
                    ObjInvoice.Pcs = Convert.ToDouble(dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs = Convert.ToDouble(dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GTotalAmt01 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                //GTotal
                if (dataGridView1[42, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[42, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    // Columns 42 to 55 of the totals row hold discount, taxable value, CGST, SGST,
                    // IGST, total GST and net amount.
                    ObjInvoice.GDiscAmt = Convert.ToDouble(dataGridView1[42, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[45, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[45, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GTaxable = Convert.ToDouble(dataGridView1[45, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[47, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[47, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GCGST = Convert.ToDouble(dataGridView1[47, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[49, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[49, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GSGST = Convert.ToDouble(dataGridView1[49, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[51, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[51, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GIGST = Convert.ToDouble(dataGridView1[51, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[52, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[52, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.GST = Convert.ToDouble(dataGridView1[52, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    // Column 55 is read twice. The same net amount goes into GNetAmt here and into
                    // TotalAmt01 just below.
                    ObjInvoice.GNetAmt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value == null)
                { ObjInvoice.TotalAmt01 = 0; }
                else
                {
                    ObjInvoice.TotalAmt01 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                //CHARGES01 - ROW32
                ObjInvoice.Charges01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value.ToString();
                // Every charge and tax row uses the same layout: column 3 is the description,
                // column 55 the amount, and SetChargesPerc packs the rate details. These packed
                // strings are stored as they are in the *Perc fields.
                ObjInvoice.Charges01Perc = SetChargesPerc((dataGridView1.Rows.Count - 32));
                ObjInvoice.Charges01Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 32)].Value.ToString());
                //CHARGES02
                ObjInvoice.Charges02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value.ToString();
                ObjInvoice.Charges02Perc = SetChargesPerc((dataGridView1.Rows.Count - 31));
                // Charges 02 to 05 and taxes 01 to 03 treat a null amount as 0. The other charge,
                // tax and subtotal rows convert the cell directly, so a null value there throws
                // and stops the remaining assignments.
                if (dataGridView1[55, (dataGridView1.Rows.Count - 31)].Value == null)
                {
                    ObjInvoice.Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 31)].Value.ToString());
                }
                //CHAREGES03
                ObjInvoice.Charges03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value.ToString();
                ObjInvoice.Charges03Perc = SetChargesPerc((dataGridView1.Rows.Count - 30));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 30)].Value == null)
                { ObjInvoice.Charges03Amt = 0; }
                else
                {
                    ObjInvoice.Charges03Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 30)].Value.ToString());
                }
                //CHARGES04
                ObjInvoice.Charges04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value.ToString();
                ObjInvoice.Charges04Perc = SetChargesPerc((dataGridView1.Rows.Count - 29));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 29)].Value == null)
                { ObjInvoice.Charges04Amt = 0; }
                else
                {
                    ObjInvoice.Charges04Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 29)].Value.ToString());
                }
                //CHARGE05
                ObjInvoice.Charges05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value.ToString();
                ObjInvoice.Charges05Perc = SetChargesPerc((dataGridView1.Rows.Count - 28));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 28)].Value == null)
                { ObjInvoice.Charges05Amt = 0; }
                else
                {
                    ObjInvoice.Charges05Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 28)].Value.ToString());
                }
                //TOTALAMT02
                ObjInvoice.TotalAmt02 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 27)].Value.ToString());
                //TAX01 - ROW26
                ObjInvoice.Tax01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value.ToString();
                ObjInvoice.Tax01Perc = SetChargesPerc((dataGridView1.Rows.Count - 26));
                // Tax rows follow the same three-cell pattern as the charge rows.
                if (dataGridView1[55, (dataGridView1.Rows.Count - 26)].Value == null) { ObjInvoice.Tax01Amt = 0; }
                else
                {
                    ObjInvoice.Tax01Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 26)].Value.ToString());
                }
                //TAX02
                ObjInvoice.Tax02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value.ToString();
                ObjInvoice.Tax02Perc = SetChargesPerc((dataGridView1.Rows.Count - 25));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 25)].Value == null) { ObjInvoice.Tax02Amt = 0; }
                else
                {
                    ObjInvoice.Tax02Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 25)].Value.ToString());
                }
                //TAX03
                ObjInvoice.Tax03Des = dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc((dataGridView1.Rows.Count - 24));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 24)].Value == null) { ObjInvoice.Tax03Amt = 0; }
                else
                {
                    ObjInvoice.Tax03Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 24)].Value.ToString());
                }
                //TAX04
                ObjInvoice.Tax04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value.ToString();
                ObjInvoice.Tax04Perc = SetChargesPerc((dataGridView1.Rows.Count - 23));
                ObjInvoice.Tax04Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 23)].Value.ToString());
                //TAX05
                ObjInvoice.Tax05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value.ToString();
                ObjInvoice.Tax05Perc = SetChargesPerc((dataGridView1.Rows.Count - 22));
                ObjInvoice.Tax05Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 22)].Value.ToString());
                //TOTAL AMT03
                ObjInvoice.TotalAmt03 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 21)].Value.ToString());
                //CHARGES06
                ObjInvoice.Charges06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value.ToString();
                ObjInvoice.Charges06Perc = SetChargesPerc((dataGridView1.Rows.Count - 20));
                ObjInvoice.Charges06Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 20)].Value.ToString());
                //CHARGES07
                ObjInvoice.Charges07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value.ToString();
                ObjInvoice.Charges07Perc = SetChargesPerc((dataGridView1.Rows.Count - 19));
                ObjInvoice.Charges07Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 19)].Value.ToString());
                //CHARGES08
                ObjInvoice.Charges08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value.ToString();
                ObjInvoice.Charges08Perc = SetChargesPerc((dataGridView1.Rows.Count - 18));
                ObjInvoice.Charges08Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 18)].Value.ToString());
                //CHARGES09
                ObjInvoice.Charges09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value.ToString();
                ObjInvoice.Charges09Perc = SetChargesPerc((dataGridView1.Rows.Count - 17));
                ObjInvoice.Charges09Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 17)].Value.ToString());
                //CHARGES10
                ObjInvoice.Charges10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value.ToString();
                ObjInvoice.Charges10Perc = SetChargesPerc((dataGridView1.Rows.Count - 16));
                ObjInvoice.Charges10Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 16)].Value.ToString());
                //TOTAL AMT04
                ObjInvoice.TotalAmt04 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 15)].Value.ToString());
                //TAX06
                ObjInvoice.tax06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value.ToString();
                ObjInvoice.Tax06Perc = SetChargesPerc((dataGridView1.Rows.Count - 14));
                ObjInvoice.Tax06Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 14)].Value.ToString());
                //TAX07
                ObjInvoice.tax07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value.ToString();
                ObjInvoice.Tax07Perc = SetChargesPerc((dataGridView1.Rows.Count - 13));
                ObjInvoice.Tax07Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 13)].Value.ToString());
                //TAX08
                ObjInvoice.tax08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value.ToString();
                ObjInvoice.Tax08Perc = SetChargesPerc((dataGridView1.Rows.Count - 12));
                ObjInvoice.Tax08Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 12)].Value.ToString());
                //TAX09
                ObjInvoice.tax09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value.ToString();
                ObjInvoice.Tax09Perc = SetChargesPerc((dataGridView1.Rows.Count - 11));
                ObjInvoice.Tax09Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 11)].Value.ToString());
                //TAX10
                ObjInvoice.tax10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value.ToString();
                ObjInvoice.Tax10Perc = SetChargesPerc((dataGridView1.Rows.Count - 10));
                ObjInvoice.Tax10Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 10)].Value.ToString());
                //TOTAL AMT05
                ObjInvoice.TotalAmt05 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 9)].Value.ToString());
                //CHARGES11
                ObjInvoice.Charges11Desc = dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value.ToString();
                ObjInvoice.Charges11Perc = SetChargesPerc((dataGridView1.Rows.Count - 8));
                ObjInvoice.Charges11Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 8)].Value.ToString());
                //CHARGES12
                ObjInvoice.Charges12Desc = dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value.ToString();
                ObjInvoice.Charges12Perc = SetChargesPerc((dataGridView1.Rows.Count - 7));
                ObjInvoice.Charges12Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 7)].Value.ToString());
                //CHARGES13
                ObjInvoice.Charges13Desc = dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value.ToString();
                ObjInvoice.Charges13Perc = SetChargesPerc((dataGridView1.Rows.Count - 6));
                ObjInvoice.Charges13Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 6)].Value.ToString());
                //CHARGES14
                ObjInvoice.Charges14Desc = dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value.ToString();
                ObjInvoice.Charges14Perc = SetChargesPerc((dataGridView1.Rows.Count - 5));
                ObjInvoice.Charges14Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 5)].Value.ToString());
                //CHARGES15
                ObjInvoice.Charges15Desc = dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value.ToString();
                ObjInvoice.Charges15Perc = SetChargesPerc((dataGridView1.Rows.Count - 4));
                ObjInvoice.Charges15Amt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 4)].Value.ToString());
                //TOTALAMT06
                ObjInvoice.TotalAmt06 = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 3)].Value.ToString());
                //ROUNDOFF
                ObjInvoice.RoundOff = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 2)].Value.ToString());
                //BILLAMT
                ObjInvoice.BillAmt = Convert.ToDouble(dataGridView1[55, (dataGridView1.Rows.Count - 1)].Value.ToString());

                //Account ID 
                ObjInvoice.Charges11AccId = Program.oGlobal.TCSAcc;
                // Ledger accounts are set only after every grid read has succeeded. They come from
                // the global configuration, not from the grid. Charges 11 takes the TCS account,
                // taxes 07 to 10 take the cess, CGST, SGST and IGST accounts, and round-off takes
                // the sales round-off account.
                ObjInvoice.Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and also written to the exception log. The message
                // names the form and the method that failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                           "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //SET PERCENTAGE ON CHARGES AND TAXES
        private string SetChargesPerc(int intRow)
        {
            // Builds the rate string "order,slno,rate,charges,operator" for one summary row.
            // Column 31 is the order, column 5 the serial number (0 when null), column 34 the rate
            // text and column 2 the charges value. It returns null if any step throws, and the
            // caller stores that null.
            try
            {
                // Column 31 and column 2 are dereferenced without a null check. A null in either
                // one ends up in the catch block.
                string _varOrder = dataGridView1[31, intRow].Value.ToString();
                double _varSlNo;
                if (dataGridView1[5, intRow].Value == null) { _varSlNo = 0; } else { _varSlNo = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()); }
                double _varPerc;
                string _varBlank;
                // When the rate cell is null, the text is treated as empty.
                if (dataGridView1[34, intRow].Value == null) { _varBlank = ""; _varPerc = 0; }
                else { _varBlank = dataGridView1[34, intRow].Value.ToString(); }

                string _var01;
                string _varCharges = dataGridView1[2, intRow].Value.ToString();
                _var01 = " ";
                // The rate is reset to 0 here whatever happened above. Its final value comes only
                // from the branches below.
                _varPerc = 0;

                // When the rate text is longer than one character, a trailing *, x, X, % or = is
                // taken as the operator and the rest is parsed as the rate. For example, "18%"
                // gives rate 18 with operator "%", and "2.5x" gives 2.5 with "x".
                if (_varBlank.Length > 1)
                {
                    string _varLast = _varBlank.Substring((_varBlank.Length) - 1, 1);
                    if (_varLast == "*" | _varLast == "x" | _varLast == "X" | _varLast == "%" | _varLast == "=")
                    {
                        _var01 = _varLast;
                        _varPerc = Double.Parse(_varBlank.Substring(0, _varBlank.Length - 1));
                    }
                    else
                    {
                        // With no recognised suffix, the whole text is the rate and the operator
                        // is "#". For example, "12.5" gives 12.5 with "#", because its last
                        // character "5" is not an operator.
                        _var01 = "#";
                        _varPerc = Double.Parse(_varBlank.ToString());
                    }
                }
                else if (_varBlank.Length == 1)
                {
                    // A single character is always parsed as a number. A lone "%" therefore
                    // throws, and the method returns null.
                    _varPerc = Double.Parse(_varBlank);
                    _var01 = "#";
                }
                else
                {
                    // Empty rate text gives rate 0 with operator "#".
                    _varPerc = 0;
                    _var01 = "#";
                }

                string _varString;

                // Numbers are joined using current-culture formatting, with commas as separators.
                // For example, order "3", serial 2, rate 18 on charges "A" with "%" gives
                // "3,2,18,A,%".
                _varString = _varOrder + "," + _varSlNo + "," + _varPerc + "," + _varCharges + "," + _var01;
                return _varString;
            }
            catch (Exception ex)
            {
                // Same reporting as in SetChargesPerc's caller: the error is shown, logged, and
                // null is returned in place of a rate string.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                           "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
    }
}

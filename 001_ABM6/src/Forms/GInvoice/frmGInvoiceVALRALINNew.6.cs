using System;
using System.Windows.Forms;
using System.Reflection;
using IxveRix.Defination;
using ABM6_Reports;
using System.Data.SqlClient;
using ABM6_Reference;
using ABM6_Voucher.Defination;
using ABM6_Voucher;
using ABM6_Invoice.Defination;
using ABM6_Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALRALINNew : Form
    {
        //Methods----------------------//

        private void SetChargesAndTotal()
        {
            // The bottom rows of the grid have a fixed layout counted back from the last row. Row
            // Count-33 holds the item totals. The charge, tax and subtotal rows follow, then
            // round-off at Count-2 and bill amount at Count-1. Adding or removing a footer row
            // shifts every offset below.
            try
            {
                // Round-off is on by default. It is turned off only when the checkbox in column 0
                // of the round-off row holds a false value.
                ObjInvoice.RndFlag = "T";
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case.
                    // Any other text throws and ends the method through the catch below.
                    bool _chk = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (_chk)
                    {
                        ObjInvoice.RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag = "F";
                    }
                }
                // Columns 28, 29, 35, 42, 45, 47, 49, 51, 52 and 55 of the totals row hold pieces,
                // metres, gross amount, discount, taxable value, CGST, SGST, IGST, GST and net
                // amount. A null or empty cell leaves the earlier ObjInvoice value unchanged.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01 = 0.0;
                }
                else
                {
                    ObjInvoice.TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Each charge or tax row supplies its description from column 3, its rate string
                // from SetChargesPerc and its amount from column 55. Charges01Amt has no null
                // check, so an empty amount cell ends the method here.
                ObjInvoice.Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);

                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);

                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);

                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Subtotal rows (Count-27, -21, -15, -9, -3) hold only an amount in column 55.
                // They separate the blocks of five charges or taxes.
                ObjInvoice.TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);

                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);

                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From here on, amount cells are converted without a null check. Every footer row
                // below must hold a value, or the method stops.
                ObjInvoice.Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());
                ObjInvoice.TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                // Round-off and bill amount come from the last two rows. They are read as
                // displayed, not recomputed.
                ObjInvoice.RoundOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());
                // Ledger accounts are fixed here from global settings, whatever the row
                // descriptions say. Charge 11 goes to TCS, taxes 7 to 10 go to CESS, CGST, SGST
                // and IGST, and round-off goes to the sales round-off account.
                ObjInvoice.Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception ex)
            {
                // Any exception stops the method where it happens. Fields assigned before it keep
                // their new values. Later fields, including the account ids, keep whatever
                // ObjInvoice held before.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the stored rate setting for one footer row as
        /// "list,value,amount,description,base". Column 31 gives the list, column 5 the value,
        /// column 34 the rate text, and column 2 the description. Example: list "A", value 1000,
        /// rate "18%", description "CGST" gives "A,1000,18,CGST,%". Returns null if any step
        /// throws.
        /// </summary>
        private string SetChargesPerc(Int32 intRow)
        {
            try
            {
                // Column 31 and column 2 are read without a null check. A null cell in either
                // throws, and the row gets a null setting.
                String _strPerclist = dataGridView1[31, intRow].Value.ToString();
                Double _dblValue;
                if ((dataGridView1[5, intRow].Value == null))
                {
                    _dblValue = 0.0;
                }
                else
                {
                    _dblValue = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                String _strPerc;
                double _dblAmt;

                // A null rate cell is treated as an empty rate. It ends up as amount 0 with base
                // "#".
                if ((dataGridView1[34, intRow].Value == null))
                {
                    _strPerc = "";
                    _dblAmt = 0.0;
                }
                else
                {
                    _strPerc = dataGridView1[34, intRow].Value.ToString();
                }
                string _base;
                string _strDescription = dataGridView1[2, intRow].Value.ToString();
                _base = " ";
                // Amount is reset here, so only the parsing below decides it.
                _dblAmt = 0.0;
                string _strLastChar;

                // A trailing "*", "x", "X", "%" or "=" is kept as the base and stripped before
                // parsing. For example, "5%" gives amount 5 and base "%". Without a marker, the
                // whole text is parsed and the base is "#", so "12" gives 12 and "#".
                if (_strPerc.Length > 1)
                {
                    _strLastChar = _strPerc.Substring(_strPerc.Length - 1, 1);
                    if ((_strLastChar == "*" | _strLastChar == "x" | _strLastChar == "X" | _strLastChar == "%" | _strLastChar == "="))
                    {
                        _base = _strLastChar;
                        _dblAmt = Double.Parse(_strPerc.Substring(0, _strPerc.Length - 1));
                    }
                    else
                    {
                        _base = "#";
                        _dblAmt = Double.Parse(_strPerc.ToString());
                    }
                }
                else
                {
                    // A one-character rate must be a digit. A lone marker such as "%" makes
                    // Double.Parse throw, and the method returns null.
                    if (_strPerc.Length == 1)
                    {
                        _dblAmt = Double.Parse(_strPerc);
                        _base = "#";
                    }
                    else
                    {
                        _dblAmt = 0.0;
                        _base = "#";
                    }
                }
                // The fields are joined by commas in a fixed order, and the numbers are formatted
                // with the current culture.
                String _strChargesPerc = _strPerclist + "," + _dblValue.ToString() + "," + _dblAmt.ToString() + "," + _strDescription + "," + _base;
                return _strChargesPerc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

    }
}

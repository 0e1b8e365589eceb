/*
 * Moves invoice data between the grid `dataGridView1`, the entry controls and the `ObjInvoice`
 * object. The bottom 33 grid rows hold subtotals, charges, taxes, round-off and bill amount, and
 * `SetChargesAndTotal` reads them by fixed offsets from the last row into `ObjInvoice`. For each
 * charge or tax row it calls `SetChargesPerc`, which packs that row's code, percentage, entered
 * value, option and suffix into one comma-joined string. Event handlers recalculate the grid when
 * `blnGridChanged` is set, fill the invoice, bale and challan boxes as the invoice number is
 * typed, and copy an item row back into the entry controls for editing. Every method catches its
 * own exceptions, builds `LogMessage`, shows it in a message box and writes it to the exception
 * log, so a failure never leaves the method as an exception.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using System.Data.SqlClient;
using Weldano;
using ClassLibrary1;
using System.Web;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSELRELIANew : Form
    {
        /// <summary>
        /// The footer layout is fixed relative to `Rows.Count`. Offset 33 is total 1, 32 to 28 are
        /// charges 1–5, 27 is total 2, 26 to 22 are taxes 1–5, 21 is total 3, 20 to 16 are charges
        /// 6–10, 15 is total 4, 14 to 10 are taxes 6–10, 9 is total 5, 8 to 4 are charges 11–15, 3
        /// is total 6, 2 is round-off and 1 is the bill amount. Column 3 holds the description and
        /// column 35 the amount. For example, with 40 rows, total 1 is row index 7 and the bill
        /// amount is row 39.
        /// </summary>
        void SetChargesAndTotal()
        {
            // The assignments run in order, so an exception stops them partway. Properties set
            // before the failing line keep their new values, and later ones keep whatever they
            // held before. With fewer than 33 rows, the first index is negative and the indexer
            // throws at once.
            try
            {

                //Total
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // An empty amount cell for total 1 is stored as 0 rather than failing the
                    // conversion.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //charges
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // `SetChargesPerc` returns `null` when it fails, so the `Perc` property can end up
                // `null` after an error message has already been shown.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // This ternary is equivalent to the if/else blocks used for charges 2–5 and taxes
                // 1–3. It is null-guarded only for the amount cell; the description cell above is
                // converted with `ToString()` directly.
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


                // From subtotal 2 on, some amount cells are converted without a null check; an
                // empty cell throws and is caught below. Only the amounts of total 1, charges 1–5
                // and taxes 1–3 fall back to 0.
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
                // Taxes 4 and 5 and every row after them read column 35 directly, so each of those
                // cells must hold a numeric value.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());


                // Subtotal 3 sits between tax 5 and charge 6.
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

                // Subtotal 4 follows charge 10, and taxes 6–10 come after it.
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


                // Subtotal 5 follows tax 10, and charges 11–15 come after it.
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

                // Subtotal 6 follows charge 15 and is the third row from the end.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The last two grid rows are round-off and bill amount. The bill amount cell is
                // the same one `dataGridView1_CurrentCellChanged` shows in `txtTotal`.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception Ex)
            {
                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". `GetCurrentMethod` yields the name of the enclosing method, so this
                // line can be copied between handlers unchanged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns "code,percent,value,option,suffix" for one footer row. These come from columns
        /// 31, 5, 34 and 2, and the suffix is taken from the text in column 34. For example, code
        /// C1, an empty percent cell, entry "18%" and option A give "C1,0,18,A,%". On any exception
        /// it returns `null`.
        /// </summary>
        string SetChargesPerc(int intRow)
        {
            try
            {
                // The code and option cells use `ToString()` without a null check, so an empty
                // code or option cell makes the method return `null`.
                string strChargeDescCode = dataGridView1[31, intRow].Value.ToString();

                double dblPerc;
                // On footer rows, column 5 is a percentage. On item rows,
                // `Fill_Controls_From_GridView` reads the same column as the item description.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblPerc = 0;
                }
                else
                {
                    dblPerc = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double dblCVal;
                string line;
                // An empty column-34 cell becomes an empty string, which takes the zero-length
                // branch below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    line = "";
                    dblCVal = 0;
                }
                else
                {
                    line = dataGridView1[34, intRow].Value.ToString();
                }


                string lastvalue;
                string strOption = dataGridView1[2, intRow].Value.ToString();

                // Both values are reset here, and each branch of the length test below overwrites
                // `lastvalue`, so the single space never reaches the result.
                lastvalue = " ";
                dblCVal = 0;

                // Only text of two or more characters can carry a trailing operator. The operator
                // is split off and the rest is parsed as the number.
                if (line.Length > 1)
                {
                    lastvalue = line.Substring(line.Length - 1, 1);
                    // The suffixes recognized are `*`, `x`, `X`, `%` and `=`. The `|` operator
                    // evaluates every comparison, but the result is the same as with `||`.
                    if (lastvalue == "*" | lastvalue == "x" | lastvalue == "X" | lastvalue == "%" | lastvalue == "=")
                    {
                        // For example, "12*" gives `dblCVal` 12 with suffix "*", and "2.5=" gives
                        // 2.5 with suffix "=". Text such as "ab%" fails `double.Parse`, and the
                        // method returns `null`.
                        dblCVal = double.Parse(line.Substring(0, line.Length - 1));
                    }
                    else
                    {
                        // Text with no recognized suffix is parsed whole and marked "#". For
                        // example, "250" gives 250 and "#".
                        lastvalue = "#";
                        dblCVal = double.Parse(line.ToString());
                    }
                }
                else if (line.Length == 1)
                {
                    // A single character must itself be a digit. A lone "%" or "*" fails
                    // `double.Parse` here, so the method returns `null`.
                    dblCVal = double.Parse(line);
                    lastvalue = "#";
                }
                else
                {
                    dblCVal = 0;
                    lastvalue = "#";
                }




                // The doubles are formatted with the current culture. In a culture whose decimal
                // separator is a comma, a value like 2.5 becomes "2,5" and adds a field to the
                // string.
                string strResult = strChargeDescCode + "," + dblPerc + "," + dblCVal + "," + strOption + "," + lastvalue;
                return strResult;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Confirmation is asked only when the `CloseWindowProbing` key in the `Common` section of
        /// the company INI reads "T". The default "T" is passed in, so an absent key still prompts.
        /// Answering No leaves the form open.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dlg = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg == DialogResult.No)
                    {
                        return;
                    }
                }
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every change of the text. Empty text maps to invoice 0, and non-numeric text
        /// throws `FormatException`, which is caught and shown. The invoice number is formatted by
        /// `Program.ObjInvoiceDL` and copied to the bale box, while the challan box gets the plain
        /// integer. For example, "0012" gives challan "12".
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
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = intInvNo.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculation happens only while `blnGridChanged` is true, and this handler does not
        /// reset it. `InvoiceGridCalculate` receives the grid by `ref` with option "F`. The last
        /// row's column 28 and column 35 are then mirrored into `txtP` and `txtTotal`, after
        /// recalculation so they show the updated figures.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int iRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, iRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, iRow - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current row into the entry controls only if four conditions hold. Column 10
        /// must be non-null and non-empty, column 1 must not contain 'T', and column 10 must equal
        /// "I". Any other row leaves the controls, `IntRow` and `Flag` unchanged. On success,
        /// `IntRow` records which grid row is being edited and `Flag` becomes "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow selectedrow = new DataGridViewRow();
                // `CurrentRow` is null when the grid has no current cell. Reading `.Index` then
                // throws, and the exception is caught and reported below.
                selectedrow = dataGridView1.CurrentRow;
                if (dataGridView1[10, selectedrow.Index].Value != null)
                {
                    if (dataGridView1[10, selectedrow.Index].Value.ToString() != "")
                    {
                        if (!(dataGridView1[1, selectedrow.Index].Value.ToString().Contains('T')))
                        {
                            if (dataGridView1[10, selectedrow.Index].Value.ToString() == "I")
                            {
                                IntRow = selectedrow.Index;
                                // Column 2 must hold an integer group id and column 4 an integer
                                // item id; otherwise `int.Parse` throws and the remaining controls
                                // stay as they were.
                                GrpId = int.Parse(dataGridView1[2, selectedrow.Index].Value.ToString());
                                string ItemGroup = dataGridView1[3, selectedrow.Index].Value.ToString();
                                cmbGroup.Text = ItemGroup.ToString();
                                // The group and item are pushed both to `cmbGroup` and to the
                                // `alstItem` selection properties, so the list control shows the
                                // same selection as the row.
                                alstItem.SelGroup = ItemGroup.ToString();
                                alstItem.SelGroupId = GrpId;
                                int itemid = int.Parse(dataGridView1[4, selectedrow.Index].Value.ToString());
                                string itemdesc = dataGridView1[5, selectedrow.Index].Value.ToString();
                                alstItem.SelText = itemdesc.ToString();
                                alstItem.SelId = itemid;
                                txtItemRemarks.Text = dataGridView1[21, selectedrow.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, selectedrow.Index].Value.ToString();
                                txtCut.Text = dataGridView1[29, selectedrow.Index].Value.ToString();
                                // Column 31 holds the unit. "P" selects PCS, and any other value,
                                // including an empty string, selects MTRS.
                                if (dataGridView1[31, selectedrow.Index].Value.ToString() == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }
                                // Column 34 is the rate on item rows, while `SetChargesPerc`
                                // treats the same column as the entered value on footer rows.
                                txtRate.Text = dataGridView1[34, selectedrow.Index].Value.ToString();
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }


        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption changes to "Edit" before the row is checked, so it changes
                // even when the double-clicked row is not an item row and nothing is loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

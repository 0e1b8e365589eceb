/*
 * Copies the fixed footer block at the bottom of a sales-return grid (quantities, fifteen charges,
 * ten taxes, subtotals, round-off and bill amount) into the shared ObjInvoice object, and handles
 * the grid's editing events. The footer is located only by offsets from dataGridView1.Rows.Count:
 * column 3 holds each description, column 35 each amount, and SetChargesPerc packs several other
 * columns of a footer row into one comma-separated string. Double-clicking an item row loads it
 * into the entry controls, rebuilds the bale list and recomputes stock figures through
 * fill_TransactionData. Cell changes and confirmed deletions recalculate the whole grid through
 * AmiGridView.InvoiceGridCalculate, but only while blnGridChanged is true. Most methods report
 * errors in a message box and the exception log and then carry on; the two footer readers rethrow
 * instead.
 */
#region Using Directives
using System;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System.Data.OleDb;
using Microsoft.Office.Interop.Excel;
using ABM6_Reports;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Invoice;
#endregion

namespace ABM_6.Forms.Invoice
{
    /// <summary>Frm sales return vnt new.</summary>
    public partial class frmSalesReturnVNTNew : System.Windows.Forms.Form
    {
        /// <summary>Sets the charges and total.</summary>
        private void SetChargesAndTotal()
        {
            // The footer is found only from the last row: offsets 33 down to 1 from Rows.Count
            // each map to one invoice field. With 50 rows, for example, row 17 holds the
            // quantities and first total, row 18 charge 1, and row 49 the bill amount. With fewer
            // than 33 rows the index is negative, and the grid indexer throws
            // ArgumentOutOfRangeException into the catch.
            try
            {
                if (dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                // Charges 1 to 5 sit in the five rows just above the first subtotal row. Charge
                // 1's amount is read without a null check, so a null cell raises
                // NullReferenceException and stops the copy part way, leaving earlier fields set.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value.ToString();
                // The Perc fields receive the packed text built by SetChargesPerc, not a single
                // percentage number.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc((dataGridView1.Rows.Count - 32));
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc((dataGridView1.Rows.Count - 31));
                // Charges 2 to 5 and taxes 1 to 3 treat a null amount as zero. The remaining rows
                // read the amount directly.
                if (dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc((dataGridView1.Rows.Count - 30));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc((dataGridView1.Rows.Count - 29));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc((dataGridView1.Rows.Count - 28));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value.ToString());
                }
                // The second total sits at Count-27, between the first charge group and the first
                // tax group.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value.ToString());
                // Taxes 1 to 5 occupy Count-26 through Count-22, in the same description,
                // packed-percentage and amount layout as the charges.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc((dataGridView1.Rows.Count - 26));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc((dataGridView1.Rows.Count - 25));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc((dataGridView1.Rows.Count - 24));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc((dataGridView1.Rows.Count - 23));
                // From tax 4 onward every amount is converted without a null guard, so all
                // remaining footer rows need a value in column 35.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc((dataGridView1.Rows.Count - 22));
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value.ToString());
                // The third total at Count-21 closes the first tax group. Charges 6 to 10 follow
                // at Count-20 through Count-16.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc((dataGridView1.Rows.Count - 20));
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc((dataGridView1.Rows.Count - 19));
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc((dataGridView1.Rows.Count - 18));
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc((dataGridView1.Rows.Count - 17));
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc((dataGridView1.Rows.Count - 16));
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value.ToString());
                // The fourth total at Count-15 precedes taxes 6 to 10 at Count-14 through
                // Count-10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc((dataGridView1.Rows.Count - 14));
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc((dataGridView1.Rows.Count - 13));
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc((dataGridView1.Rows.Count - 12));
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc((dataGridView1.Rows.Count - 11));
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc((dataGridView1.Rows.Count - 10));
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value.ToString());
                // The fifth total at Count-9 precedes charges 11 to 15 at Count-8 through Count-4.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc((dataGridView1.Rows.Count - 8));
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc((dataGridView1.Rows.Count - 7));
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc((dataGridView1.Rows.Count - 6));
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc((dataGridView1.Rows.Count - 5));
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc((dataGridView1.Rows.Count - 4));
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value.ToString());
                // The last three rows are, in order, the sixth total, the round-off and the final
                // bill amount.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message names the form and the current method via reflection. It is shown,
                // logged and then rethrown, so the caller sees the failure while ObjInvoice may
                // already be partly overwritten.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>Sets the charges perc.</summary>
        /// <param name="intRow">The int row.</param>
        /// <returns>.</returns>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 of the footer row is read without a null check and becomes the first
                // field of the packed string.
                string strRoundOff = dataGridView1[31, intRow].Value.ToString();
                double charge_amt_remark;
                // Column 5 is parsed as a number. A null or empty cell counts as 0.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    charge_amt_remark = 0;
                }
                else
                {
                    charge_amt_remark = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double charge_per;

                string rate_link;
                // Column 34 holds the rate text whose last character may carry a marker. An empty
                // or null cell gives an empty rate_link, which later falls into the zero branch.
                if (dataGridView1[34, intRow].Value == null || dataGridView1[34, intRow].Value.ToString() == "")
                {
                    rate_link = "";
                    charge_per = 0;
                }
                else
                {
                    rate_link = dataGridView1[34, intRow].Value.ToString();
                }
                string chgLinkRem = "";
                string chg_dis = dataGridView1[2, intRow].Value.ToString();
                chgLinkRem = " ";
                // Both values are reset here regardless of the branch above. The length tests
                // below then set the final charge_per and marker.
                charge_per = 0;
                //rate_link
                if (rate_link.Length > 1)
                {
                    // Only the last character is examined. For example, "12.5%" gives marker "%"
                    // and 12.5; "3x" gives "x" and 3. A plain "18" has last character "8", so it
                    // gives "#" and 18.
                    string str_len = rate_link.Substring(rate_link.Length - 1, 1);
                    if (str_len == "*" | str_len == "x" | str_len == "X" | str_len == "%" | str_len == "=")
                    {
                        chgLinkRem = str_len;
                        // double.Parse uses the current culture and throws FormatException for
                        // text such as "abc%". The catch then rethrows it to SetChargesAndTotal.
                        charge_per = double.Parse(rate_link.Substring(0, rate_link.Length - 1));
                    }
                    else
                    {
                        chgLinkRem = "#";
                        charge_per = double.Parse(rate_link.ToString());
                    }
                }
                else if (rate_link.Length == 1)
                {
                    // A one-character rate is parsed whole, so "5" gives 5 with marker "#". A lone
                    // "%" throws FormatException here instead of being treated as a marker.
                    charge_per = double.Parse(rate_link);
                    chgLinkRem = "#";
                }
                else
                {
                    // An empty rate produces 0 with the "#" marker.
                    charge_per = 0;
                    chgLinkRem = "#";
                }

                // The packed result has five fields: column 31, column 5 amount, rate, column 2
                // value and marker. For example "P,100,12.5,7,%". The doubles are formatted with
                // the current culture, so a comma decimal separator would add extra commas to the
                // string.
                string data = strRoundOff + "," + charge_amt_remark + "," + charge_per + "," + chg_dis + "," + chgLinkRem;

                return data;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any failure is passed on to the caller, so no Perc field is set from a failed
                // read.
                throw;
            }
        }

        /// <summary>Event handler. Called by btnCancel for click events.</summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The INI key CloseWindowProbing under section Common defaults to "T". Any other value
            // closes the form without asking.
            try
            {
                //for canceling the Control form 
                string ControlFormCancelProbing = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");

                if (ControlFormCancelProbing == "T")
                {
                    // Answering No returns before Close, leaving the form open with its data
                    // untouched.
                    DialogResult res = MessageBox.Show("Do You want to Close the Sales Return ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (res == DialogResult.No)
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
                    //for allow user to cancel form
                    this.Close();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Event handler. Called by txtInvNo for text changed events.</summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>
        private void txtInvNo_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Empty text yields id 0, which is still passed to GetInvoiceNumber. Non-numeric
                // text throws FormatException, which is reported and leaves both boxes unchanged.
                int cInvId = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    cInvId = Convert.ToInt32(txtInvNo.Text);
                }
                // The displayed invoice number comes from the data layer, while the challan box
                // shows the parsed id. For example, "0012" shows "12".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(cInvId);
                txtChallanNo.Text = cInvId.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Event handler. Called by dataGridView1 for current cell changed events.</summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>
        private void dataGridView1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            try
            {
                //To check weather Grid is changed or not
                if (blnGridChanged == true)
                {
                    // The whole grid is recalculated first. Only then are column 28 and column 35
                    // of the last row copied into txtP and txtTotal, so the boxes show the freshly
                    // computed bill-row values.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intTotRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intTotRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intTotRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>Event handler. Called by dataGridView1 for double click events.</summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event information.</param>

        private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // The button caption changes even when the clicked row is not an item row, because
                // Fill_Controls_From_GridView loads data only for rows marked "I".
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Fill controls from grid view.</summary>
        public void Fill_Controls_From_GridView()
        {
            string strBale;
            DataGridViewRow drv = new DataGridViewRow();
            string Group;
            int item_id;
            string item_text;
            string strPcsOrMtrs;

            try
            {
                strBale = "";
                drv = new DataGridViewRow();
                drv = dataGridView1.CurrentRow;
                // Column 10 holds the row kind. Empty, null or any value other than "I" leaves
                // every control unchanged.
                if ((dataGridView1[10, drv.Index].Value != null) && (dataGridView1[10, drv.Index].Value.ToString() != ""))
                {
                    if (dataGridView1[10, drv.Index].Value.ToString() == "I")  // only row of Item Group caption can be edit
                    {
                        // IntRow and GrpId record which grid row and group are being edited, for
                        // use outside this method.
                        IntRow = drv.Index;
                        GrpId = int.Parse(dataGridView1[2, drv.Index].Value.ToString());

                        Group = dataGridView1[3, drv.Index].Value.ToString();
                        cmbGroup.Text = Group.ToString();
                        alstItem.SelGroup = Group.ToString();
                        alstItem.SelGroupId = GrpId;

                        // Column 4 must hold an integer item id. Otherwise int.Parse throws and
                        // the rest of the load is skipped.
                        item_id = int.Parse(dataGridView1[4, drv.Index].Value.ToString());
                        item_text = dataGridView1[5, drv.Index].Value.ToString();
                        alstItem.SelText = item_text.ToString();
                        alstItem.SelId = item_id;

                        // Only "P" selects Pcs. Any other value in column 31 selects Mtrs.
                        strPcsOrMtrs = dataGridView1[31, drv.Index].Value.ToString();
                        if (strPcsOrMtrs == "P")
                        {
                            cmbPCSMtrs.Text = "Pcs";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "Mtrs";
                        }
                        txtRate.Text = dataGridView1[34, drv.Index].Value.ToString();
                        // Bale count (column 24) and bale text (column 23) are optional. When
                        // column 23 is empty, strBale stays "" and no list entry is matched below
                        // unless one has empty text.
                        if ((dataGridView1[24, drv.Index].Value != null) && (dataGridView1[24, drv.Index].Value.ToString() != ""))
                        {
                            txtNoOfBale.Text = dataGridView1[24, drv.Index].Value.ToString();
                        }
                        if ((dataGridView1[23, drv.Index].Value != null) && (dataGridView1[23, drv.Index].Value.ToString() != ""))
                        {
                            txtBales.Text = dataGridView1[23, drv.Index].Value.ToString();
                            strBale = txtBales.Text;
                        }
                        // The message is built before txtPcs is refreshed further down, so it
                        // records the previous piece count.
                        LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                        Flag = "E";//E=Edit

                        // The bale list is rebuilt first, so the check below runs against fresh
                        // entries. Only an entry whose whole text equals strBale gets checked.
                        Fill_ListBox();
                        //Check the bale no
                        for (int intLstIndex = 0; intLstIndex < lstBaleNo.Items.Count; intLstIndex++)
                        {
                            if (strBale == lstBaleNo.Items[intLstIndex].ToString())
                            {
                                lstBaleNo.SetItemCheckState(intLstIndex, CheckState.Checked);
                            }
                        }
                        //Read the Stock and dump the data to fields

                        fill_TransactionData();

                        txtPcs.Text = dataGridView1[28, drv.Index].Value.ToString();
                        txtMeterQty.Text = dataGridView1[29, drv.Index].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Fill transaction data.</summary>
        public void fill_TransactionData()
        {
            // For each checked bale, the data layer returns the returned quantity for this item,
            // customer and bale. The loop adds these up alongside the bale's stock values. There
            // is no try block here, so a failure propagates to the caller.
            double totalStock = 0;
            double totalSale = 0;
            double TotalAvailPcs = 0;
            double totalPcsSale = 0;

            double PcsAvailPcs = 0;

            txtMeterQty.Text = "0";
            txtHistory.Text = "";
            txtPcsHistory.Text = "";

            for (int Pltint = 0; Pltint < lstBaleNo.Items.Count; Pltint++)
            {
                if (lstBaleNo.GetItemChecked(Pltint) != true)
                {
                    continue;
                }

                // Each bale's qty and Valueq start at zero before the data layer call fills them
                // by reference.
                double qty = 0, Valueq = 0;

                Program.ObjInvoiceDL.ReadSR_QtyPerBale(Convert.ToInt64(alstItem.SelId), Convert.ToInt64(alstCustomer.SelId), ((Weldano.AmisysItem)lstBaleNo.Items[Pltint]).Text.ToString(), ref qty, ref Valueq);

                ((Weldano.AmisysItem)lstBaleNo.Items[Pltint]).Value4 = qty;
                totalSale = totalSale + qty;
                totalPcsSale = totalPcsSale + Valueq;

                // Text3 must be numeric text, or double.Parse throws. Each entry must also be a
                // Weldano.AmisysItem, or the cast throws InvalidCastException.
                TotalAvailPcs = TotalAvailPcs + double.Parse(((Weldano.AmisysItem)lstBaleNo.Items[Pltint]).Text3.ToString());

                totalStock = totalStock + ((Weldano.AmisysItem)lstBaleNo.Items[Pltint]).Value3;

                // This is recomputed every pass, so only the final value matters. Example: two
                // bales with Value3 100 and 80 and Text3 "30" and "20" give 180 - 50 = 130.
                PcsAvailPcs = totalStock - TotalAvailPcs;
            }

            // The checked count replaces the bale count loaded from grid column 24. With nothing
            // checked, all totals show 0.
            txtNoOfBale.Text = lstBaleNo.CheckedItems.Count.ToString();
            txtMeterQty.Text = totalStock.ToString();
            txtPcs.Text = totalSale.ToString();
            // Example: returned quantities 10 and 5 with Valueq 4 and 2 show "15-6=9".
            txtPcsHistory.Text = totalSale.ToString() + "-" + double.Parse(totalPcsSale.ToString()) + "=" + (totalSale - totalPcsSale).ToString();
            txtHistory.Text = totalStock.ToString() + "-" + double.Parse(TotalAvailPcs.ToString()) + "=" + PcsAvailPcs.ToString();

        }

        /// <summary>Delete row from item grid view.</summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">    Event information.</param>
        public void Delete_RowFrom_ItemGridView(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Yes leaves e.Cancel false, so the row removal goes ahead, and recalculates the
                // grid only when blnGridChanged is set.
                switch (System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record",
                "Confirmation Delete",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:

                        //To check weather Grid is changed or not
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        // Cancelling stops the removal, and the row is made visible again.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Fill sequence no.</summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Only rows marked "I" in column 10 are numbered, and each gets its own grid
                // index, so numbers skip footer rows. For example, item rows at 0 and 2 get 0 and
                // 2.
                Int64 iTotal;
                iTotal = dataGridView1.Rows.Count;

                for (int i = 0; i < iTotal; i++)
                {
                    // A null in column 10 throws NullReferenceException, which is caught, and rows
                    // after it stay unnumbered while earlier ones keep their numbers.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


    }
}

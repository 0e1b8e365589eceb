/*
 * Moves the invoice's fixed footer of charges, taxes, subtotals, round-off and bill amount from
 * the grid into ObjInvoice, and sets up the supplier, agent and design pickers and the checks run
 * before an entry is accepted. SetChargesAndTotal walks the last 33 grid rows and, for each charge
 * or tax row, calls SetChargesPerc to pack that row's rate, amount, percentage, description and
 * mode into one comma-joined string. ReversSetChargesPerc unpacks strings of that shape back into
 * grid rows, so the field order in the two methods must stay the same. Each method catches its own
 * exceptions, shows the message and writes it to the exception log. None of them passes an
 * exception to its caller: Validate_Entry returns false and SetChargesPerc returns an empty string
 * instead.
 */
#region NameSpaces

using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using System.Reflection;
using System.Collections.Generic;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;

#endregion NameSpaces
namespace ABM_6.Forms.InvoiceP
{
    #region Class frmPurchaseNewPeocess
    /// <summary>
    /// Implements the form logic for PurchaseNewPeocess
    /// </summary>
    public partial class frmPurchaseNewPeocess : Form
    {
        #region Methods


        /// <summary>
        /// Copies the fixed footer block of the grid into ObjInvoice. The block is the last 33
        /// rows, laid out bottom-up: bill amount last, round-off above it, then six groups of
        /// charges or taxes, each with a subtotal row. Column 3 holds the description and column 35
        /// the amount. Adding or removing a footer row shifts every offset below, so the offsets
        /// must change together with the grid layout.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // With fewer than 33 rows the first row index is negative, so the grid indexer throws
            // before any field of ObjInvoice is assigned.
            try
            {

                // Grid layout from the bottom: Count-33 subtotal 1, -32..-28 charges 1-5, -27
                // subtotal 2, -26..-22 taxes 1-5, -21 subtotal 3, -20..-16 charges 6-10, -15
                // subtotal 4, -14..-10 taxes 6-10, -9 subtotal 5, -8..-4 charges 11-15, -3
                // subtotal 6, -2 round-off, -1 bill amount.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // An empty first subtotal cell is stored as zero instead of stopping the copy.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Description cells are read without a null check, so an empty description cell
                // also stops the copy at that row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc catches its own parse errors and returns "", so a bad column 34
                // value stores an empty percentage string and the copy goes on to the next field.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Only some amount cells are null-checked and set to 0. Elsewhere a null cell
                // throws on ToString, and the catch leaves every later field in this method
                // unassigned, while earlier fields keep their new values.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                // Rows Count-31 to Count-24 follow the same steps as row Count-32. The description
                // is read unchecked, the percentage string is packed from the row, and a null
                // amount is stored as 0.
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

                // Unlike the first subtotal, the second has no null check. An empty cell here
                // throws, and taxes 1 to 15 and all later totals are left unassigned.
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

                // The property name Tax03Des__IM_Tax03Desc is the same one FillSetChargesAndTotal
                // reads for tax row 3, so the value is written back into the same row.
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
                // From tax 4 onward no amount cell is null-checked. Each remaining footer row must
                // therefore hold a numeric amount for the copy to reach the bill amount.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());


                // Charges 6 to 10 occupy rows Count-20 to Count-16, between subtotal 3 and
                // subtotal 4.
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

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // The lowercase tax06Desc to tax10Desc properties match the ones
                // FillSetChargesAndTotal reads for these rows.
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

                // Charges 11 to 15 occupy rows Count-8 to Count-4, the last group before subtotal
                // 6.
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

                // Round-off and bill amount are copied as the grid shows them. This method does
                // not recompute them from the subtotals.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name, the exception message and its
                // source. The same text is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one comma-joined string for a charge or tax row: rate (column 31), amount (column
        /// 5, 0 when empty), parsed value, description (column 2), and a one-character mode.
        /// Example: column 34 "12.5%" with rate "R" and amount 1000 gives
        /// "R,1000,12.5,&lt;desc&gt;,%". Any parse failure is logged and shown, and an empty string
        /// is returned instead.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {

            try
            {
                // The rate cell is read without a null check. A null cell throws, and the catch
                // returns "" for the whole row.
                string IM_Rate = dataGridView1[31, intRow].Value.ToString();
                double IM_Amt;
                // A null or empty amount cell becomes 0, so the packed string starts with
                // something like "R,0," instead of failing.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                    IM_Amt = 0;
                else
                    IM_Amt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                double IM_Charges01Perc;
                string IM_Desc;
                // Column 2 is read unchecked as well, so every charge or tax row needs a value
                // there for the string to be built.
                string IM_ChargesDesc01 = dataGridView1[2, intRow].Value.ToString();
                // A null column 34 leaves IM_Desc empty. The final else branch below then gives
                // percentage 0 with mode "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    IM_Desc = "";
                    IM_Charges01Perc = 0;
                }
                else
                {
                    IM_Desc = dataGridView1[34, intRow].Value.ToString();
                }
                // Each branch below overwrites both defaults, so the mode always ends up as "#" or
                // one of the five symbols, never the blank.
                string IM_ChargesPerc01 = "";
                IM_ChargesPerc01 = " ";
                IM_Charges01Perc = 0;
                string fstrStr3;
                // The last character of column 34 decides the mode. "*", "x", "X", "%" and "=" are
                // kept as the mode and stripped before parsing, so "5x" gives 5 with mode "x". Any
                // other ending is parsed whole with mode "#", so "250" gives 250 and "#".
                if (IM_Desc.Length > 1)
                {
                    // Only the last character is tested, so "5%x" keeps "x" as the mode and then
                    // fails to parse "5%", which returns "".
                    fstrStr3 = IM_Desc.Substring(IM_Desc.Length - 1, 1);
                    if (fstrStr3 == "*" | fstrStr3 == "x" | fstrStr3 == "X" | fstrStr3 == "%" | fstrStr3 == "=")
                    {
                        IM_ChargesPerc01 = fstrStr3;
                        // For "12.5%" this parses "12.5". A remaining part that is not a number,
                        // such as "ab%", throws and the method returns "".
                        IM_Charges01Perc = double.Parse(IM_Desc.Substring(0, IM_Desc.Length - 1));
                    }
                    else
                    {
                        IM_ChargesPerc01 = "#";
                        // Here the whole text must be a number in the current culture. For
                        // example, "250" gives 250, while "12.5 %" with a space before the sign
                        // throws.
                        IM_Charges01Perc = double.Parse(IM_Desc.ToString());

                    }


                }
                else if (IM_Desc.Length == 1)
                {
                    // A single character is never taken as a mode. "7" gives 7 with "#", but "%"
                    // on its own fails to parse and the method returns "".
                    IM_Charges01Perc = double.Parse(IM_Desc);
                    IM_ChargesPerc01 = "#";
                }
                else
                {
                    // An empty column 34 gives percentage 0. With rate "R", amount 0 and
                    // description "D" the result is "R,0,0,D,#".
                    IM_Charges01Perc = 0;
                    IM_ChargesPerc01 = "#";
                }

                // The number parts are joined with the current culture's formatting, so a culture
                // whose decimal separator is a comma adds extra commas to the string.
                string value = IM_Rate + "," + IM_Amt + "," + IM_Charges01Perc + "," + IM_ChargesDesc01 + "," + IM_ChargesPerc01;
                return value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The empty string is stored by SetChargesAndTotal as that row's percentage.
                // ReversSetChargesPerc cannot unpack it, because it needs at least four commas.
                return "";
            }
        }




        #endregion Methods

        #region Form Events

        private void frmPurchaseNewPeocess_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes to the form log and the end entry to the general log.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme is applied before the user rights. If theming throws, the rights are
                // not applied and the End entry is not written.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Sets the supplier picker's position, company object and group filter, so these are in
        /// place when the list is shown.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {

                // The list is placed relative to the control's own location, with offsets 130 to
                // the right and 150 down.
                alstCustomer.X_Axis = alstCustomer.Location.X+130;
                alstCustomer.Y_Axis = alstCustomer.Location.Y+150;
                // The company object comes from Program.MyCmp2. The picker reads its list through
                // it.
                alstCustomer.objCmp = Program.MyCmp2;
                // Limits the supplier list to the supplier group, so the selected id is always an
                // account from that group.
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only a positive selected id loads the account, so clearing the selection leaves the
        /// agent, transport, city and credit days as they were.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // The selected id is read once and used both for the positive check and for
                // loading the account.
                long Acc_id = alstCustomer.SelId;

                if (Acc_id > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

                    // The empty Account created above is replaced by the object ReadAccountNew
                    // returns. Its AccDetails must not be null, or the fill stops on the first
                    // read.
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(Acc_id);
                    // The agent id is passed through a string into int.Parse, so a missing agent
                    // or a value outside the int range throws and stops the fill. Transport, city
                    // and credit days then remain as they were.
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    // Transport and credit days are converted with ToString, but city is assigned
                    // directly, so a null city clears the text box instead of throwing.
                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = ObjAccount.AccDetails.City__AD_City;
                    txtpymtdays.Text = ObjAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_ShowList()
        {

            try
            {
                // The agent list uses a fixed screen position and size, unlike the supplier list,
                // which is placed relative to its own control.
                alstAgent.X_Axis = 600;
                alstAgent.Y_Axis = 50;
                alstAgent.W_Width = 375;
                alstAgent.H_Height = 350;
                // The agent list is reloaded from the supplier-agent group each time it opens, so
                // new agents show without reopening the form.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void alstDesign_ShowList()
        {

            try
            {

                // Keyword list 1 feeds the design picker. Each item shows the keyword value and
                // carries its id.
                List<Keyword> oLstKeyword = new List<Keyword>();
                // FillList is called with 1 on every opening, so the design list follows whatever
                // the keyword table holds at that moment.
                oLstKeyword = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> oList = new List<AmisysItem>();
                // Items keep the order FillList returns. Each AmisysItem pairs the keyword value
                // as display text with its id.
                for (int i = 0; i < oLstKeyword.Count; i++)
                {
                    oList.Add(new AmisysItem(oLstKeyword[i].KeyValue__Z_KeyValue, oLstKeyword[i].Id__Z_Id));
                }
                // The whole item list is replaced on each opening, so stale designs do not remain.
                alstDesign.Items = oList;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                
                // Adding the line is left to SetAddItemNew. Any exception it lets through is shown
                // and logged here, and the form stays open.
                SetAddItemNew();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every check runs, even after an earlier one fails, so the user can get several warnings
        /// in a row. The last failing check decides which control gets focus. The method returns
        /// true only when all checks pass.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool flag = true;
                // The supplier id and reference are captured before any check, so the duplicate
                // lookup below uses them even when one of them is missing.
                long Pur_id = alstCustomer.SelId;
                string Pur_InvoiceNo = txtPurchaseInvNo.Text.ToString();
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    flag = false;
                }

                // Only an exactly empty reference is rejected. Text made only of spaces passes
                // this check.
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    flag = false;
                }
                //Check Duplicate_Record
                bool result_Duplicate = ObjPurchaseDL.IsDuplicate_Record(Pur_id, Pur_InvoiceNo, txtPrefix.Text.ToString(), this.ItemId);
                if (result_Duplicate == true)
                {
                    MessageBox.Show("Purchase Number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    flag = false;
                }

                //Check Duplicate_InvoiceRecord
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                // The invoice number is checked with its prefix and suffix, and GvId is passed
                // along as well.
                bool result_InvoiceDuplicate = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, GvId);
                if (result_InvoiceDuplicate == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    flag = false;
                }
                // This is true only if none of the four checks set flag to false.
                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning false on any exception means a failing data-layer call or a bad
                // invoice number blocks the entry instead of letting it through.
                return false;
            }
        }

    }
    #endregion
}

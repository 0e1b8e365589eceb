/*
 * Copies a purchase-invoice grid's footer rows into the invoice object and fills the form's
 * supplier, agent and design pick lists. It also checks header fields before an invoice is
 * accepted. SetChargesAndTotal reads 33 footer rows counted back from the grid's last row. For
 * each charge or tax row it calls SetChargesPerc to pack that row's rate details into one
 * comma-joined string. alstCustomer_SelIndexChanged can write the supplier's discount into the
 * charge-06 input cell, which SetChargesAndTotal later reads back. Every method catches its own
 * exceptions, shows and logs them, and returns a fallback instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item;
using ABM6_Account;
using Excel = Microsoft.Office.Interop.Excel;
using ObbeNix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVAT : Form
    {
        /// <summary>
        /// Failure flag for the most recent SetChargesAndTotal run. It is cleared at the start of
        /// each run and set to true only in that method's catch block.
        /// </summary>
        private bool blnSetDataFailed = false;
        /// <summary>
        /// Footer layout, counted from the last row (Count = Rows.Count): Count-33 is TotalAmt01;
        /// Count-32..-28 are charges 01-05; Count-27 is TotalAmt02; Count-26..-22 are taxes 01-05;
        /// Count-21 is TotalAmt03; Count-20..-16 are charges 06-10; Count-15 is TotalAmt04;
        /// Count-14..-10 are taxes 06-10; Count-9 is TotalAmt05; Count-8..-4 are charges 11-15;
        /// Count-3 is TotalAmt06; Count-2 is round-off; Count-1 is the bill amount. With 40 rows,
        /// TotalAmt01 is row 7, the bill amount is row 39, and rows 0-6 hold items.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Cleared first so that a failure from an earlier call does not carry over into this
            // run.
            blnSetDataFailed = false;
            // The grid must have at least 33 rows. With fewer, the first index is negative, the
            // grid indexer throws, and the catch block sets the failure flag before any field is
            // assigned.
            try
            {
                // Column 35 holds each footer row's amount and column 3 its description. Only some
                // rows get a null check that falls back to 0. On the other rows a null cell
                // throws, the catch block takes over and sets blnSetDataFailed, so btnSave_Click
                // stops before saving the fields after that row with their earlier values.
                if (dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value == null)
                { ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0; }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value.ToString();
                // The Perc fields receive the packed string built by SetChargesPerc, not a number.
                // If SetChargesPerc fails, it shows its own message and returns an empty string,
                // and this method goes on without setting the failure flag.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc((dataGridView1.Rows.Count - 32)); //Added on 29_Sep_2015
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc((dataGridView1.Rows.Count - 31)); //Added on 29_Sep_2015
                if (dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value == null)
                { ObjInvoice.Charges02Amt__IM_Charges02Amt = 0; }
                else
                { ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value.ToString()); }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc((dataGridView1.Rows.Count - 30)); //Added on 29_Sep_2015
                if (dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value == null)
                { ObjInvoice.Charges03Amt__IM_Charges03Amt = 0; }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc((dataGridView1.Rows.Count - 29)); //Added on 29_Sep_2015
                if (dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value == null)
                { ObjInvoice.Charges04Amt__IM_Charges04Amt = 0; }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc((dataGridView1.Rows.Count - 28)); //Added on 29_Sep_2015
                if (dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value == null)
                { ObjInvoice.Charges05Amt__IM_Charges05Amt = 0; }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value.ToString());
                }
                // This subtotal row has no null fallback, so an empty TotalAmt02 cell ends the run
                // here, after charges 01-05 have already been written.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc((dataGridView1.Rows.Count - 26)); //Added on 29_Sep_2015
                if (dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value == null)
                { ObjInvoice.Tax01Amt__IM_Tax01Amt = 0; }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc((dataGridView1.Rows.Count - 25)); //Added on 29_Sep_2015
                if (dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value == null)
                { ObjInvoice.Tax02Amt__IM_Tax02Amt = 0; }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value.ToString());
                }
                // The target property spelling differs from the other tax description properties
                // and is used exactly as declared.
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc((dataGridView1.Rows.Count - 24)); //Added on 29_Sep_2015
                if (dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value == null)
                { ObjInvoice.Tax03Amt__IM_Tax03Amt = 0; }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc((dataGridView1.Rows.Count - 23)); //Added on 29_Sep_2015
                // From tax 04 onward, no amount cell in the footer has a null fallback.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc((dataGridView1.Rows.Count - 22)); //Added on 29_Sep_2015
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value.ToString());
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value.ToString());
                // Charge 06's row (Count-20) is the row whose column 34
                // alstCustomer_SelIndexChanged can fill with the supplier discount. That value
                // reaches the invoice through SetChargesPerc below.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc((dataGridView1.Rows.Count - 20)); //Added on 29_Sep_2015
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc((dataGridView1.Rows.Count - 19)); //Added on 29_Sep_2015
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc((dataGridView1.Rows.Count - 18)); //Added on 29_Sep_2015
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc((dataGridView1.Rows.Count - 17)); //Added on 29_Sep_2015
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc((dataGridView1.Rows.Count - 16)); //Added on 29_Sep_2015
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value.ToString());
                // The tax 06-10 description properties begin with a lowercase name, while their
                // Perc and Amt properties do not.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc((dataGridView1.Rows.Count - 14)); //Added on 29_Sep_2015
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc((dataGridView1.Rows.Count - 13)); //Added on 29_Sep_2015
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc((dataGridView1.Rows.Count - 12)); //Added on 29_Sep_2015
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc((dataGridView1.Rows.Count - 11)); //Added on 29_Sep_2015
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc((dataGridView1.Rows.Count - 10)); //Added on 29_Sep_2015
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value.ToString());
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc((dataGridView1.Rows.Count - 8)); //Added on 29_Sep_2015
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc((dataGridView1.Rows.Count - 7)); //Added on 29_Sep_2015
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc((dataGridView1.Rows.Count - 6)); //Added on 29_Sep_2015
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc((dataGridView1.Rows.Count - 5)); //Added on 29_Sep_2015
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc((dataGridView1.Rows.Count - 4)); //Added on 29_Sep_2015
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value.ToString());
                // The last three footer rows carry the final subtotal, the round-off and the bill
                // amount, in that fixed order.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value.ToString());
            }
            catch (Exception exe)
            {
                // Any exception stops all remaining assignments. The fields already written keep
                // their new values, and the message names this form and method.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exe.Message + " Source : " + exe.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                blnSetDataFailed = true;
            }
        }

        //Added on 29_Sep_2015
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // A null in column 31 or column 2 throws here or at the description read, so the
                // method returns an empty string.
                string perstr = dataGridView1[31, intRow].Value.ToString();
                double perStrChrgPerc;
                // A null or empty column 5 counts as a rate of 0. Any other text must parse as a
                // double, or the catch path runs.
                if ((dataGridView1[5, intRow].Value == null) || (dataGridView1[5, intRow].Value.ToString() == ""))
                {
                    perStrChrgPerc = 0;
                }
                else { perStrChrgPerc = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()); }

                double chargeamtval;
                string chargeamttemp = "";
                string chargeamt = "";
                // A null column 34 is treated the same as empty text, which later yields value 0
                // and operator "#".
                if (dataGridView1[34, intRow].Value == null)
                { chargeamttemp = ""; chargeamtval = 0; }
                else
                {
                    chargeamttemp = dataGridView1[34, intRow].Value.ToString();
                }
                string perStrCharges = "";
                string perstrDsc = dataGridView1[2, intRow].Value.ToString();


                chargeamt = "";
                // Reset on every path, so the value set in the null branch above is always
                // replaced by the parsing below.
                chargeamtval = 0;
                // The operator check needs at least two characters: one for the number and one for
                // the symbol. For "10=" the value is 10 and the operator is "=".
                if (chargeamttemp.Length > 1)
                {
                    chargeamt = chargeamttemp.Substring((chargeamttemp.Length - 1), 1);
                    if ((chargeamt == "*") | (chargeamt == "x") | (chargeamt.ToUpper() == "X") | (chargeamt == "%") | (chargeamt == "="))
                    {
                        perStrCharges = chargeamt;
                        chargeamtval = double.Parse((chargeamttemp.Substring(0, (chargeamttemp.Length - 1))));
                    }
                    else
                    {
                        perStrCharges = "#";
                        chargeamtval = double.Parse(chargeamttemp.ToString());
                    }
                }
                else
                { if (chargeamttemp.Length == 1) { chargeamtval = double.Parse(chargeamttemp); perStrCharges = "#"; } else { chargeamtval = 0; perStrCharges = "#"; } }
                string imPrst = perstr + "," + perStrChrgPerc + "," + chargeamtval + "," + perstrDsc + "," + perStrCharges;
                return imPrst;
            }
            catch (Exception exe)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exe.Message + " Source : " + exe.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers store this empty string as the row's Perc field.
                return "";
            }
        }

       
        /// <summary>
        /// Writes a start log entry, applies the form theme, then applies the current user's rights
        /// to the form's controls. If either of those steps throws, the end log entry is skipped.
        /// </summary>
        private void frmPurchaseNewVAT_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exe)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exe.Message + " Source : " + exe.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where the supplier list appears, relative to the gbWork group box, and which
        /// company and account group it lists from. It does not load items here.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120; alstCustomer.Y_Axis = gbWork.Location.Y + 90; alstCustomer.objCmp = Program.MyCmp2; alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception exe)
            {
                // Any exception leaves the list settings as they were before the failing
                // assignment.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exe.Message + " Source : " + exe.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a supplier is picked and copies that account's agent, transport, city and
        /// credit days into the form. Ids of 0 or below are ignored, and the form is left
        /// unchanged.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long idx = alstCustomer.SelId;
                if (idx > 0)
                {
                    ABM6_Account.Account tmpacc = new ABM6_Account.Account();
                    tmpacc = Program.ObjAccountDL.ReadAccountNew(idx);
                    // The agent id is parsed back to an int from its text, so a value outside the
                    // int range throws before any field is filled.
                    alstAgent.SelId = int.Parse(tmpacc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = tmpacc.AccDetails.AgentName1;
                    txtTransport.Text = tmpacc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = tmpacc.AccDetails.City__AD_City;
                    txtpymtdays.Text = tmpacc.AccDetails.creditDays__AD_CreditDays.ToString();
                    double Disc = tmpacc.AccDetails.Discount__AD_Discount;
                    // The company INI setting defaults to "F". Only the exact value "T" turns on
                    // copying the supplier discount.
                    string SuppDiscFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (SuppDiscFlag == "T")
                    {
                        // Writes the discount into column 34 of the charge-06 footer row
                        // (Rows.Count-20). SetChargesPerc later reads that cell as the charge's
                        // input value.
                        dataGridView1[34, (dataGridView1.Rows.Count - 20)].Value = Disc;
                    }
                }
            }
            catch (Exception exe)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exe.Message + " Source : " + exe.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Sets a fixed 300 by 350 list window placed relative to gbWork. The agent accounts are
        /// reloaded from the account data layer each time the list is shown.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650; alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300; alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception exe)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exe.Message + " Source : " + exe.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Converts the keywords returned by FillList(1) into list items that pair each keyword's
        /// value text with its id. The list is rebuilt on each show, and an empty result gives an
        /// empty list.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<Keyword> tmp = new List<Keyword>();
                tmp = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> itmthree = new List<AmisysItem>();
                for (int j = 0; j < tmp.Count; j++)
                {
                    itmthree.Add(new AmisysItem(tmp[j].KeyValue__Z_KeyValue, tmp[j].Id__Z_Id));
                }
                alstDesign.Items = itmthree;
            }
            catch (Exception exe)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exe.Message + " Source : " + exe.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Adds the item first, then moves focus. An exception in SetAddItemNew skips the
                // focus change.
                SetAddItemNew();
                //Added on 05_10_2019 to focus item list after click on add button
                string AddItemFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Purchase", "AddItemFocus", "Group");
                // The INI setting defaults to "Group". Only the exact value "Item" focuses the
                // item list, and any other value focuses the group combo.
                if (AddItemFocus == "Item")
                {
                    alstItem.Focus();
                }
                else{
                    cmbGroup.Focus();
                }
                
            }
            catch (Exception exe)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exe.Message + " Source : " + exe.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        /// <summary>
        /// Returns true only if every check passes. Checks do not stop at the first failure, so
        /// several warnings can appear in a row, and focus ends on the control of the last failed
        /// check.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool blnRecordFind = true;
                long intAccID = alstCustomer.SelId;
                string suppRef = txtPurchaseInvNo.Text.ToString();
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    blnRecordFind = false;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    blnRecordFind = false;
                }
                // The supplier-reference duplicate check runs even when no supplier was chosen,
                // using whatever id SelId holds. ItemId is passed through to the data layer.
                bool suppFind = ObjPurchaseDL.IsDuplicate_Record(intAccID, suppRef, txtPrefix.Text.ToString(), ItemId);
                if (suppFind == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // This warning moves focus to the invoice number box, not to the supplier
                    // reference box that was checked.
                    txtInvNo.Focus(); blnRecordFind = false;
                }
                // Text in the invoice number box that is not an integer makes Convert.ToInt32
                // throw. The catch block then shows the error and returns false.
                int InvNum = Convert.ToInt32(txtInvNo.Text.ToString());
                // The prefix, suffix and numeric invoice number are checked together with GvId. A
                // match produces the same warning text as the supplier-reference check.
                bool findvch = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNum, GvId);
                if (findvch == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus(); blnRecordFind = false;
                }
                return blnRecordFind;
            }
            catch (Exception exe)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exe.Message + " Source : " + exe.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception always counts as a failed validation.
                return false;
            }
        }
    }
}

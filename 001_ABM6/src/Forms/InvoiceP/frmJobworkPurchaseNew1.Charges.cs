/*
 * Copies the fixed block of footer rows at the bottom of dataGridView1 into ObjInvoice: charges,
 * taxes, running subtotals, round-off and bill amount. SetChargesPerc packs each row's account,
 * amount, rate and flag into one comma-joined string. The form also applies its theme and user
 * rights on load, and prepares the customer, agent and design lookup lists. Choosing a customer
 * fills fields from that customer's account. Item lines are added or updated through AddItem, and
 * the invoice numbers are checked for duplicates. Every method here catches its own exceptions,
 * shows the message box and writes the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item;
using ABM6_Account;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    using Account = ABM6_Account.Account;
    public partial class frmJobworkPurchaseNew1 : Form
    {
        /// <summary>
        /// Reads the last 33 grid rows by offset from Rows.Count, using column 3 for descriptions
        /// and column 35 for amounts. The offsets are: -33 TotalAmt01; -32..-28 charges 1–5; -27
        /// TotalAmt02; -26..-22 taxes 1–5; -21 TotalAmt03; -20..-16 charges 6–10; -15 TotalAmt04;
        /// -14..-10 taxes 6–10; -9 TotalAmt05; -8..-4 charges 11–15; -3 TotalAmt06; -2 round-off;
        /// -1 bill amount. For example, with 40 rows, row 7 is TotalAmt01 and row 39 is the bill
        /// amount. The grid needs at least 33 rows, or the first index is out of range.
        /// </summary>
        private void SetChargesAndTotal()
        {


            try
            {
                // A null amount cell is stored as 0 only for TotalAmt01, charges 1–5 and taxes
                // 1–3. Every other amount is converted directly.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // Descriptions are read with Value.ToString() and no null check, so an empty
                // description cell throws and lands in the catch.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field stores the composite "account,amount,rate,creditdebit,flag"
                // string built by SetChargesPerc, not a number. If that method fails, the field
                // gets an empty string.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);

                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);

                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);

                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);

                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());

                // TotalAmt02 is the subtotal row directly after charges 1–5. It is converted
                // without a null check.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Taxes 1–5 start here, in the five rows after the second subtotal.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);

                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 onward no amount is null-checked. A null cell ends the method in the
                // catch, and fields assigned before it keep their new values.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // TotalAmt03 is the subtotal row after taxes 1–5.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 6–10 occupy the five rows after the third subtotal.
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

                // TotalAmt04 is the subtotal row after charges 6–10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Taxes 6–10 follow the fourth subtotal. Their description properties use a
                // lower-case "tax" prefix on the ObjInvoice side.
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

                // TotalAmt05 is the subtotal row after taxes 6–10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges 11–15 are the last charge block, ending four rows before the grid's end.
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

                // The final three rows are TotalAmt06, round-off and the bill amount, in that
                // order.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message takes the form "Err ~ form name ~ method()  :   message Source :
                // source". It is shown to the user, then written to the exception log, and the
                // method returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds "AccountId,Amount,Rate,CreditDebit,Flag" from one grid row. Column 31 gives the
        /// account, column 5 the amount, column 34 the rate text and column 2 the credit/debit
        /// text. For example, account 12, an empty amount cell, rate "18%" and column 2 "Dr" give
        /// "12,0,18,Dr,%". The doubles are formatted with the current culture when concatenated.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string Account_ID = dataGridView1[31, intRow].Value.ToString();
                double Credit_Debit;
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                    Credit_Debit = 0.00;
                else
                    Credit_Debit = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double ChargesPerc;
                string strChargesPercentage;
                // A null rate cell becomes an empty string, which later falls into the last branch
                // and gives rate 0 with flag "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strChargesPercentage = "";
                    ChargesPerc = 0.00;
                }
                else
                    strChargesPercentage = dataGridView1[34, intRow].Value.ToString();

                string Flag;
                // Column 2 must hold a value; a null here throws and the method returns an empty
                // string.
                string CreditDebit = dataGridView1[2, intRow].Value.ToString();


                // Flag and ChargesPerc are reset here for every row, before the rate text is
                // parsed.
                Flag = " ";
                ChargesPerc = 0.00;

                // Only text of two or more characters can carry a trailing flag. A single
                // character is always parsed as a plain number.
                if (strChargesPercentage.Length > 1)
                {
                    string str1 = strChargesPercentage.Substring(strChargesPercentage.Length - 1, 1);
                    // A trailing *, x, X, % or = is taken as the flag and stripped before parsing.
                    // For example, "5x" gives rate 5 with flag "x", and "2.5=" gives rate 2.5 with
                    // flag "=".
                    if (str1 == "*" | str1 == "x" | str1 == "X" | str1 == "%" | str1 == "=")
                    {
                        Flag = str1;
                        ChargesPerc = Double.Parse(strChargesPercentage.Substring(0, strChargesPercentage.Length - 1));

                    }
                    else
                    {
                        // Text with no recognised suffix is parsed whole with flag "#". For
                        // example, "12.5" gives rate 12.5, while "12a" throws a FormatException.
                        Flag = "#";
                        ChargesPerc = Double.Parse(strChargesPercentage.ToString());
                    }
                }
                else if (strChargesPercentage.Length == 1)
                {
                    // A single character must be a digit. For example, "5" gives rate 5, but "%"
                    // alone makes Double.Parse throw.
                    ChargesPerc = Double.Parse(strChargesPercentage);
                    Flag = "#";
                }
                else
                {
                    // An empty rate text gives rate 0 with flag "#".
                    ChargesPerc = 0.0;
                    Flag = "#";
                }

                string chrgs_PercAccId = Account_ID + "," + Credit_Debit + "," + ChargesPerc + "," + CreditDebit + "," + Flag;
                return chrgs_PercAccId;
            }



            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                // On any parse or null failure the caller receives an empty string instead of the
                // five-part value.
                return "";

            }
        }

        /// <summary>
        /// Logs the start through WriteFormLog and the end through WriteLog. Between them it
        /// applies the form theme and enables or disables controls for the current user's rights
        /// list. If the theme or rights step throws, the end entry is not written.
        /// </summary>
        private void frmJobworkPurchaseNew1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the customer list 120 and 90 pixels from gbWork's location and gives it the
        /// company object. The account group depends on Suffix: "P1" uses WrpGrp1Acc, "P2" uses
        /// WrpGrp2Acc, and any other value, including null, uses WrpGrp3Acc. The comparison is
        /// case-sensitive.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;

                if(Suffix == "P1")
                {
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
                }
                else if(Suffix == "P2")
                {
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp2Acc.ToString();
                }
                else
                {
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
                }
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // A SelId of 0 or less leaves the agent, transport, city and payment-days fields
                // unchanged.
                long intAccountId = alstCustomer.SelId;

                if (intAccountId > 0)
                {
                    Account ObjAccount = new Account();
                    // The account read here supplies agent, transport, city and credit days
                    // through its AccDetails.
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(intAccountId);
                    // The agent id is round-tripped through ToString and int.Parse, so a value
                    // outside the int range throws and is caught below.
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = ObjAccount.AccDetails.City__AD_City;
                    txtpymtdays.Text = ObjAccount.AccDetails.creditDays__AD_CreditDays.ToString();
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
        /// Opens the agent list at 650 pixels right of and 8 pixels above gbWork, sized 300 by 350.
        /// Its items are reloaded from the supplier-agent account group every time the list is
        /// shown.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 8;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        /// <summary>
        /// Converts keyword list 1 into list items, pairing each KeyValue text with its Id in the
        /// same order as returned.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                var FItemsLists = new List<Keyword>();
                FItemsLists = Program.ObjKeywordDL.FillList(1);

                List<Weldano.AmisysItem> ItemsDetailLists = new List<Weldano.AmisysItem>();

                for (int i = 0; i < FItemsLists.Count; i++)
                {
                    ItemsDetailLists.Add(new Weldano.AmisysItem(FItemsLists[i].KeyValue__Z_KeyValue, FItemsLists[i].Id__Z_Id));
                }
                alstDesign.Items = ItemsDetailLists;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The save mode decides the id passed to AddItem. "New" passes 0 and "Edit" passes the id
        /// from txtid. Any other SaveFlag value does nothing. Both branches reject an empty item
        /// selection and clear the grid entry boxes only after AddItem returns.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {


                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {

                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();

                        // Returning here skips AddItem and leaves the entry boxes as typed, so the
                        // user can pick an item.
                        return;
                    }

                    AddItem(0);
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {

                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();

                        return;
                    }
                    // ItemId is a form field that Validate_Entry also reads. It is set only in
                    // this Edit branch; in New mode it keeps its earlier value. Non-numeric txtid
                    // text throws a FormatException, which is caught below.
                    ItemId = Convert.ToInt64(txtid.Text);


                    string item = alstItem.SelText;
                    long itemId = alstItem.SelId;


                    AddItem(ItemId);
                    Clear_GridTextBoxes();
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
        /// Runs all three checks without returning early, so several warnings can appear in turn.
        /// The result is false if any check fails. An empty purchase invoice number still goes on
        /// to the duplicate checks.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                long AccountId = alstCustomer.SelId;

                string InvoiceNum = txtPurchaseInvNo.Text.ToString();
                bool value = true;

                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    value = false;
                }
                // Checks the customer, purchase invoice number, prefix and current ItemId
                // together. A true result means a matching record already exists.
                bool valid = ObjPurchaseDL.IsDuplicate_Record(AccountId,InvoiceNum.ToString(),txtPrefix.Text.ToString(), ItemId);
                if (valid)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    value = false;

                }
                // Non-numeric or empty txtInvNo text throws here. The catch then returns false
                // after showing the error.
                int InvNum = int.Parse(txtInvNo.Text.ToString());

                // Checks the internal invoice number against prefix, suffix and ItemId, separately
                // from the supplier's purchase invoice number.
                bool validinv = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNum, ItemId);

                if (validinv)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    value = false;

                }


                return value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception counts as a failed validation, so the entry is not treated as
                // valid.
                return false;
            }

        }
    }
}

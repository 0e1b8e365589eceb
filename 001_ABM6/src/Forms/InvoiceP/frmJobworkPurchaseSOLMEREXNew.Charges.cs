/*
 * Builds the invoice footer values and drives the entry controls of a jobwork purchase form.
 * SetChargesAndTotal reads a fixed block of 33 rows at the bottom of dataGridView1 and copies each
 * row's description and amount into ObjInvoice. For each charge or tax row it calls
 * SetChargesPerc, which packs that row's rate cell, type and base amount into one comma-separated
 * string. The lookup handlers position the customer, agent and design lists and fill them from the
 * account and keyword data layers; choosing a customer copies its agent, transport, city and
 * credit days into the form. btnAdd_Click and Validate_Entry check the item and invoice-number
 * inputs, and every method reports failures through the same message box and exception log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item;
using IxveRix.DataLayer;
using IxveRix.Defination;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseSOLMEREXNew : Form
    {
        #region Function

        /// <summary>
        /// Copies the grid's footer rows into ObjInvoice by counting back from the last row, so the
        /// footer must always be the final 33 rows, whatever the number of item rows above it.
        /// Column 3 holds the description and column 35 the amount. The layout from the end is: -33
        /// subtotal 1, -32..-28 charges 1-5, -27 subtotal 2, -26..-22 taxes 1-5, -21 subtotal 3,
        /// -20..-16 charges 6-10, -15 subtotal 4, -14..-10 taxes 6-10, -9 subtotal 5, -8..-4
        /// charges 11-15, -3 subtotal 6, -2 round off and -1 bill amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Any exception stops the copy partway, so fields assigned before the failing row keep
            // their new values and later fields keep whatever they held before.
            try
            {
                // Worked example: with 40 grid rows the footer starts at row 7 (40 - 33), and the
                // bill amount read at the end comes from row 39.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                // Description cells are read with ToString and no null check, so an empty
                // description cell throws and jumps to the catch below.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field gets the packed "description,amount,rate,type,operator"
                // string from SetChargesPerc, or an empty string if that row could not be parsed.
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
                // Unlike charges 1-5, the subtotal cell is converted without a null check, so an
                // empty subtotal cell ends the method through the catch.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                // Taxes 1-3 treat a null amount as 0, like charges 1-5 above.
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
                // This assignment targets a property named Tax03Perc, while the neighbouring rows
                // use the doubled-name form.
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 onward, every amount is converted directly, so each of these footer
                // cells must hold a value for the copy to finish.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // Subtotal 3 sits between taxes 1-5 and charges 6-10 and is read the same way as
                // the other subtotals.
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
                // Subtotal 4 closes the charges 6-10 group, and taxes 6-10 follow at offsets -14
                // to -10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                // The description properties for taxes 6-10 begin with a lower-case "tax", unlike
                // the percentage and amount properties beside them.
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
                // Subtotal 5 closes the taxes 6-10 group, and the last five charges follow at
                // offsets -8 to -4.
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
                // The last three rows are fixed: subtotal 6, then round off, then the bill amount
                // in the grid's final row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The same pattern is used in every handler in this file: build one text line from
                // the form name, method name, message and source, show it to the user, then write
                // it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs one footer row into "Description,Amount,Rate,Type,Operator". The description comes
        /// from column 31, the base amount from column 5, the type from column 2, and the rate text
        /// from column 34. On any exception it returns "" after logging the error.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is read without a null check, so an empty cell there sends the row to
                // the catch and yields "".
                string Description = dataGridView1[31, intRow].Value.ToString();
                double Amount;
                // A null or empty base-amount cell becomes 0.0, so a charge with no base amount
                // still produces a string.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                    Amount = 0.0;
                else
                    Amount = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                double Percentage;
                string Percentageincharacter;
                // A null rate cell becomes an empty string, which the length checks below turn
                // into rate 0 with operator "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    Percentageincharacter = "";
                    Percentage = 0.0;
                }
                else
                    Percentageincharacter = dataGridView1[34, intRow].Value.ToString();
                string operator1;
                string Type = dataGridView1[2, intRow].Value.ToString();
                // These resets make the null branch above irrelevant to the result, because
                // Percentage and operator1 are always reassigned by one of the three branches that
                // follow.
                operator1 = " ";
                Percentage = 0.0;
                // When the rate text ends in *, x, X, % or =, that character becomes the operator
                // and the rest is parsed as the rate; for example, "5%" gives rate 5 and operator
                // "%". Any other ending makes the whole text the rate with operator "#", so "12.5"
                // gives 12.5 and "#".
                if (Percentageincharacter.Length > 1)
                {
                    //Separating Last Character from Charges Value
                    string operatorindex = Percentageincharacter.Substring(Percentageincharacter.Length - 1, 1);
                    // A trailing operator with nothing numeric before it, such as "x%", makes
                    // double.Parse throw, so the method returns "".
                    if (operatorindex == "*" | operatorindex == "x" | operatorindex == "X" | operatorindex == "%" | operatorindex == "=")
                    {
                        operator1 = operatorindex;
                        Percentage = double.Parse(Percentageincharacter.Substring(0, Percentageincharacter.Length - 1));
                    }
                    else
                    {
                        operator1 = "#";
                        Percentage = double.Parse(Percentageincharacter.ToString());
                    }
                }
                else if (Percentageincharacter.Length == 1)
                {
                    // A single character is parsed as a number with no operator check, so "7"
                    // gives rate 7 and "#", while "%" alone throws and returns "".
                    Percentage = double.Parse(Percentageincharacter);
                    operator1 = "#";
                }
                else
                {
                    Percentage = 0.0;
                    operator1 = "#";
                }
                // The numbers are joined with the default double formatting; for example,
                // description "Freight", amount 1000, rate 5, type "A" and operator "%" give
                // "Freight,1000,5,A,%".
                string ValuesconvertedinString = Description + "," + Amount + "," + Percentage + "," + Type + "," + operator1;
                return ValuesconvertedinString;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        #endregion
        #region Form Events

        /// <summary>
        /// On load, the form writes a start entry with WriteFormLog, applies the theme, applies the
        /// current user's rights list to the form, and then writes an end entry with WriteLog.
        /// </summary>
        private void frmJobworkPurchaseSOLMEREXNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme is applied before the user rights, so any control state that
                // UserStatus sets is applied after theming.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region alstLedger Events

        /// <summary>
        /// Prepares the customer lookup before it opens: it places the lookup at an offset from the
        /// gbWork group box, gives it the company object Program.MyCmp2, and picks the account
        /// group from Suffix.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // The offsets are measured from gbWork, so moving that group box also moves the
                // lookup.
                alstCustomer.X_Axis = gbWork.Location.X + 120; // position of alst
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                // Only "P1" selects group 1 and only "P2" selects group 2, so every other suffix
                // falls through to group 3.
                if (Suffix == "P1")
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
                else if (Suffix == "P2")
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp2Acc.ToString();
                else
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a customer is chosen, this reads the full account and copies its first agent,
        /// transport, city and credit days into the form. A SelId of 0 or less means no selection,
        /// and the fields are then left as they are.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long accountid = alstCustomer.SelId;
                if (accountid > 0)
                {
                    ABM6_Account.Account Get_Data = new ABM6_Account.Account();
                    // The account read by ReadAccountNew replaces the instance created on the line
                    // above.
                    Get_Data = Program.ObjAccountDL.ReadAccountNew(accountid); ;
                    // The agent id is round-tripped through ToString and int.Parse, so it must fit
                    // in an int; a larger value throws and stops the remaining fields from being
                    // filled.
                    alstAgent.SelId = int.Parse(Get_Data.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = Get_Data.AccDetails.AgentName1;
                    txtTransport.Text = Get_Data.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = Get_Data.AccDetails.City__AD_City;
                    txtpymtdays.Text = Get_Data.AccDetails.creditDays__AD_CreditDays.ToString();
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
        /// <summary>
        /// Each time the agent lookup opens, it is given a fixed 300 by 350 size next to gbWork and
        /// reloads its items from the supplier-agent account group, so accounts added in the
        /// meantime appear.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                // The Y offset is negative, so the agent list opens slightly above the top of
                // gbWork.
                alstAgent.Y_Axis = gbWork.Location.Y - 8;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Converts the keyword list returned by FillList(1) into lookup items for the design list,
        /// pairing each keyword's value text with its id.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<Keyword> Temp = new List<Keyword>();
                // The list created on the line above is replaced by the one returned here.
                Temp = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < Temp.Count; i++)
                {
                    Items.Add(new AmisysItem(Temp[i].KeyValue__Z_KeyValue, Temp[i].Id__Z_Id));
                }
                alstDesign.Items = Items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds or updates a grid item according to SaveFlag: "New" calls AddItem(0), and "Edit"
        /// calls AddItem with the id held in txtid. Any other SaveFlag value does nothing. Both
        /// paths require an item to be selected and clear the entry boxes after AddItem returns.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The item check is repeated in each branch, so with any other SaveFlag value no
                // warning is shown.
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    AddItem(0);
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // This stores the edited row's id in the shared ItemId field, which
                    // Validate_Entry also passes to its duplicate checks. A blank or non-numeric
                    // txtid throws here, and the catch below reports it.
                    ItemId = System.Convert.ToInt64(txtid.Text);
                    string SelText = alstItem.SelText;
                    long SelId = alstItem.SelId;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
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
        /// Runs all three checks even after one fails, so the user may see several warnings in a
        /// row and focus ends on the field of the last failed check. It returns false if any check
        /// fails or if an exception occurs.
        /// </summary>
        private Boolean Validate_Entry()
        {
            try
            {
                long CustId = alstCustomer.SelId;
                string PurchaseInvoice = txtPurchaseInvNo.Text.ToString();
                Boolean result = true;
                // An empty purchase invoice number still goes on to the duplicate lookup below
                // with an empty string.
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    result = false;
                }

                // The duplicate lookup uses the customer, the purchase invoice number, the prefix
                // and the current ItemId, which is 0 unless an edit has set it.
                Boolean strPurchaseID = ObjPurchaseDL.IsDuplicate_Record(CustId, PurchaseInvoice.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (strPurchaseID)
                {
                    System.Windows.Forms.MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    result = false;
                }

                // txtInvNo must hold an integer; otherwise int.Parse throws, the catch shows the
                // error, and validation returns false.
                int InvoiceNum2 = int.Parse(txtInvNo.Text.ToString());

                // The second duplicate check is keyed on prefix, suffix and the numeric invoice
                // number, again passing ItemId.
                Boolean StrInvoiceNum = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvoiceNum2, ItemId);
                if (StrInvoiceNum)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    result = false;
                }

                // result stays true only when none of the three checks above set it to false.
                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
    }
}

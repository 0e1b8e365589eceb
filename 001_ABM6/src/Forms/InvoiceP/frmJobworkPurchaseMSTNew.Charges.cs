/*
 * Copies the summary rows at the bottom of dataGridView1 into ObjInvoice, and packs each charge or
 * tax row's quantity and rate into a comma string. It also drives the customer, agent and design
 * pickers, the add-item button and entry validation. SetChargesAndTotal reads the last 33 grid
 * rows at fixed offsets from the end and calls SetChargesPerc once per charge or tax row, so the
 * grid must already hold that block below its other rows. Choosing a customer reads the account
 * and fills the agent, transport, city and credit-day fields. btnAdd_Click passes 0 or the id from
 * txtid to AddItem, depending on SaveFlag. Every method catches its own exceptions, shows the
 * formatted message and writes it to the exception log, so no exception reaches the caller;
 * SetChargesPerc then returns an empty string and Validate_Entry returns false.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LorraTor;
using ABM6_Account;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using Microsoft.VisualBasic;
#endregion

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMSTNew : Form
    {
        #region User Defined Functions

        /// <summary>
        /// Fills ObjInvoice's description, percentage string and amount fields from 33 rows counted
        /// back from Rows.Count. Row Count-33 is TotalAmt01, followed by groups of five charge or
        /// tax rows, each group ending in a total row; round-off is at Count-2 and the bill amount
        /// at Count-1. For example, with 40 rows TotalAmt01 comes from row 7 and BillAmt from row
        /// 39. Column 3 supplies the descriptions and column 35 the amounts.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc fields store the packed string from SetChargesPerc, not a number; when
                // that call fails, an empty string is stored.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2-5, a null amount here is mapped to 0.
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
                // Rows Count-27, -21, -15, -9 and -3 are the totals that sit between groups. Their
                // amounts are read straight from column 35, so those cells must hold a value.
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
                // From Tax04 onward there is no null check, so a null amount cell in any remaining
                // summary row throws and the rest of the assignments are skipped.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                // Charges06 to Charges10 sit between TotalAmt03 and TotalAmt04 and follow the same
                // description, Perc and amount pattern as the first group.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20); ;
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
                // Round-off and bill amount are the last two rows. Inserting or removing a row
                // anywhere in the summary block shifts every offset above, so all of these reads
                // must change together.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message is built from the form name, the failing method's name, the
                // exception message and its source. It is shown to the user first and then written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs one summary row into the string Hsn,quantity,rate,column 2 value,operator. The
        /// rate cell in column 34 may end in an operator character: "18%" gives rate 18 and
        /// operator %, "2.5x" gives 2.5 and x, and a plain "5" gives 5 with #. For example, Hsn
        /// "A", quantity 10, rate "18%" and column 2 "V" produce "A,10,18,V,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string Hsn;
                double Qty;
                double rate;
                String durRate;
                string vType;
                // Columns 31 and 2 are not null-checked. A null cell in either throws, and the
                // method then returns an empty string through the catch block.
                Hsn = dataGridView1[31, intRow].Value.ToString();
                // A null or empty quantity cell becomes 0 instead of failing the parse.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    Qty = 0;
                }
                else
                {
                    Qty = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                // A null rate cell is treated as an empty string, which later reaches the
                // zero-rate branch.
                if (dataGridView1[34, intRow].Value == null)
                {
                    durRate = "";
                    rate = 0;
                }
                else
                {
                    durRate = dataGridView1[34, intRow].Value.ToString();
                }
                vType = dataGridView1[2, intRow].Value.ToString();
                string oprator;
                oprator = " ";
                // Operator and rate are reset here on every path; each branch below then sets
                // both.
                rate = 0;
                // Only strings of two or more characters can carry a trailing operator. A single
                // character is always parsed as a number, so a lone "%" throws and the method
                // returns an empty string.
                if (durRate.Length > 1)
                {
                    // The non-short-circuit | runs every comparison. The accepted suffixes are *,
                    // x, X, % and =.
                    if (durRate.Substring(durRate.Length - 1, 1) == "*" | durRate.Substring(durRate.Length - 1, 1) == "x" | durRate.Substring(durRate.Length - 1, 1) == "X" | durRate.Substring(durRate.Length - 1, 1) == "%" | durRate.Substring(durRate.Length - 1, 1) == "=")
                    {
                        oprator = durRate.Substring(durRate.Length - 1, 1);
                        // The suffix is stripped before parsing, so "10*" yields 10; text such as
                        // "ab%" still throws.
                        rate = double.Parse(durRate.Substring(0, durRate.Length - 1));
                    }
                    else
                    {
                        oprator = "#";
                        // With no recognised suffix, the whole string must parse as a number:
                        // "12.5" gives rate 12.5 and operator #.
                        rate = double.Parse(durRate.ToString());
                    }
                }
                else if (durRate.Length == 1)
                {
                    rate = double.Parse(durRate);
                    oprator = "#";
                }
                else
                {
                    rate = 0;
                    oprator = "#";
                }

                // Qty and rate use the default double-to-string conversion, so a quantity of 10.0
                // appears as "10".
                string strChargesPerc = Hsn + "," + Qty + "," + rate + "," + vType + "," + oprator;
                return strChargesPerc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The empty string tells the caller the row could not be packed;
                // SetChargesAndTotal stores it unchanged.
                return "";
            }
        }
        #endregion

        #region Form Event Function

        /// <summary>
        /// Writes a start entry, applies the theme to the form, applies the user-rights list to
        /// this form and writes an end entry. The end entry is written only if both calls succeed.
        /// </summary>
        private void frmJobworkPurchaseMSTNew_Load(object sender, EventArgs e)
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

        #endregion

        #region Control Part

        /// <summary>
        /// Prepares the customer picker: places it at fixed offsets from gbWork's location, sets
        /// its company object and chooses the account group from Suffix.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;

                alstCustomer.objCmp = Program.MyCmp2;
                // "P1" and "P2" select the first two groups. Any other Suffix, including null or
                // empty, falls through to the third group.
                if (Suffix == "P1")
                {
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
                }
                else if (Suffix == "P2")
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

        /// <summary>
        /// Copies the chosen customer account's first agent, transport, city and credit days into
        /// the form.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Int64 AccId = alstCustomer.SelId;

                // A SelId of 0 or less means nothing is selected, and the fields keep whatever
                // they held before.
                if (AccId > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    objAccount = Program.ObjAccountDL.ReadAccountNew(AccId);
                    // The agent id goes through its string form and int.Parse, so a value outside
                    // the Int32 range throws and the transport, city and credit-day fields are not
                    // filled.
                    alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objAccount.AccDetails.City__AD_City;
                    txtpymtdays.Text = objAccount.AccDetails.creditDays__AD_CreditDays.ToString();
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
        /// Positions the agent picker relative to gbWork, sizes it to 300 by 350, and on every call
        /// reloads its items from the supplier-agent account group.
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
        /// Rebuilds the design picker's items on every call from keyword list 1, pairing each
        /// keyword's value with its Id in list order.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<Keyword> ObjKeywordList = new List<Keyword>();
                ObjKeywordList = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> ObjWeldanoItemList = new List<Weldano.AmisysItem>();

                for (int i = 0; i < ObjKeywordList.Count; i++)
                {
                    ObjWeldanoItemList.Add(new Weldano.AmisysItem (@ObjKeywordList[i].KeyValue__Z_KeyValue, @ObjKeywordList[i].Id__Z_Id));
                }

                alstDesign.Items = ObjWeldanoItemList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands the entered item to AddItem, then clears the entry boxes. "New" passes 0. "Edit"
        /// parses txtid, stores the result in ItemId and passes it. Any other SaveFlag does
        /// nothing.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    // Empty item text stops the add before anything changes and returns focus to
                    // the item picker.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }
                    // An empty or non-numeric txtid throws here, so AddItem is not called and the
                    // entry boxes are not cleared.
                    ItemId = Convert.ToInt64(txtid.Text);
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
        #endregion

        #region "Validation Part"

        /// <summary>
        /// Returns false if any check fails. The checks are that a purchase invoice number is
        /// present, that no record exists with the same account, purchase invoice number and
        /// prefix, and that no record exists with the same prefix, suffix and invoice number.
        /// ItemId is passed to both duplicate lookups.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                long AccId;

                AccId = alstCustomer.SelId;
                string strPurchaseInvNo = txtPurchaseInvNo.Text.ToString();
                // Checking does not stop at the first failure. Each failing check shows its own
                // message and moves focus, so the last failing control ends up focused. For
                // example, an empty purchase number plus a taken invoice number produce two
                // messages, with focus on txtInvNo.
                bool ValFlag = true;

                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    ValFlag = false;
                }

                // This lookup runs even when the purchase number is empty, in which case it
                // searches with the empty string.
                Boolean bolRecorFound = ObjPurchaseDL.IsDuplicate_Record(AccId, strPurchaseInvNo.ToString(), txtPrefix.Text.ToString(), ItemId);

                if (bolRecorFound == true)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    ValFlag = false;
                }
                // int.Parse throws on an empty or non-numeric invoice number. The catch then
                // reports it and returns false, and the second duplicate check is skipped.
                int strInvoiceNum = int.Parse(txtInvNo.Text.ToString());
                Boolean bolRecorFound1 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), strInvoiceNum, ItemId);

                if (bolRecorFound1 == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    ValFlag = false;
                }

                return ValFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion
    }
}

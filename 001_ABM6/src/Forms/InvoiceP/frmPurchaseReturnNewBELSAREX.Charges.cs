/*
 * Copies the charge, tax, subtotal, round-off and bill-amount values from a fixed block of rows at
 * the bottom of dataGridView1 into ObjInvoice, and also handles form load, the supplier, agent and
 * design pick lists, and the button that opens the pending-material dialog. Each charge or tax row
 * supplies a description from column 3, an amount from column 35 and a comma-joined string that
 * SetChargesPerc builds from columns 31, 5, 34 and 2 of the same row. Choosing a supplier fills
 * the header text boxes from its account, can seed the discount cell that SetChargesAndTotal later
 * reads as Charges06, and lists that supplier's pending references in DataGridView2. Every method
 * catches any exception, shows it in a message box and writes it to the exception log, so a
 * failure part way through keeps whatever was assigned before it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_reference;
using ObbeNix;
using System.Reflection;
using ABM6_Voucher;
using Microsoft.Office.Interop.Excel;
using ABM6_Invoice;
using ABM6_Account;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewBELSAREX : Form
    {
        #region ObjInvoice.Charges
        /// <summary>
        /// Rows are found by their distance from the bottom of the grid, so the block must always
        /// be the last 33 rows: Rows.Count - 1 is the bill amount, - 2 the round off, - 3 total 06,
        /// and so on up to - 33 for total 01. With 40 rows, for example, Charges01 is read from row
        /// index 8 and the bill amount from row 39. With fewer than 33 rows the first index is
        /// negative, the grid indexer throws, and the catch leaves every ObjInvoice field
        /// unchanged.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // A null amount cell gives 0 here. Fields further down that read column 35 without
                // this check throw on a null cell instead, and the jump to the catch skips every
                // later assignment.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Descriptions in column 3 are read with Value.ToString() and no null check, so an
                // empty description cell stops the method at that row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field receives the packed string from SetChargesPerc, not a
                // number. If SetChargesPerc fails it has already shown its own message and returns
                // an empty string, and this method then carries on.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // The conditional expression does the same null-to-zero step as the if/else blocks
                // used for Charges02 to Charges05.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                // Charges02 to Charges05 follow the same pattern on the next four rows, Rows.Count
                // - 31 down to - 28, with a null amount becoming 0.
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

                // total 02

                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // TAX 1

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                // Tax rows use the same three columns as charge rows. Tax01 to Tax03 turn a null
                // amount into 0.
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                // TAX 2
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

                // TAX 3
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                // The description goes to Tax03Des__IM_Tax03Desc, a property name that differs
                // from the other Desc fields, so a search for Tax03Desc will not find this
                // assignment.
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);

                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                // TAX 4
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 on, every amount in column 35 is converted without a null check. Any
                // empty cell from here to the bill amount row raises an exception and leaves all
                // later fields as they were.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                // TAX 5
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Total 03
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                // The row at Rows.Count - 20 is also where alstCustomer_SelIndexChanged writes the
                // supplier discount into column 34, so that discount reaches ObjInvoice through
                // this SetChargesPerc call.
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

                // total 04
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Tax 6
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                // Tax06 to Tax10 write their descriptions to properties that start with a
                // lower-case tax, while the Perc and Amt properties start with Tax.
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                // Tax 7
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                // Tax 8
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                // Tax 9

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                // Tax 10
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                // total 05

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges

                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                // The last five charge rows, Rows.Count - 8 to - 4, sit between total 05 and total
                // 06.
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

                // total 06
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // RoundOff
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                // Bill Amount
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }

            catch (Exception obj_Err)
            {
                // The text has the form "Err ~ <form name> ~ SetChargesAndTotal() : <message>
                // Source : <source>". The same text is shown to the user and written to the
                // exception log, and every other method in this file builds it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj_Err.Message + " Source : " + obj_Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns five values joined by commas: column 31 text, the base value from column 5, the
        /// parsed percentage, column 2 text and an operator character. For example, with column 31
        /// "Y", column 5 "1000", column 34 "18%" and column 2 "Basic", the result is
        /// "Y,1000,18,Basic,%". On any exception it shows and logs the error and returns an empty
        /// string.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read with ToString() and no null check, so an empty cell in
                // either one ends in the catch and an empty result.
                string Half_Amt_Which_To_Appear = dataGridView1[31, intRow].Value.ToString();
                double BaseValue;

                // A null or empty column 5 counts as a base value of 0. Any other text must parse
                // as a double, or the method falls into the catch.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    BaseValue = 0;
                }
                else
                {
                    BaseValue = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double perc;
                string operators;
                string strPerc;

                // Column 34 holds the percentage text, which may end in an operator character. A
                // null cell is treated like an empty string and leads to the zero-percentage
                // branch below.
                if (dataGridView1[34, intRow].Value == null)
                { strPerc = ""; perc = 0; }
                else
                { strPerc = dataGridView1[34, intRow].Value.ToString(); }

                string strBaseValue = dataGridView1[2, intRow].Value.ToString();

                // All three branches below overwrite operators and perc, so the space set here
                // never reaches the result. The returned operator is always one of * x X % = or #.
                operators = " ";
                perc = 0;
                var strop = "";
                // Texts of two or more characters are checked for a trailing operator. For
                // example, "18%" gives operator % and perc 18, and "12.5" has no operator at the
                // end, so the whole text is parsed as 12.5 with operator #.
                if (strPerc.Length > 1)
                {
                    strop = strPerc.Substring(strPerc.Length - 1, 1);
                    if (strop == "*" | strop == "x" | strop == "X" | strop == "%" | strop == "=")
                    {
                        operators = strop;
                        // The operator character is removed before parsing. A text that is only an
                        // operator with nothing numeric before it, such as "x%", fails here and
                        // goes to the catch.
                        perc = double.Parse(strPerc.Substring(0, strPerc.Length - 1));
                    }
                    else
                    {
                        operators = "#";
                        perc = double.Parse(strPerc.ToString());
                    }
                }
                else if (strPerc.Length == 1)
                {
                    perc = double.Parse(strPerc);
                    operators = "#";
                }
                else
                {
                    perc = 0;
                    operators = "#";
                }

                // BaseValue and perc are turned back into text by string concatenation, so a value
                // of 0 appears as "0". Together with the cases above, the middle three fields are
                // always a number, a number and free text.
                string strPerc_BaseValue_operators_strBaseValue = Half_Amt_Which_To_Appear + "," + BaseValue + "," + perc + "," + strBaseValue + "," + operators;
                return strPerc_BaseValue_operators_strBaseValue;

            }
            catch (Exception obj_Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj_Err.Message + " Source : " + obj_Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        #endregion

        #region " =========   Form Control ========="


        /// <summary>
        /// On load, it writes a start entry with WriteFormLog, applies the theme to the form,
        /// applies the user-rights list to the form's controls through UserStatus, and then writes
        /// an end entry with WriteLog.
        /// </summary>
        private void frmPurchaseReturnNewBELSAREX_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception obj_Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj_Err.Message + " Source : " + obj_Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region " =========   DropDowns ========="

        /// <summary>
        /// Places the supplier list at a fixed offset (120, 110) from the gbWork group box and
        /// limits it to the supplier account group of the company object Program.MyCmp2.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110;

                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception obj_Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj_Err.Message + " Source : " + obj_Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a supplier is picked. Only a SelId above 0 loads account details and pending
        /// references; the bill-amount step at the end runs even when no supplier is selected.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long selid = alstCustomer.SelId;
                ABM6_Account.Account mc2;
                double Supp_Discount;
                string SuppDiscoutFlag;

                if (selid > 0)
                {
                    mc2 = new ABM6_Account.Account();
                    // The account is read by the selected id, and its agent, transport, city and
                    // credit days are copied into the agent list and the header text boxes.
                    mc2 = Program.ObjAccountDL.ReadAccountNew(selid);

                    // The agent id is converted to text and parsed as an int, so a missing or
                    // non-numeric id throws. The catch then skips the discount step and the
                    // reference list.
                    alstAgent.SelId = int.Parse(mc2.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = mc2.AccDetails.AgentName1;
                    txtTransport.Text = mc2.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = mc2.AccDetails.City__AD_City;
                    txtpymtdays.Text = mc2.AccDetails.creditDays__AD_CreditDays.ToString();

                    Supp_Discount = mc2.AccDetails.Discount__AD_Discount;

                    // The company INI setting SuppDiscoutFlag in section PurchaseInvoiceNew
                    // defaults to "F". Only an exact "T" copies the supplier discount into column
                    // 34 of the Charges06 row. For example, a discount of 5 there later becomes
                    // perc 5 with operator # in SetChargesPerc.
                    SuppDiscoutFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (SuppDiscoutFlag == "T")
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Supp_Discount;
                    }
                    
                    List<ABM6_reference.referenceM> lstreference = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjReference = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Pending references for the selected supplier are read with type "P". Each
                    // one becomes a new row in DataGridView2 below.
                    lstreference = ObjReference.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "P", "", "");

                    int InvoiceCnt = lstreference.Count;

                    // Set_DataGridView runs before any reference rows are inserted, so the inserts
                    // are made into the grid as that call leaves it.
                    Set_DataGridView();

                    for (int i = 0; i < InvoiceCnt; i++)
                    {
                        // Each insert is made at the current last row index, which pushes that
                        // last row down. References therefore appear in list order and the last
                        // row stays at the bottom; for example, starting with one row, the inserts
                        // go to index 0, then 1, then 2.
                        int InsertRowNo = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(InsertRowNo, 1);
                        DataGridView2[0, InsertRowNo].Value = "P";
                        // Cell 1 is replaced with a new checkbox cell and unchecked, so each
                        // reference can be ticked on its own. Column 0 is set to "P" to match the
                        // type used in the read.
                        DataGridViewCheckBoxCell dgvcbCheckBox = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[InsertRowNo].Cells[1] = dgvcbCheckBox;
                        DataGridView2[1, InsertRowNo].Value = false;

                        DataGridView2[2, InsertRowNo].Value = lstreference[i].Id__R_Id; // id
                        DataGridView2[3, InsertRowNo].Value = lstreference[i].Type__R_Type;
                        DataGridView2[4, InsertRowNo].Value = lstreference[i].No__R_No;
                        DataGridView2[5, InsertRowNo].Value = "";
                        DataGridView2[6, InsertRowNo].Value = lstreference[i].Date__R_Date;
                        DataGridView2[7, InsertRowNo].Value = "";
                        DataGridView2[8, InsertRowNo].Value = lstreference[i].Amount__R_Amt;
                        DataGridView2[9, InsertRowNo].Value = lstreference[i].TotalAmountRcvd;
                        DataGridView2[10, InsertRowNo].Value = lstreference[i].AmountPending;
                        // Rows added from pending references are shown with a pink background.
                        DataGridView2.Rows[InsertRowNo].DefaultCellStyle.BackColor = Color.Pink;
                    }

                }
                // An empty txtTotal gives a bill amount of 0. Text that does not parse as a number
                // throws and is handled by the catch.
                double BillAmount = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    BillAmount = Convert.ToDouble(txtTotal.Text.ToString());
                }
                if (DataGridView2.Rows.Count > 1)
                {
                    // The bill amount is written as text to column 11 of rows 1 and 2 of
                    // DataGridView2.
                    DataGridView2[11, 1].Value = BillAmount.ToString();
                    DataGridView2[11, 2].Value = BillAmount.ToString();
                }

            }
            catch (Exception obj_Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj_Err.Message + " Source : " + obj_Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {
                // Places the agent list at offset (650, 65) from gbWork, sizes it to 300 by 350,
                // and loads the accounts of the supplier-agent group each time the list is shown.
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 65;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception obj_Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj_Err.Message + " Source : " + obj_Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the design list from keyword list 1, turning each keyword into an AmisysItem of
        /// its value and id in the order FillList returns them.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> _itemList = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    _itemList.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }
                alstDesign.Items = _itemList;
            }
            catch (Exception obj_Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj_Err.Message + " Source : " + obj_Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Add gsm meter button
        /// <summary>
        /// Opens the pending-material dialog for the selected supplier and item, and on
        /// confirmation puts the returned transactions into the grid.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // A supplier must be chosen first, because its id is passed to the dialog as
                // SuppId. Without one, the method shows a message, moves focus to the supplier
                // list and returns.
                if (alstCustomer.SelId == 0)
                {
                    MessageBox.Show("Select Supplier First");
                    alstCustomer.Focus();
                    return;
                }

                // An empty item text blocks the dialog. Because the item selection is cleared at
                // the end of each call, every new add needs a fresh item choice.
                if (alstGrpItem.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstGrpItem.Focus();
                    return;
                }

                ABM_6.Forms.Process.frmPendinMaterialBELSAREX frmbatch = new ABM_6.Forms.Process.frmPendinMaterialBELSAREX();
                frmbatch.ItemId = alstGrpItem.SelId;

                // In Edit mode, the saved invoice id is passed as GvId; a new invoice passes none.
                if (SaveFlag == "Edit")
                {
                    frmbatch.GvId = ObjInvoice.Id__IM_Id.ToString();
                }
                frmbatch.InvoiceFlag = "I";
                frmbatch.ItemName = alstGrpItem.SelText;
                frmbatch.SaveFlag = SaveFlag;
                // Set_Existing_Value is called just before TemplstPendingInvoiceTran is handed
                // over, so the dialog gets the list as it stands after that call.
                Set_Existing_Value();
                frmbatch.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;

                frmbatch.SuppId = alstCustomer.SelId;

                // ShowDialog is modal, so the lines below run only after the dialog closes.
                frmbatch.ShowDialog();

                // Only a CancelFlag of exactly "N" copies the dialog's transaction list into
                // lstPendingInvoiceTran and refills the grid through Fillgv_FromPendingRoll. Any
                // other value leaves both as they were.
                if (frmbatch.CancelFlag == "N")
                {
                    lstPendingInvoiceTran=frmbatch.ObjlstInvoiceTran;
                    Fillgv_FromPendingRoll(lstPendingInvoiceTran);
                }
                // The dialog is disposed only after its result list has been taken. The copied
                // reference stays valid in lstPendingInvoiceTran.
                frmbatch.Dispose();

                // Clearing the item text and id makes the check above stop the next add until
                // another item is chosen.
                alstGrpItem.SelText = "";
                alstGrpItem.SelId = 0;
            }
            catch (Exception obj_Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + obj_Err.Message + " Source : " + obj_Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

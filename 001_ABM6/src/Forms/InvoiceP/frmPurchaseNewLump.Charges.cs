/*
 * Copies the footer rows of the purchase grid (subtotals, charges, taxes, round-off and bill
 * amount) into the invoice object, finding each row by its distance from the grid's last row. Each
 * charge or tax row's settings are packed into one comma-separated string. The form-load handler,
 * the supplier, agent and design pick lists, supplier selection, the Add button and the pre-save
 * validation share this form's grid and controls. Every method catches its own exceptions, shows
 * the message, writes it to the exception log and does not rethrow. SetChargesPerc then returns ""
 * and Validate_Entry returns false.
 */
namespace ABM_6.Forms.InvoiceP
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ObbeNix;
    using ABM6_Invoice.DataLayer;
    using Weldano;
    using ClassLibrary1;
    using System.Reflection;
    using ABM6_Item;
    using ABM6_Account;

    public partial class frmPurchaseNewLump : Form
    {
        /// <summary>
        /// Reads the last 33 rows of dataGridView1 in a fixed layout, from the top: TotalAmt01 at
        /// Count-33, Charges01–05, TotalAmt02, Tax01–05, TotalAmt03, Charges06–10, TotalAmt04,
        /// Tax06–10, TotalAmt05, Charges11–15, TotalAmt06, round-off at Count-2 and bill amount on
        /// the last row. Column 3 holds the description and column 35 the amount. For example, a
        /// grid of 40 rows has item rows 0–6, TotalAmt01 on row 7 and BillAmt on row 39. Inserting
        /// or removing a footer row shifts every offset below.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Only TotalAmt01, Charges02–05 and Tax01–03 turn an empty (null) amount cell into
                // 0. Every other read calls ToString on the cell value directly, so a null there
                // throws. Control then jumps to the catch, and the invoice fields already set keep
                // their new values while the later ones are left as they were.
                if (dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;

                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }

                // The description comes straight from column 3, while the Perc field gets the
                // packed "description,amount,percentage,type,marker" string that SetChargesPerc
                // builds from other columns of the same row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value == null)
                {

                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value == null)
                {

                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value.ToString());
                }


                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value == null)
                {

                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;

                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value.ToString());
                }


                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;

                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value.ToString());
                }



                // The second subtotal sits directly under the five charge rows, at Count-27, and
                // is read without a null check.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;



                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value.ToString());
                }


                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value == null)
                {

                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;

                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value == null)
                {

                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;

                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value.ToString());
                }


                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value.ToString());

                // The third subtotal follows Tax01–05, and Charges06 starts right after it at
                // Count-20. alstCustomer_SelIndexChanged writes the supplier discount into that
                // Charges06 row.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value.ToString());

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value.ToString());




                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value.ToString());



                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value.ToString());



                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value.ToString());



                // The fourth subtotal separates Charges06–10 from Tax06–10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value.ToString());





                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value.ToString());



                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value.ToString());



                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value.ToString());



                // The fifth subtotal at Count-9 comes before the last group of charges,
                // Charges11–15.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value.ToString());




                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value.ToString());




                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value.ToString());




                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value.ToString());



                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value.ToString());


                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value.ToString());



                // The last three rows hold the final subtotal, the round-off and the bill amount,
                // in that order, ending on the grid's last row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value.ToString());

                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value.ToString());

                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value.ToString());


            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown in a message box first and only then written to the
                // exception log, so the log entry waits until the user closes the box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Builds "description,amount,percentage,type,marker" for one footer row from column 31
        /// (description), column 5 (amount), column 34 (rate text) and column 2 (charge type). The
        /// numbers are joined with the default double-to-string format of the current culture, and
        /// no field is escaped. On any exception it returns "".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {

                string description = dataGridView1[31, intRow].Value.ToString();
                Double amount;
                // A null or empty amount cell counts as 0. Any other text must parse as a number,
                // or the method fails and returns "".
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    amount = 0;

                }
                else
                {
                    amount = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                Double percentage;
                string percsetter;
                // A null rate cell is treated as empty text, which leads to the last branch below:
                // percentage 0 with marker "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    percsetter = "";
                    percentage = 0;
                }
                else
                {
                    percsetter = dataGridView1[34, intRow].Value.ToString();

                }
                string percChar;
                string ChargesType = dataGridView1[2, intRow].Value.ToString();
                percChar = " ";
                percentage = 0;
                // Rate text of two or more characters may end in one of the markers *, x, X, % or
                // =. The marker is split off and the rest is parsed, so "12.5%" gives 12.5 with
                // "%" and "3x" gives 3 with "x". Without a trailing marker the whole text is
                // parsed and the marker is "#", so "15" gives 15 with "#".
                if (percsetter.Length > 1)
                {
                    string LastChar;
                    LastChar = percsetter.Substring(percsetter.Length - 1, 1);
                    // The single | operators evaluate every comparison, but on bool they give the
                    // same result as ||.
                    if (LastChar == "*" | LastChar == "x" | LastChar == "X" | LastChar == "%" | LastChar == "=")
                    {
                        percChar = LastChar;
                        // Text in front of the marker that is not a number, such as "ab%", throws
                        // FormatException, and the caller receives "".
                        percentage = Double.Parse(percsetter.Substring(0, percsetter.Length - 1));
                    }
                    else
                    {
                        percChar = "#";
                        percentage = Double.Parse(percsetter.ToString());
                    }

                }
                else if (percsetter.Length == 1)
                {
                    percentage = Double.Parse(percsetter);
                    percChar = "#";
                }
                else
                {
                    percentage = 0;
                    percChar = "#";
                }


                // For example, description "Freight", amount 100, rate "5%" and type "C" give
                // "Freight,100,5,C,%".
                string rtnvalue = description + "," + amount + "," + percentage + "," + ChargesType + "," + percChar;
                return rtnvalue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }


        }
        /// <summary>
        /// On load the handler logs the start with WriteFormLog, then applies the theme, then
        /// applies the user's rights from Program.LstUserRights to the form's controls. It logs the
        /// end with WriteLog. If the theme or rights step throws, the end entry is never written.
        /// </summary>
        private void frmPurchaseNewLump_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog (this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");



                Weldano.AmiTheme2016.ApplyTheme (this);
                Program.oGlobal.UserStatus (this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog (this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }


        }




        /// <summary>
        /// Places the supplier list relative to the gbWork group box (120 right, 90 down). Instead
        /// of filling Items itself, as the agent and design lists do, it hands over Program.MyCmp2
        /// and the supplier group number as text.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;

                alstCustomer.objCmp = Program.MyCmp2;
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
        /// When the user picks a supplier, the supplier's account is loaded and its agent,
        /// transport, city and credit days are copied into the form. For SelId 0 or less nothing
        /// changes, so clearing the selection leaves the earlier values in place.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long SId = alstCustomer.SelId;

                if (SId > 0)
                {
                    ABM6_Account.Account oAccount = new ABM6_Account.Account();
                    oAccount = Program.ObjAccountDL.ReadAccountNew(SId);
                    // The agent id goes through its string form and int.Parse. Any value that is
                    // not a whole number within int range throws and stops the remaining copies.
                    alstAgent.SelId = int.Parse(oAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = oAccount.AccDetails.AgentName1;
                    txtTransport.Text = oAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = oAccount.AccDetails.City__AD_City;
                    txtpymtdays.Text = oAccount.AccDetails.creditDays__AD_CreditDays.ToString();

                    //Supplier

                    Double SuppDiscount = oAccount.AccDetails.Discount__AD_Discount;

                    // The company INI file, section "PurchaseInvoiceNew", key "SuppDiscoutFlag",
                    // controls whether the supplier's discount is pushed into the grid. Only the
                    // exact value "T" does so. "F" is passed as the last argument, and any other
                    // value leaves the grid untouched.
                    String SupdiscoutFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (SupdiscoutFlag == "T")
                    {
                        // Row Count-20, column 34 is the rate cell of the Charges06 row, which
                        // SetChargesPerc reads as the rate text. A discount of 5 becomes "5"
                        // (percentage 5, marker "#"), and 2.5 becomes "2.5" (percentage 2.5,
                        // marker "#"), because its last character is not a marker.
                        dataGridView1[34, (dataGridView1.Rows.Count - 20)].Value = SuppDiscount;
                    }

                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Places the agent list 650 right of and 10 above gbWork, sized 300 by 350. Its items are
        /// reloaded from the supplier-agent account group every time the list is shown.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {

                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Rebuilds the design list each time it is shown: every keyword returned by FillList(1)
        /// becomes an AmisysItem holding the keyword's value and id, in the same order.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<Keyword> result = new List<Keyword>();
                result = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> _items = new List<AmisysItem>();
                for (int i = 0; i < result.Count; i++)
                {
                    _items.Add(new AmisysItem(result[i].KeyValue__Z_KeyValue, result[i].Id__Z_Id));
                }
                alstDesign.Items = _items;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }




        /// <summary>
        /// The Add button does no work of its own. It passes the click to SetAddItemNew, and any
        /// exception from that call is shown and logged here.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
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
        /// Runs every check in turn rather than stopping at the first failure. Each failed check
        /// shows its own warning and moves focus, so focus ends on the control of the last failed
        /// check, and the method returns true only if none failed.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool flag = true;
                long Cust_Id = alstCustomer.SelId;
                string PInvNo = txtPurchaseInvNo.Text.ToString();
                // An empty selected text means no supplier has been chosen. The duplicate checks
                // below still run in that case, using whatever SelId holds.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    flag = false;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    flag = false;
                }
                // This check looks for a record with the same supplier id, supplier reference,
                // prefix and ItemId. It runs even if the reference box was empty.
                bool ablnValRslt1 = ObjPurchaseDL.IsDuplicate_Record(Cust_Id, PInvNo, txtPrefix.Text.ToString(), ItemId);
                if (ablnValRslt1 == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    flag = false;
                }


                // The invoice number box must hold an integer. Empty or non-numeric text throws
                // here, so the invoice-number duplicate check is skipped and the catch returns
                // false.
                int InvNo = System.Convert.ToInt32(txtInvNo.Text.ToString());

                // This check looks for a record with the same prefix, suffix and invoice number,
                // passing GvId along with them.
                bool ablnValRslt = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, GvId);
                if (ablnValRslt == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    flag = false;
                }


                return flag;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;


            }


        }






    }
}

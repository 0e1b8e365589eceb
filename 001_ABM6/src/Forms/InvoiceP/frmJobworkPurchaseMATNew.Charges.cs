/*
 * Copies the summary rows at the foot of dataGridView1 into ObjInvoice and validates and fills the
 * purchase form's inputs. SetChargesAndTotal reads the last 33 grid rows by their offset from
 * Rows.Count, which yields a fixed order of totals, charges, taxes, round-off and bill amount. It
 * calls SetChargesPerc once per charge or tax row to pack that row's rate settings into one
 * comma-separated string. The list-feeding methods, btnAdd_Click and Validate_Entry share form
 * state such as Suffix, SaveFlag, ItemId and the picker controls. Each method catches its own
 * exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice;
using ABM6_Reference;
using ABM6_Complaint;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMATNew : Form
    {
        /// <summary>
        /// Maps the last 33 grid rows onto ObjInvoice by offset from Rows.Count: Count-33 is
        /// TotalAmt01, Count-32 to -28 are Charges01-05, -27 is TotalAmt02, -26 to -22 are
        /// Tax01-05, -21 is TotalAmt03, -20 to -16 are Charges06-10, -15 is TotalAmt04, -14 to -10
        /// are Tax06-10, -9 is TotalAmt05, -8 to -4 are Charges11-15, -3 is TotalAmt06, -2 is the
        /// round-off and -1 is the bill amount. Column 3 holds each description and column 35 each
        /// amount. Adding or removing a summary row shifts every offset.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // A null amount cell becomes 0 only for TotalAmt01, Charges01-05 and Tax01-03.
                // Every other amount, and every description, calls Value.ToString() directly.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }


                // Each charge or tax row sets three fields: the column 3 text, the packed rate
                // string from SetChargesPerc for the same row index, and the column 35 amount.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Same null-to-zero rule as the if/else blocks below, written as a conditional
                // expression.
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


                // TotalAmt02 has no null guard, so an empty amount cell here throws and jumps to
                // the catch.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());


                // First tax block, rows Count-26 to Count-22, which sit between the TotalAmt02 and
                // TotalAmt03 rows.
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
                // From Tax04 on, amounts are converted with no null check. A null cell raises an
                // exception, and the catch leaves every later field as it was.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());


                // TotalAmt03 follows the five Tax01-05 rows and comes before the Charges06-10
                // block.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());


                // Second charge block, rows Count-20 to Count-16. None of these amounts are
                // null-checked.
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


                // TotalAmt04 is the subtotal row between Charges06-10 and the Tax06-10 block.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());


                // Second tax block, rows Count-14 to Count-10. The description properties here are
                // spelled with a lower-case "tax" prefix.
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


                // TotalAmt05 is the subtotal row after Tax06-10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());


                // Third charge block, rows Count-8 to Count-4.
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


                // The last three grid rows are TotalAmt06, the round-off and the final bill
                // amount, in that order.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception _Err)
            {
                // Because assignments run top to bottom, an exception part-way leaves ObjInvoice
                // with the earlier fields updated and the later ones unchanged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "column31,column5,rate,column2,level" for one grid row. The rate and level come
        /// from the rate text in column 34. For example, column 31 "A", column 5 "2", column 34
        /// "5%" and column 2 "T" yield "A,2,5,T,%". It returns "" if any step throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string x_Reason, x_Ecess01;
                double x_EcessPrc01, x_ChargesPrc01;
                string x_ChargesTrade01, x_ChargesLevel01, x_ChargesTrade;

                // Column 31 is read with ToString() and no null check, so a null cell throws and
                // the method returns "".
                x_Ecess01 = dataGridView1[31, intRow].Value.ToString();

                // Column 5 treats null and empty text alike as 0. Any other text must parse as a
                // double.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    x_EcessPrc01 = 0;
                }
                else
                {
                    x_EcessPrc01 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                // A null column 34 becomes "", which later takes the zero-length branch: rate 0,
                // level "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    x_ChargesTrade01 = "";
                    x_ChargesPrc01 = 0;
                }
                else
                {
                    x_ChargesTrade01 = dataGridView1[34, intRow].Value.ToString();
                }

                x_ChargesTrade = dataGridView1[2, intRow].Value.ToString();

                // Defaults are reset here, so the value assigned inside the null branch above is
                // always replaced by the branches below.
                x_ChargesLevel01 = " ";
                x_ChargesPrc01 = 0;
                // For text of two or more characters, the last character is checked against the
                // markers *, x, X, % and =. "12.5%" gives level "%" and rate 12.5, and "3x" gives
                // level "x" and rate 3.
                if (x_ChargesTrade01.Length > 1)
                {
                    x_Reason = x_ChargesTrade01.Substring(x_ChargesTrade01.Length - 1, 1);
                    if (x_Reason == "*" | x_Reason == "x" | x_Reason == "X" | x_Reason == "%" | x_Reason == "=")
                    {
                        x_ChargesLevel01 = x_Reason;
                        x_ChargesPrc01 = double.Parse(x_ChargesTrade01.Substring(0, x_ChargesTrade01.Length - 1));
                    }
                    else
                    {
                        // With no marker, the whole text must be numeric. "18" gives level "#" and
                        // rate 18, while "18a" makes double.Parse throw.
                        x_ChargesLevel01 = "#";
                        x_ChargesPrc01 = double.Parse(x_ChargesTrade01.ToString());
                    }

                }
                else if (x_ChargesTrade01.Length != 1)
                {
                    // This branch can only be reached by zero-length text, which gives rate 0 and
                    // level "#".
                    x_ChargesPrc01 = 0;
                    x_ChargesLevel01 = "#";
                }
                else
                {
                    // A single character is parsed as the whole number. "5" gives 5 with level
                    // "#", while a lone "%" throws and the method returns "".
                    x_ChargesPrc01 = double.Parse(x_ChargesTrade01);
                    x_ChargesLevel01 = "#";
                }
                string x_Charges;
                // The doubles are joined with default string conversion, so x_EcessPrc01 and
                // x_ChargesPrc01 appear in the current culture's number format, for example "0"
                // when the cell was empty.
                x_Charges = x_Ecess01 + "," + x_EcessPrc01 + "," + x_ChargesPrc01 + "," + x_ChargesTrade + "," + x_ChargesLevel01;
                return x_Charges;
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An empty string goes back to the caller, and SetChargesAndTotal stores it as the
                // Perc field.
                return "";
            }
        }

        #region Form Event

        /// <summary>
        /// On load it writes a start entry to the form log, applies the theme, then applies user
        /// rights, and writes the end entry with WriteLog.
        /// </summary>
        private void frmJobworkPurchaseMATNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Runs after theming, so the rights pass sees the themed controls.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region User-defined Methods

        /// <summary>
        /// Sets the customer picker's screen position, company and account group just before the
        /// list shows.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // The picker is placed at a fixed offset of 120 and 90 from the gbWork group box,
                // so it moves with that box.
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                // The customer list's account group depends on Suffix. "P1" selects WrpGrp1Acc,
                // "P2" selects WrpGrp2Acc, and every other value falls through to WrpGrp3Acc.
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
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a customer is picked, it loads that account and fills the agent picker, transport,
        /// city and credit-days boxes from its details.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long x_AccId;
                x_AccId = alstCustomer.SelId;
                // SelId of 0 or less means no customer is chosen, so the dependent fields are left
                // untouched.
                if (x_AccId > 0)
                {
                    ABM6_Account.Account oAccount = new ABM6_Account.Account();
                    oAccount = Program.ObjAccountDL.ReadAccountNew(x_AccId);
                    // AgentId1 is turned into text and then parsed as int, so a value outside int
                    // range throws and the catch reports it.
                    alstAgent.SelId = int.Parse(oAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = oAccount.AccDetails.AgentName1;
                    txtTransport.Text = oAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = oAccount.AccDetails.City__AD_City;
                    txtpymtdays.Text = oAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                }
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the agent picker as a 300 by 350 box at fixed offsets from gbWork. It is filled
        /// with accounts from the GrpSupplierAgent group.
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
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the design picker from Program.ObjKeywordDL.FillList(1), wrapping each keyword as
        /// a display text and id pair.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> oKeywordList = new List<ABM6_Item.Keyword>();
                oKeywordList = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> oStrList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < oKeywordList.Count; i++)
                {
                    // Each AmisysItem takes the keyword's text as its display value and its Id as
                    // the key, in list order.
                    oStrList.Add(new Weldano.AmisysItem(oKeywordList[i].KeyValue__Z_KeyValue, oKeywordList[i].Id__Z_Id));
                }


                alstDesign.Items = oStrList;

            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the picked item to the grid and clears the entry boxes. In "New" mode it passes id
        /// 0, and in "Edit" mode it passes the id from txtid. Any other SaveFlag value does
        /// nothing.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Both modes first require alstItem to have text, then focus the picker and stop
                // if it is empty.
                if (this.SaveFlag == "New")
                {
                    if (this.alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    AddItem(0);
                    Clear_GridTextBoxes();
                }
                else if (this.SaveFlag == "Edit")
                {
                    if (this.alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // txtid must hold an integer. Empty or non-numeric text throws before AddItem
                    // runs. The parsed value is also kept in ItemId, which Validate_Entry passes
                    // to both duplicate checks.
                    ItemId = Convert.ToInt64(txtid.Text);
                    String msg = alstItem.SelText;
                    long Id = alstItem.SelId;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
                }
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns true only if the purchase invoice number is filled and neither duplicate check
        /// finds a match. It returns false when an exception occurs.
        /// </summary>
        private Boolean Validate_Entry()
        {
            try
            {

                long x_AccId;
                string x_PurInvNo;
                x_AccId = alstCustomer.SelId;
                x_PurInvNo = txtPurchaseInvNo.Text.ToString();


                // Checks do not return early, so one call can show up to three messages. Focus
                // ends on the control of the last failing check.
                Boolean IsValidated = true;
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    IsValidated = false;
                }

                // The first duplicate check runs even when txtPurchaseInvNo is empty. It uses the
                // selected customer's account id, the purchase invoice text, txtPrefix and ItemId.
                Boolean blnResult = ObjPurchaseDL.IsDuplicate_Record(x_AccId, x_PurInvNo.ToString(),txtPrefix.Text.ToString(), ItemId);

                if (blnResult == true)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    IsValidated = false;
                }

                int InvNo;
                // txtInvNo must parse as int. Empty text throws, and the catch returns false after
                // the earlier messages may already have shown.
                InvNo = int.Parse(txtInvNo.Text.ToString());
                Boolean blnResult2 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, ItemId);

                if (blnResult2 == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    IsValidated = false;
                }

                // True here means all three checks passed. Otherwise at least one warning was
                // shown.
                return IsValidated;
            }
            catch (Exception _Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _Err.Message + " Source : " + _Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        #endregion
    }
}

/*
 * Copies the invoice grid's footer rows and calculation cells into ObjInvoice, and handles the
 * form's load, lookup lists, item add button and entry validation. SetChargesAndTotal reads rows
 * at fixed offsets counted back from the grid's last row and calls SetChargesPerc once per charge
 * or tax row, which packs that row's cells into one comma-separated string. The customer list's
 * group depends on the form's Suffix, and picking a customer fills the agent, transport, city and
 * credit-day fields from its account. btnAdd_Click and Validate_Entry both use the ItemId field,
 * which the add button sets in Edit mode and the duplicate checks then use. Every method catches
 * its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ObbeNix;
using ABM6_Account;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewkITY : Form
    {
        #region Functions

        /// <summary>
        /// Fills ObjInvoice from the last 33 grid rows, which form a fixed footer in this order:
        /// sub total, charges 1-5, total 2, tax 1-5, total 3, charges 6-10, total 4, tax 6-10,
        /// total 5, charges 11-15, total 6, round off and bill amount. With 50 rows, for example,
        /// the sub total is row 17 (50 - 33) and the bill amount is row 49 (50 - 1). Adding or
        /// removing a footer row shifts every offset here.
        /// </summary>
        private void SetChargesAndTotal()
        {
            #region "Try"
            // Assignments run top to bottom, so an exception on one row leaves every later
            // ObjInvoice field as it was before this call.
            try
            {
                ////To Set data in field for sub total
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // A sub total cell holding null is stored as 0 rather than converted.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Column 3 is read as the row's description and column 35 as its amount; the
                // description cell is not null-checked, so a null there throws and ends the method
                // in the catch.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field gets the whole packed string from SetChargesPerc, not just
                // a number.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Charges rows 1-5 and tax rows 1-3 store a null amount as 0; later rows convert
                // column 35 directly, and a null there throws.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ////To Set Data In Field For Charges Perc/Ammount 02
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

                // Running totals such as this one are copied from the grid as they are; nothing
                // here adds up the charge amounts.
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
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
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
                // Tax 4 and tax 5 have no null check on the amount, unlike tax 1-3.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());


                //'To Set Data In Field For Charges Perc/Ammount 03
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

                //'To Set Data In Field For Charges Perc/Ammount 04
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

                //'To Set Data In Field For Charges Perc/Ammount 05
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

                //'To Set Data In Field For Sub Total Amt, RoundOff, Bill Amt
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            #endregion "Try"

            #region catch
            catch (Exception ex)
            {
                // Every catch in this file builds the same log line: form name, method name,
                // exception message and source.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Builds a five-part string for one grid row: TransId, amount, rate, transaction flag and
        /// operator, joined by commas. Example: column 31 "4", column 5 "250", column 34 "18%",
        /// column 2 "A" gives "4,250,18,A,%". Returns an empty string if any step throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            #region "Try"
            try
            {
                // Columns 31 and 2 are not null-checked, so a null in either makes the method
                // return an empty string.
                string TransId = dataGridView1[31, intRow].Value.ToString();
                double ChargesAmt;
                // An empty or null amount in column 5 becomes 0 rather than failing the
                // conversion.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    ChargesAmt = 0;
                }
                else
                {
                    ChargesAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double ChargesPerc;
                string CalcOp;
                // A null column 34 is treated as an empty expression, which takes the final else
                // branch below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    CalcOp = "";
                    ChargesPerc = 0;
                }
                else
                {
                    CalcOp = dataGridView1[34, intRow].Value.ToString();
                }
                string chargesOpr;
                string TransactionFlag = dataGridView1[2, intRow].Value.ToString();
                chargesOpr = " ";
                ChargesPerc = 0;
                string CalVal;
                // Looks for an operator as the last character of the expression. "18%" gives
                // operator "%" and rate 18; "2.5x" gives "x" and 2.5.
                if (CalcOp.Length > 1)
                {
                    CalVal = CalcOp.Substring(CalcOp.Length - 1, 1);
                    // Only *, x, X, % and = count as operators; any other last character means the
                    // whole text is read as a plain number.
                    if (CalVal == "*" | CalVal == "x" | CalVal == "X" | CalVal == "%" | CalVal == "=" )
                    {
                        chargesOpr = CalVal;
                        ChargesPerc = double.Parse(CalcOp.Substring(0, CalcOp.Length - 1));
                    }
                    else
                    {
                        // "#" marks a rate entered with no operator, e.g. "12.5" gives rate 12.5
                        // and operator "#".
                        chargesOpr = "#";
                        ChargesPerc = double.Parse(CalcOp.ToString());
                    }


                }
                else if (CalcOp.Length == 1)
                {
                    // A single character must itself be a number; a lone "%" or "x" fails
                    // double.Parse, and the catch returns an empty string.
                    ChargesPerc = double.Parse(CalcOp);
                    chargesOpr = "#";
                }
                else
                {
                    // An empty expression gives rate 0 with the "#" operator, so the row still
                    // yields a five-part string.
                    ChargesPerc = 0;
                    chargesOpr = "#";
                }

                // Numbers are joined using default double-to-string formatting, so 250.0 appears
                // as "250".
                string taxstring = TransId + "," + ChargesAmt + "," + ChargesPerc + "," + TransactionFlag + "," + chargesOpr;

                return taxstring;

            }
            #endregion "Try"

            #region catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
            #endregion
        }

        #endregion

        #region Events

        /// <summary>
        /// On load, writes a start entry to the form log, applies the theme, applies the user's
        /// rights through UserStatus, then writes an end entry.
        /// </summary>
        private void frmJobworkPurchaseNewkITY_Load(object sender, EventArgs e)
        {
            #region "Try"
            try
            {

                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme is applied before user rights, so UserStatus works on controls that
                // are already themed.
                Weldano.AmiTheme2016.ApplyTheme(this);


                #region User Rights & Status
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                #endregion

                // The end entry goes through WriteLog, not WriteFormLog, and is skipped if any
                // earlier step throws.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            #endregion "Try"

            #region catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Sets up the customer list before it is shown: its position relative to the gbWork group
        /// box, its company object and the account group it lists.
        /// </summary>
        private void alstCustomer_ShowList()
        {

            #region "Try"
            try
            {
                // The list's position is an offset from gbWork, so moving the group box moves the
                // list with it.
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                // The group follows Suffix: "P1" gives WrpGrp1Acc, "P2" gives WrpGrp2Acc, and any
                // other value, null included, gives WrpGrp3Acc.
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
            #endregion "Try"
            #region catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// When a customer is chosen, loads its account and copies agent, transport, city and
        /// credit days into the form's fields.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            #region "Try"
            try
            {
                long LedgerID = alstCustomer.SelId;
                // An id of 0 or less means no customer is chosen, so the fields keep their current
                // values.
                if (LedgerID > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(LedgerID);
                    // The agent id is converted to text and then to int, so an id above the int
                    // range throws and leaves the remaining fields unchanged.
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = ObjAccount.AccDetails.City__AD_City;
                    txtpymtdays.Text = ObjAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                }
            }
            #endregion "Try"
            #region catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Fills the agent list with every account in the supplier agent group and gives it a fixed
        /// position and size.
        /// </summary>
        private void alstAgent_ShowList()
        {
            #region "Try"
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                // The agent list opens 8 pixels above gbWork and 650 pixels to the right of its
                // left edge.
                alstAgent.Y_Axis = gbWork.Location.Y - 8;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // Items are reloaded from the data layer every time the list opens, so newly added
                // agents appear without reopening the form.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());

            }
            #endregion "Try"
            #region catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Fills the design list from keyword list 1, one list item per keyword with its value as
        /// the text and its id as the key.
        /// </summary>
        private void alstDesign_ShowList()
        {
            #region "Try"
            try
            {
                List<ABM6_Item.Keyword> ObjKeyword = new List<ABM6_Item.Keyword>();
                ObjKeyword = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> lstDesigns = new List<Weldano.AmisysItem>();

                // The order of the keywords from FillList is kept in the list; an empty keyword
                // list leaves the design list with no items.
                for (int index = 0; index < ObjKeyword.Count; index++)
                {
                    lstDesigns.Add(new Weldano.AmisysItem(ObjKeyword[index].KeyValue__Z_KeyValue, ObjKeyword[index].Id__Z_Id));
                }

                alstDesign.Items = lstDesigns;


            }
            #endregion "Try"
            #region catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Adds or updates a grid line from the item entry fields, depending on SaveFlag, then
        /// clears those fields.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            #region "Try"
            try
            {
                // Only "New" and "Edit" do anything; any other SaveFlag leaves the grid and fields
                // untouched.
                if (SaveFlag == "New")
                {
                    //--------------------Validation Check Start----------------------------
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    //--------------------Validation Check End----------------------------
                    AddItem(0);
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == "Edit")
                {
                    //--------------------Validation Check Start----------------------------

                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // In Edit mode the id comes from txtid; non-numeric text throws here and the
                    // catch reports it before AddItem runs. The value is kept in the ItemId field,
                    // which Validate_Entry later passes to both duplicate checks.
                    ItemId = Convert.ToInt64(txtid.Text);
                    string item = alstItem.SelText;
                    long itemid = alstItem.SelId;
                    //--------------------Validation Check End----------------------------
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
                }
            }
            #endregion "Try"

            #region catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            #endregion
        }

        /// <summary>
        /// Checks the invoice header before saving and returns true only when every check passes.
        /// All checks run even after one fails, so the user can get several warnings in a row, and
        /// focus ends on the last control that failed.
        /// </summary>
        private Boolean Validate_Entry()
        {
            #region "Try"
            try
            {
                Boolean Flag = true;
                string PInvcNo;
                long LedgerID;

                LedgerID = alstCustomer.SelId;
                PInvcNo = txtPurchaseInvNo.Text.ToString();

                #region "validate Purchase Invoice No"

                Flag = true;
                // An empty purchase invoice number sets Flag to false but does not stop the
                // duplicate checks that follow.
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    Flag = false;
                }

                bool blnexists = false;
                // Checks for a duplicate by supplier, purchase invoice number, prefix and the
                // ItemId field, the value set by btnAdd_Click in Edit mode.
                blnexists = ObjPurchaseDL.IsDuplicate_Record(LedgerID, PInvcNo.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (blnexists)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    Flag = false;
                }

                int Iv;
                // An empty or non-numeric txtInvNo throws here, and the catch returns false, so
                // the entry is rejected with the error text instead of a warning.
                Iv = int.Parse(txtInvNo.Text.ToString());
                bool blnexists2 = false;
                // A second duplicate check on prefix, suffix and invoice number, with ItemId
                // passed the same way as above.
                blnexists2 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), Iv, ItemId);
                if (blnexists2)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    Flag = false;
                }
                #endregion

                return Flag;

            }
            #endregion "Try"

            #region catch
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message.ToString() + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception counts as failed validation, so a save that depends on this never
                // goes ahead after an error.
                return false;
            }
            #endregion
        }



        #endregion
    }
}

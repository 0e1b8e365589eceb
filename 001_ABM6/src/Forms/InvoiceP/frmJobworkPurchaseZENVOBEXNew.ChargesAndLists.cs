/*
 * Copies the fixed footer rows at the bottom of the item grid into the invoice object, fills the
 * customer, agent and design pickers, adds or updates item lines, and checks an entry before it is
 * saved. SetChargesAndTotal finds each footer row by its offset from the end of the grid and calls
 * SetChargesPerc once for each charge or tax row to pack that row's settings into one comma-joined
 * string. Picking a customer loads the account and copies its agent, transport, city and credit
 * days into the form. btnAdd_Click sets the ItemId field when editing, and Validate_Entry then
 * passes ItemId to both duplicate checks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseZENVOBEXNew : Form
    {
        #region Method

        /// <summary>
        /// The last 33 grid rows form a fixed footer, addressed by offset from Rows.Count: Count-33
        /// is TotalAmt01, then blocks of five rows each for Charges01–05, Tax01–05, Charges06–10,
        /// Tax06–10 and Charges11–15, each block followed by a total row (TotalAmt02 to
        /// TotalAmt06), then round-off at Count-2 and bill amount at Count-1. For example, with 40
        /// rows Charges01 is row 8, Tax01 is row 14 and BillAmt is row 39. Column 3 supplies each
        /// description and column 35 each amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Rows are copied in order, so an exception on one row stops the copy: fields already
            // assigned keep their new values, later fields keep whatever they held before, and the
            // error is shown and logged.
            try
            {
                // An empty amount cell is stored as 0.0; only TotalAmt01, the Charges01–05 amounts
                // and the Tax01–03 amounts are guarded this way, while every other amount converts
                // the cell directly and a null cell ends the method through the catch.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // The description cell is read with ToString and no null check, so a null cell in
                // column 3 ends the copy here.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field receives the packed string from SetChargesPerc, not a number, and
                // receives an empty string when that method fails.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0.0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // TotalAmt02 is the total row that follows the first five charges; it converts
                // column 35 directly.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 onward each amount is converted without a null check, so these footer
                // cells must hold a value.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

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

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Property names for taxes 06 to 10 start with a lower-case letter on the
                // description and upper-case on Perc and Amt; use them as they stand.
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

                // The last two rows carry round-off and the final bill amount; BillAmt is always
                // read from the very last grid row.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Packs one grid row into "Hide,cmpchargAmt,UserPerc,Charges,UserOperator": column 31 as
        /// text, column 5 as a number (0 when null or empty), a number parsed from column 34,
        /// column 2 as text, and a one-character operator. Example: column 31 "A", column 5 empty,
        /// column 34 "5%", column 2 "B" gives "A,0,5,B,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
            
                // Column 31 and column 2 are read with ToString and no null check; a null there
                // lands in the catch and the caller gets "".
                string Hide = dataGridView1[31, intRow].Value.ToString();
                double cmpchargAmt;
                // A null or empty column 5 counts as 0; any other text must parse as a double or
                // the method ends in the catch.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "") cmpchargAmt = 0;
                else cmpchargAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                double UserPerc;
                string userC;

                // A null column 34 leaves userC empty, which later takes the final branch and
                // gives 0 with "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    userC = "";
                    UserPerc = 0;
                }
                else
                {
                    userC = dataGridView1[34, intRow].Value.ToString();
                }
                string UserOperator;
                string Charges = dataGridView1[2, intRow].Value.ToString();


                // Both outputs are reset here, so the values set in the null branch above are
                // replaced by the parsing below in every case.
                UserOperator = " ";
                UserPerc = 0;

                string UserOperatorOrg;
                // With two or more characters the last one decides: "*", "x", "X", "%" or "=" is
                // kept as the operator and stripped before parsing, e.g. "10*" gives 10 and "*";
                // any other last character means the whole text is parsed and the operator is "#",
                // e.g. "25" gives 25 and "#".
                if (userC.Length > 1)
                {
                    UserOperatorOrg = userC.Substring(userC.Length - 1, 1);
                    switch (UserOperatorOrg)
                    {
                        case "*":
                        case "x":
                        case "X":
                        case "%":
                       case "=":
                            UserOperator = UserOperatorOrg;
                            // The text before the operator must parse as a double; "a%" throws
                            // FormatException and the method returns "".
                            UserPerc = double.Parse(userC.Substring(0, userC.Length - 1));
                            break;
                        default:
                            UserOperator = "#";
                            UserPerc = double.Parse(userC.ToString());
                            break;
                    }
                }
                else if (userC.Length == 1)
                {
                    // A single character is parsed as a number, so "7" gives 7 with "#", while a
                    // lone "%" fails to parse and returns "".
                    UserPerc = double.Parse(userC);
                    UserOperator = "#";
                }
                else
                {
                    UserPerc = 0;
                    UserOperator = "#";
                }

                // The doubles are joined through their default string form, so 0 appears as "0"
                // and 12.5 as its culture's text for 12.5.
                string ExtraInfo = Hide + "," + cmpchargAmt + "," + UserPerc + "," + Charges + "," + UserOperator;
                return ExtraInfo;
            }
            catch (Exception ex)
            {
                // Every failure in this method is shown, logged and turned into an empty string
                // rather than rethrown, so SetChargesAndTotal keeps going with a blank Perc value.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// On load the form writes a start entry to the form log, applies the theme, applies the
        /// current user's rights through UserStatus, then writes an end entry with WriteLog.
        /// </summary>
        private void frmJobworkPurchaseZENVOBEXNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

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

        /// <summary>
        /// Positions the customer list 120 right and 90 below the gbWork box and sets its company;
        /// the account group comes from Suffix: "P1" uses WrpGrp1Acc, "P2" uses WrpGrp2Acc, and any
        /// other value, empty included, uses WrpGrp3Acc. This handler sets GrpNo and does not fill
        /// Items.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs only for a selected id above zero; the account is read fresh on each selection and
        /// its agent, transport, city and credit days overwrite the current form values.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long AccID = alstCustomer.SelId;
                //Set Customer Details
                if (AccID > 0)
                {

                     ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    objAcc = Program.ObjAccountDL.ReadAccountNew(AccID);

                    // The agent id goes through ToString and int.Parse, so a value that is not an
                    // int throws and the catch leaves the agent name, transport, city and payment
                    // days unchanged.
                    alstAgent.SelId = int.Parse(objAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAcc.AccDetails.AgentName1;
                    txtTransport.Text = objAcc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objAcc.AccDetails.City__AD_City;
                    txtpymtdays.Text = objAcc.AccDetails.creditDays__AD_CreditDays.ToString();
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
        /// Places the agent list 650 right of gbWork and 8 above it at 300 by 350, and reloads its
        /// items each time from the accounts in the supplier-agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + 650;
                alstAgent.Y_Axis = this.gbWork.Location.Y - 8;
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
        /// Rebuilds the design list each time it is shown from keyword list 1, turning each keyword
        /// into an item with its KeyValue as text and its Id as value.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> ObjList = new List<ABM6_Item.Keyword>();
                ObjList = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> lstList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ObjList.Count; i++)
                {
                    lstList.Add(new Weldano.AmisysItem(ObjList[i].KeyValue__Z_KeyValue, ObjList[i].Id__Z_Id));
                }
                alstDesign.Items = lstList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both modes need item text first; "New" adds the line with id 0, "Edit" takes the id from
        /// txtid and passes it on, and any other SaveFlag does nothing. The grid text boxes are
        /// cleared only after AddItem returns without an exception.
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
                    // ItemId is a form field, so the id set here is also the one Validate_Entry
                    // later passes to both duplicate checks; empty or non-numeric txtid throws
                    // FormatException and AddItem is not called.
                    ItemId = Convert.ToInt64(txtid.Text);
                    string iname = alstItem.SelText;
                    long iid = alstItem.SelId;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
                }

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
        /// The three checks run in order and none returns early, so every failing check shows its
        /// own warning and focus ends on the last failing box; any exception, such as a non-numeric
        /// txtInvNo, makes the result false.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                
                long AccID = alstCustomer.SelId;
                string InvNo=txtPurchaseInvNo.Text.ToString();
                bool isValied = true;

                // An empty purchase invoice number fails, yet the duplicate check below still runs
                // with the empty text.
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    isValied = false;
                }
                // Checks the supplier's invoice number for the selected account and prefix,
                // passing ItemId along with them.
                bool bol = ObjPurchaseDL.IsDuplicate_Record(AccID, InvNo.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (bol == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    isValied = false;
                }
                // int.Parse needs txtInvNo to hold an int; empty or other text throws and the
                // catch returns false.
                int NextbillNo = int.Parse(txtInvNo.Text.ToString());
                // The second check looks for the same bill number under this prefix and suffix,
                // again passing ItemId.
                bool bol1 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(),txtSuffix.Text.ToString(), NextbillNo, ItemId);
                if (bol1 == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    isValied = false;
                }
                return isValied;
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

/*
 * Pulls the fixed block of charge, tax and subtotal rows at the foot of the form's grid into the
 * invoice object. It also fills the customer, agent and design pick lists and the text boxes that
 * depend on the chosen customer, and it checks and adds entries for this jobwork purchase form.
 * SetChargesAndTotal walks the last 33 grid rows by fixed offset and calls SetChargesPerc on each
 * charge and tax row, which packs that row's type, base amount, adjustment factor, formula and
 * marker into one string. btnAdd_Click passes 0 for a new entry, or in Edit mode the id from
 * txtid, to AddItem, and stores that id in the ItemId field that Validate_Entry hands to both
 * duplicate checks. Every method catches its own exceptions, shows the message and writes it to
 * the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

using ABM6_Item.Defination;

using ABM6_Item;
using ABM6_Item.DataLayer;

using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;

using ABM6_Account.DataLayer;



using MySql.Data.MySqlClient;
using MySql.Data.Common;




namespace ABM_6.Forms.InvoiceP

{
    public partial class frmJobworkPurchaseNewkITY2 : Form
    {
        #region Start of Code -custom function for setting charges & Total   3/12/2020...
        //Custom Function for seting charges & Total   3/12/2020...
        private void SetChargesAndTotal()
        {
            // Reads the footer by counting back from the last row, so the footer must be the final
            // 33 rows. With 40 rows, TotalAmt01 is row 7 and BillAmt is row 39. With fewer than 33
            // rows the index goes negative and throws into the catch below.
            try
            {
                // In every footer row, column 35 holds the amount and column 3 the description.
                // Where a row checks for it, a null amount is stored as 0.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // Rows Count-32 to Count-28 are charges 1 to 5. Assignments run top to bottom, so
                // a null description throws and leaves every field after it with the value the
                // invoice object already held.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field receives the packed text from SetChargesPerc, not a number.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);

                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0.0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);


                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);

                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);

                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());


                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);

                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());




                // Count-27 is the subtotal after charges 1 to 5. Unlike TotalAmt01 it has no null
                // check, so an empty cell throws into the catch.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Count-26 to Count-22 are taxes 1 to 5. Taxes 4 and 5 convert their amounts
                // without a null check.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());


                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);

                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);

                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());


                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());


                // Count-21 is the next subtotal. Charges 6 to 10 follow at Count-20 to Count-16,
                // and none of them guards against a null amount.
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


                // Count-15 is the subtotal that precedes taxes 6 to 10, which occupy Count-14 to
                // Count-10.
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


                // Count-9 is the subtotal that precedes the last charge group, charges 11 to 15 at
                // Count-8 to Count-4.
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

                // The last three rows are the final subtotal, the round-off and, in the grid's
                // last row, the bill amount.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // Builds the error text from the form name, the running method's name found
                // through reflection, and the exception's message and source. It shows that text
                // and writes it to the exception log. The method then returns normally, so callers
                // carry on with a partly filled invoice.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Packs one footer row into the text type,amount,factor,formula,marker, taken from columns
        /// 31, 5, 34 and 2, plus a marker worked out from column 34. The parts are joined with
        /// plain commas and the doubles are formatted in the current culture, so a reader that
        /// splits on commas relies on no part containing one. Returns an empty string when any step
        /// throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is read with ToString and no null check, so a null type throws into
                // the catch.
                string strType = dataGridView1[31, intRow].Value.ToString();

                double dblAmt;
                // A null or empty base amount counts as 0. Any other text must parse as a double,
                // or the call fails.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                    dblAmt = 0;
                else
                    dblAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                string strAdj;
                double dblFactor;
                // A null adjustment becomes an empty string, which reaches the last branch below
                // and yields factor 0 with marker #.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strAdj = "";
                    dblFactor = 0;
                }
                else
                    strAdj = dataGridView1[34, intRow].Value.ToString();

                // Column 2 supplies the formula text. The marker and factor are reset here before
                // the adjustment is parsed.
                string strAName; string strFormula = dataGridView1[2, intRow].Value.ToString();
                strAName = " ";
                dblFactor = 0;
                string strLastChr;
                // With two or more characters, a trailing *, x, X, % or = becomes the marker and
                // the text before it becomes the factor: 18% gives factor 18 with marker %, and 2x
                // gives 2 with x. Any other last character means the whole text is read as a
                // number with marker #, so 2.5 gives 2.5 with #.
                if (strAdj.Length > 1)
                {
                    strLastChr = strAdj.Substring(strAdj.Length - 1, 1);
                    if (strLastChr == "*" | strLastChr == "x" | strLastChr == "X" | strLastChr == "%" | strLastChr == "=")
                    {
                        strAName = strLastChr;
                        dblFactor = double.Parse(strAdj.Substring(0, strAdj.Length - 1));
                    }
                    else
                    {
                        strAName = "#";
                        dblFactor = double.Parse(strAdj.ToString());
                    }
                }
                else if (strAdj.Length == 1)
                {
                    // A single character must itself be a number, so 5 gives factor 5 with marker
                    // #. A lone % fails to parse and the method returns an empty string.
                    dblFactor = double.Parse(strAdj);
                    strAName = "#";
                }
                else
                {
                    dblFactor = 0;
                    strAName = "#";
                }
                // For example, type T, amount 1000, adjustment 18% and formula F give
                // T,1000,18,F,%.
                String returnString = strType + "," + dblAmt + "," + dblFactor + "," + strFormula + "," + strAName;

                return returnString;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The empty string goes into the invoice field in place of the packed value.
                return "";
            }
        }

        #endregion End of Code -custom function for setting charges & Total   3/12/2020...


        #region Form onload Event #region Start of Code -Form Onload  29/11/2020...
        /// <summary>
        /// Writes start and end log entries around applying the form theme and passing the form
        /// with Program.LstUserRights to UserStatus.
        /// </summary>
        private void frmJobworkPurchaseNewkITY2_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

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
        #endregion End of Code -Form  Onload 29/11/2020.


        #region Custom Function ---Start-- of Code for list  29/11/2020...
        private void alstCustomer_ShowList()
        {
            try
            {
                // Places the drop-down list 120 pixels right of and 30 pixels below the control's
                // own location, at a size of 300 by 350.
                alstCustomer.X_Axis = alstCustomer.Location.X + 120;
                alstCustomer.Y_Axis = alstCustomer.Location.Y + 30;
                alstCustomer.W_Width = 300;
                alstCustomer.H_Height = 350;

                // Suffix picks the account group: P1 and P2 map to the first two groups, and any
                // other value, including an empty one, maps to the third.
                if (Suffix == "P1")
                    alstCustomer.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.WrpGrp1Acc.ToString());
                else if (Suffix == "P2")
                    alstCustomer.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.WrpGrp2Acc.ToString());
                else
                    alstCustomer.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.WrpGrp3Acc.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // Only a positive selected id loads the account. A value of 0 or below leaves the
                // agent, transport, city and payment-day fields as they are.
                long CustomerId = alstCustomer.SelId;
                if (CustomerId > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    objAccount = Program.ObjAccountDL.ReadAccountNew(CustomerId);
                    // The agent id is turned into text and then parsed as an int, so an id beyond
                    // int range throws into the catch and the fields after it stay unfilled.
                    alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objAccount.AccDetails.City__AD_City;
                    txtpymtdays.Text = objAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = alstAgent.Location.X + 120;
                alstAgent.Y_Axis = alstAgent.Location.Y + 30;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;

                // Agents come from the supplier-agent account group, with the same placement and
                // size as the customer list.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstDesign_ShowList()
        {
            try
            {
                // Turns each keyword returned by FillList(1) into a list item that carries the
                // keyword's value as text and its id, in the order returned. Unlike the other
                // lists, this one sets no position or size.
                List<Keyword> lstBo = new List<Keyword>();
                lstBo = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> lstData = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstBo.Count; i++)
                    lstData.Add(new Weldano.AmisysItem(lstBo[i].KeyValue__Z_KeyValue, lstBo[i].Id__Z_Id));

                alstDesign.Items = lstData;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion End -of custom function for list  29/11/2020...

        #region Custom Function for Save Add Begin 5/08/2021...
        // Button ADD 
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveFlag selects the mode. Any value other than New or Edit makes the button do
                // nothing.
                if (SaveFlag == "New")
                {
                    // Both modes stop with a warning and return focus to the item list when no
                    // item text is selected.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // Id 0 marks a new entry. Clear_GridTextBoxes runs only after AddItem returns
                    // without throwing.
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
                    // In Edit mode the id comes from txtid and is kept in the ItemId field, which
                    // the duplicate checks in Validate_Entry also use. Non-numeric text throws
                    // into the catch before AddItem runs.
                    ItemId = Convert.ToInt64(txtid.Text);
                    string ItemName = alstItem.SelText;
                    long ItemCode = alstItem.SelId;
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
        #endregion End of Custom Function for save  Add Begin  5/08/2021...

        #region Custom Function for Save Add begin 2/08/2021...
        /// <summary>
        /// Returns true only when every check passes. The checks do not stop at the first failure,
        /// so one call can show up to three warnings, and focus ends on the field of the last check
        /// that failed.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                long VendorId = alstCustomer.SelId;
                string InvNo = txtPurchaseInvNo.Text.ToString();
                bool isValid = true;

                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    isValid = false;
                }

                // Looks for an existing record with this vendor, purchase invoice number and
                // prefix, passing ItemId along. It runs even when the number is empty.
                bool result = ObjPurchaseDL.IsDuplicate_Record(VendorId, InvNo.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (result == true)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    isValid = false;
                }

                // The internal invoice number must parse as an int. If it does not, the parse
                // throws and the catch returns false without running the second check.
                int mInvNo = int.Parse(txtInvNo.Text.ToString());

                // The second check keys on prefix, suffix and the numeric invoice number, again
                // passing ItemId.
                result = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), mInvNo, ItemId);
                if (result == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    isValid = false;
                }

                return isValid;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion End Custom Function for Save -Add begin-2/08/2021...
    }

}

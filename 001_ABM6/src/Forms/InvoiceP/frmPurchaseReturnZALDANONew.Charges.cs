/*
 * Copies the fixed block of footer rows of the item grid into the invoice object's totals, charges
 * and taxes, and handles the supplier, agent and design pickers, the add-item button and entry
 * validation for this purchase-return form. SetChargesAndTotal reads the last 33 rows of
 * dataGridView1 by their offset from the row count. For each charge or tax row it calls
 * SetChargesPerc, which packs that row's rate cells into one comma-separated string. Choosing a
 * supplier loads the account, fills the agent, transport, city and credit days, may write the
 * supplier discount into the add/less column that SetChargesPerc later reads, and lists the
 * supplier's pending references in DataGridView2. Every method catches its own exceptions, shows
 * the message and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Item;
using System.Text.RegularExpressions;
using Weldano;
using ABM6_Account;
using ABM6_reference;
using CrystalDecisions.CrystalReports.Engine;
using ObbeNix;
using System.Reflection;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZALDANONew : Form
    {
        /// <summary>
        /// Reads the grid footer by offset from Rows.Count, so the last 33 rows must keep this
        /// order: Count-33 Total01, -32 to -28 Charges 1-5, -27 Total02, -26 to -22 Tax 1-5, -21
        /// Total03, -20 to -16 Charges 6-10, -15 Total04, -14 to -10 Tax 6-10, -9 Total05, -8 to -4
        /// Charges 11-15, -3 Total06, -2 round off and -1 bill amount. Column 3 holds the
        /// description and column 35 the amount. With 40 rows, Total01 is row 7 and the bill amount
        /// is row 39.
        /// </summary>
        private void SetChargesAndTotal()
        {

            // The fields are assigned one by one inside a single try, so an exception on any row
            // keeps the fields set before it and skips every field after it.
            try
            {
                //Total
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // An empty total cell counts as 0. Further down, the same null-to-zero rule is
                    // applied only to Charges 1-5 and Tax 1-3.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                //Charges-1
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field gets the packed rate string from SetChargesPerc, not a
                // number, and the same call is made for every charge and tax row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                //Charges-2
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                //Charges-3
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                //Charges-4
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                //Charges-5
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                //Total02
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                //Tax-1
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                //Tax-2
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                //Tax-3
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                //Tax-4
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax-4 on, the amount cell is converted without a null check, so these rows
                // need a value in column 35 for the remaining fields to be filled.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                //Tax-5
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                //Total03
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                //Charges-6
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                // Row Count-20 is the Charges-6 row, the same row whose column 34 receives the
                // supplier discount when a supplier is chosen and the discount flag is set.
                ObjInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                //Charges-7
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                //Charges-8
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                //Charges-9
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                //Charges-10
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                //Total04
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                //Tax-6
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                //Tax-7
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                //Tax-8
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                //Tax-9
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                //Tax-10
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                //Total05
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                //Charges-11
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                //Charges-12
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                //Charges-13
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                //Charges-14
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                //Charges-15
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                //Total06
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                //RoundOff
                ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                //BillAmt
                ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception oEx)
            {
                // Builds the error text from the form name, the current method name found through
                // reflection, and the exception's message and source. Every method below repeats
                // this pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + oEx.Message + " Source : " + oEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Packs the rate cells of one footer row into the string
        /// "score,charge,change,symbol,alphabet". Column 31 and column 2 are used as they stand,
        /// and column 5 is taken as a number, which is 0 when the cell is null or empty. Column 34
        /// is split into a number and an operator character, so "10%" gives change 10 and alphabet
        /// '%'.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string score;
                double charge;
                // Columns 31 and 2 must hold values, because a null in either ends in the catch,
                // which returns an empty string.
                score = dataGridView1[31, intRow].Value.ToString();
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    charge = 0;
                }
                else
                {
                    charge = System.Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double change;
                string add_less;
                // A null add/less cell is treated as empty text, which later gives change 0 and
                // alphabet '#'.
                if (dataGridView1[34, intRow].Value == null)
                {
                    add_less = "";
                    change = 0;
                }
                else
                {
                    add_less = dataGridView1[34, intRow].Value.ToString();
                }
                char alphabet;
                string symbol = dataGridView1[2, intRow].Value.ToString();
                alphabet = ' ';
                change = 0;
                string s;
                // Only entries of two or more characters can carry an operator suffix. When the
                // last character is *, x, X, % or =, it becomes the alphabet and the rest is
                // parsed, so "2x" gives 2 and 'x'. Otherwise the whole text is parsed and '#'
                // marks that no operator was given, so "15" gives 15 and '#'.
                if (add_less.Length > 1)
                { 
                    s = add_less.Substring(add_less.Length - 1, 1);
                    if ((s == "*") | (s == "x") | (s == "X") | (s == "%") | (s == "="))
                    {
                        alphabet = Convert.ToChar(s);
                        change = double.Parse(add_less.Substring(0, add_less.Length - 1));
                    }
                    else
                    {
                        alphabet = '#';
                        change = double.Parse(add_less.ToString());
                    }
                }
                else
                    if(add_less.Length == 1)
                    {
                        // A single character is always parsed as a number, so "5" gives 5 with
                        // '#', while a lone "%" fails to parse and reaches the catch.
                        change = double.Parse(add_less);
                        alphabet = '#';
                    }
                    else
                    {
                        // Empty text gives change 0 and alphabet '#'.
                        change = 0;
                        alphabet = '#';
                    }
                
                // The five parts are joined with commas in a fixed order. For example, score "A",
                // charge 18, change 10, symbol "S" and alphabet '%' give "A,18,10,S,%".
                string gg = ( score +"," + charge +"," + change +"," + symbol +"," + alphabet);
                return gg;


            }
            catch (Exception oEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + oEx.Message + " Source : " + oEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // When any step fails, the caller stores this empty string as the percentage.
                return "";
            }
        }

        /// <summary>
        /// Logs the start, applies the theme to the whole form, applies the current user's rights
        /// through UserStatus, then logs the end. The end entry goes through WriteLog, not
        /// WriteFormLog.
        /// </summary>
        private void frmPurchaseReturnZALDANONew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);      //start theme
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception oEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + oEx.Message + " Source : " + oEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the supplier picker before it opens: places it at an offset of 120 and 110 from
        /// gbWork's location, passes Program.MyCmp2 as its company object and restricts it to the
        /// supplier account group.
        /// </summary>
        void alstCustomer_ShowList()
        {
            try
            {

               alstCustomer.X_Axis = gbWork.Location.X + 120;
               alstCustomer.Y_Axis = gbWork.Location.Y + 110;
               alstCustomer.objCmp = Program.MyCmp2;
               alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception oEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + oEx.Message + " Source : " + oEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs when a supplier is picked. For a positive id it reads the account, copies the
        /// agent, transport, city and credit days onto the form, may seed the discount, and fills
        /// DataGridView2 with the supplier's pending references. The total is then written to
        /// DataGridView2 whether or not an account was loaded.
        /// </summary>
        void alstCustomer_SelIndexChanged()
        {
            try
            {
                long AccId;
                AccId = alstCustomer.SelId;

                // An id of 0 or less skips all account loading, but the total below is still
                // written.
                if (AccId > 0)
                {
                    ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
                    ObjAcc = Program.ObjAccountDL.ReadAccountNew(AccId);

                    // The agent id is turned into text and parsed back to int, so an id outside
                    // the int range throws and reaches the catch.
                    alstAgent.SelId = int.Parse(ObjAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAcc.AccDetails.AgentName1;
                    txtTransport.Text = ObjAcc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = ObjAcc.AccDetails.City__AD_City;
                    txtpymtdays.Text = ObjAcc.AccDetails.creditDays__AD_CreditDays.ToString();

                    double suppDisc = 0.0;
                    suppDisc = ObjAcc.AccDetails.Discount__AD_Discount;

                    string sup_loc_disc;

                    // The company INI key SuppDiscoutFlag in section PurchaseInvoiceNew defaults
                    // to "F". Only the exact value "T" copies the supplier discount into column 34
                    // of row Count-20, which is the add/less cell of the Charges-6 row that
                    // SetChargesPerc parses.
                    sup_loc_disc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (sup_loc_disc == "T")
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = suppDisc;
                    }


                    List<referenceM> listPendRef_ID = new List<referenceM>();

                    referenceM objpendRef = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // The pending references are read for the selected supplier with type "P" and
                    // two empty string arguments.
                    listPendRef_ID = objpendRef.Read_Pending_references_RCPTPYMT_New_July_18((long)alstCustomer.SelId, "P", "", "");

                    int count = listPendRef_ID.Count;
                    // Set_DataGridView runs before any row is inserted, so the loop works on the
                    // grid as that call leaves it.
                    Set_DataGridView();
                    for (int i = 0; i < count; i++)
                    {
                        // Each reference is inserted just above the grid's last row, so references
                        // keep their list order and the last row stays at the bottom. With 1 row,
                        // the first reference goes to index 0 and the second to index 1.
                        int index = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(index, 1);
                        DataGridView2[0, index].Value = "P";
                        // Column 1 of each inserted row gets a new checkbox cell that starts
                        // unchecked. Columns 5 and 7 get empty strings, and the row is shaded
                        // pink.
                        DataGridViewCheckBoxCell objchkBox = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[index].Cells[1] = objchkBox;
                        DataGridView2[1, index].Value = false;
                        DataGridView2[2, index].Value = listPendRef_ID[i].Id__R_Id;
                        DataGridView2[3, index].Value = listPendRef_ID[i].Type__R_Type;
                        DataGridView2[4, index].Value = listPendRef_ID[i].No__R_No;
                        DataGridView2[5, index].Value = "";
                        DataGridView2[6, index].Value = listPendRef_ID[i].Date__R_Date;
                        DataGridView2[7, index].Value = "";
                        DataGridView2[8, index].Value = listPendRef_ID[i].Amount__R_Amt;
                        DataGridView2[9, index].Value = listPendRef_ID[i].TotalAmountRcvd;
                        DataGridView2[10, index].Value = listPendRef_ID[i].AmountPending;
                        DataGridView2.Rows[index].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;

                    }


                }
                // An empty total box counts as 0, and the value is written as text into column 11
                // of rows 1 and 2.
                double dtotal = 0.0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dtotal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = dtotal.ToString();
                    DataGridView2[11, 2].Value = dtotal.ToString();
                }
            }
            catch (Exception oEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + oEx.Message + " Source : " + oEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Positions the agent picker at an offset of 650 and 65 from gbWork, keeps its own width,
        /// sets a list height of 350 and loads it with the accounts of the supplier-agent group.
        /// </summary>
        void alstAgent_ShowList()
        {
            try
            {

                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 65;
                alstAgent.W_Width = alstAgent.Width;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception oEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + oEx.Message + " Source : " + oEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the design picker's items from the keyword list returned by FillList(1), using
        /// each keyword's value as the item text and its id as the item id.
        /// </summary>
        void alstDesign_ShowList()
        {
            try
            {
                System.Collections.Generic.List<ABM6_Item.Keyword> lstKeyword = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(1);

                System.Collections.Generic.List<AmisysItem> lstCont = new System.Collections.Generic.List<AmisysItem>();


                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstCont.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }

                alstDesign.Items = lstCont;
            }
            catch (Exception oEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + oEx.Message + " Source : " + oEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the current item with SetAddItemNew, then moves focus as set by the INI key
        /// AddItemFocus in section PurchaseReturn. "Item" goes to the item picker, "Barcode" to the
        /// barcode box, and any other value, including the default "Group", to the group combo.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();

                string strAddItemFocus;
                strAddItemFocus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturn", "AddItemFocus", "Group");
                if (strAddItemFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (strAddItemFocus == "Barcode")
                {
                    txtBarCode.Focus();
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception oEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + oEx.Message + " Source : " + oEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every check even after one fails and shows a message for each failure, so one call
        /// can show several messages and the last failing control keeps the focus. It returns true
        /// only when no check failed.
        /// </summary>
        private Boolean Validate_Entry()
        {
            try
            {
                Boolean flag = true;

                //validate Supplier 
                Int64 Id = alstCustomer.SelId;
                // Only the supplier's text is tested here; an empty text fails the check whatever
                // the id holds.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    flag = false;
                }
                // The supplier's bill number must not be empty.
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    flag = false;
                }
                //validate duplication
                String sBillNo = txtPurchaseInvNo.Text.ToString();
                Boolean blnDup;
                // This duplicate check runs even when no supplier is selected, using whatever
                // SelId holds, together with the bill number, the prefix and ItemId.
                blnDup = ObjPurchaseDL.IsDuplicate_Record(Id, sBillNo, txtPrefix.Text.ToString(), ItemId);
                if (blnDup)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    txtInvNo.Focus();
                    flag = false;
                }

                // An empty or non-numeric invoice number makes Convert.ToInt32 throw, and the
                // catch then shows the error and returns false.
                Int32 iInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                Boolean blnDup2;
                // This second duplicate check looks for the same prefix, suffix and invoice
                // number, and passes GvId along.
                blnDup2 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), iInvNo, GvId);
                if (blnDup2)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    txtInvoiceNo.Focus();
                    flag = false;
                }
                return flag;
            }
            catch (Exception oEx)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + oEx.Message + " Source : " + oEx.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
    }
}

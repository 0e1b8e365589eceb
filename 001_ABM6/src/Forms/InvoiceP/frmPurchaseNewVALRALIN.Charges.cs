/*
 * Copies the summary rows at the bottom of the purchase invoice grid into the invoice object, and
 * handles the form's load, the supplier, agent and design pick lists, and the Add button for item
 * lines. SetChargesAndTotal walks a fixed block of 33 rows counted back from the grid's last row.
 * For each row it reads the text in column 3 and the amount in column 35, and asks SetChargesPerc
 * to pack that row's rate details into one comma-separated string. Choosing a supplier can write
 * the supplier discount into the rate cell of the row that SetChargesAndTotal later reads as
 * charge 06. Every method catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVALRALIN : Form
    {
        #region ------------------ SET CHARGES AND TOTAL ------------------
        /// <summary>
        /// Row positions are counted from the end of the grid, so the summary block must be the
        /// last 33 rows: with 50 rows, total 1 is read from row 17, charge 01 from row 18 and the
        /// bill amount from row 49. The block runs total 1, charges 01 to 05, total 2, taxes 01 to
        /// 05, total 3, charges 06 to 10, total 4, taxes 06 to 10, total 5, charges 11 to 15, total
        /// 6, round off, then bill amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Fields are set one after another, so an exception from any row stops the method at
            // that row and every later invoice field keeps the value it had before; the caller is
            // not told, only the user sees the message.
            try
            {
                // TOTAL AMOUNT 1 / GRID TOTAL
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // CHARGE 01
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Each rate string comes from SetChargesPerc, which logs and returns an empty
                // string when that row's cells can't be read, so a bad rate leaves an empty string
                // here and this method carries on.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Same null-to-zero rule as total 1, written as a conditional expression.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                // CHARGE 02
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
                // CHARGE 03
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
                // CHARGE 04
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
                // CHARGE 05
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
                // TOTAL AMOUNT 02
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                // TAX 01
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
                // TAX 02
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
                // TAX 03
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
                // TAX 04
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 04 through the bill amount, and on every total row after total 1, the
                // amount cell is converted with no null test, so those cells must hold a number.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                // TAX 05
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // TOTAL AMOUNT 03
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                // CHARGE 06
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                // This is the row alstCustomer_SelIndexChanged fills with the supplier discount,
                // so its rate string carries that discount when the INI flag is on.
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                // CHARGE 07
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                // CHARGE 08
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                // CHARGE 09
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                // CHARGE 10
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                // TOTAL AMOUNT 04
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                // TAX 06
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                // TAX 07
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                // TAX 08
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                // TAX 09
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                // TAX 10
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                // TOTAL AMOUNT 05
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                // CHARGE 11
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                // CHARGE 12
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                // CHARGE 13
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                // CHARGE 14
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                // CHARGE 15
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                // TOTAL AMOUNT 06
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                // ROUNDOFF
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // BILL AMOUNT
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // The log text joins the form name, this method's name found through reflection,
                // the exception message and its source; it is shown to the user first and then
                // written to the exception log. The same handling closes every method here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns one summary row's details as "a,b,r,s,op": column 31 as text, column 5 as a
        /// number (0 when null or empty), the rate r parsed from column 34, column 2 as text, and
        /// an operator symbol taken from the end of the rate cell, or # when there is none.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string t1, s;
                double t2;
                // strexpné holds the operator symbol; its starting space never reaches the result,
                // because each of the three branches below assigns it.
                string strexpné;
                double r;
                string r2;
                string lastChar;

                // Columns 31 and 2 are read with no null test, so a null in either goes to the
                // catch below and the result is an empty string.
                t1 = dataGridView1[31, intRow].Value.ToString();
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    t2 = 0;
                }
                else
                {
                    t2 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                // A null rate cell is treated as an empty entry, which falls to the last branch
                // below and gives rate 0 with symbol #.
                if (dataGridView1[34, intRow].Value == null)
                {
                    r2 = "";
                    r = 0;
                }
                else
                {
                    r2 = dataGridView1[34, intRow].Value.ToString();
                }
                s = dataGridView1[2, intRow].Value.ToString();
                strexpné = " ";

                r = 0;
                // An entry of two or more characters may end in *, x, X, % or =; that symbol is
                // split off and the rest parsed, so "12.5%" gives rate 12.5 and symbol %. Any
                // other ending means the whole entry is parsed and the symbol is #, so "15" gives
                // 15 and #.
                if (r2.Length > 1)
                {
                    lastChar = r2.Substring(r2.Length - 1, 1);
                    if (lastChar == "*" | lastChar == "x" | lastChar == "X" | lastChar == "%" | lastChar == "=")
                    {
                        strexpné = lastChar;
                        r = double.Parse(r2.Substring(0, r2.Length - 1));
                    }
                    else
                    {
                        strexpné = "#";
                        r = double.Parse(r2.ToString());
                    }
                }
                else if (r2.Length == 1)
                {
                    // A one-character entry is parsed whole with symbol #, so "5" gives 5 and #; a
                    // lone symbol character does not parse and ends in the catch below.
                    r = double.Parse(r2);
                    strexpné = "#";
                }
                else
                {
                    r = 0;
                    strexpné = "#"; ;
                }
                // Example: column 31 "A", column 5 "2", rate cell "10%" and column 2 "B" give
                // "A,2,10,B,%". The two numbers are turned to text with the default format of the
                // current culture.
                string rtcar = t1 + "," + t2 + "," + r + "," + s + "," + strexpné;
                return rtcar;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get an empty string instead of an exception, so SetChargesAndTotal moves
                // on to the next row.
                return "";
            }
        }
        #endregion ------------------ SET CHARGES AND TOTAL ------------------

        #region ------------------ HANDLE CONTROL EVENTS ------------------

        /// <summary>
        /// Logs a start and an end entry around two steps: the theme is applied to the whole form,
        /// then Program.oGlobal.UserStatus receives the form and Program.LstUserRights. The start
        /// entry goes through WriteFormLog and the end entry through WriteLog.
        /// </summary>
        private void frmPurchaseNewVALRALIN_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // APPLY THEME
                Weldano.AmiTheme2016.ApplyTheme(this);

                // SET USER RIGHTS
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
        /// Places the supplier list relative to the gbWork group box, then sets its objCmp to
        /// Program.MyCmp2 and its group number to the supplier group as text.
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
        /// A SelId of 0 or below means no supplier is chosen and nothing changes. Otherwise the
        /// account is read once and its first agent, transport, city and credit days are copied
        /// into the form.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Int64 LonId = alstCustomer.SelId;
                if (LonId > 0)
                {
                    ABM6_Account.Account objacc = new ABM6_Account.Account();
                    objacc = Program.ObjAccountDL.ReadAccountNew(LonId);
                    // int.Parse needs the stored agent id to fit an Int32, although the supplier
                    // id read above is an Int64.
                    alstAgent.SelId = int.Parse(objacc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objacc.AccDetails.AgentName1;
                    txtTransport.Text = objacc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objacc.AccDetails.City__AD_City;
                    txtpymtdays.Text = objacc.AccDetails.creditDays__AD_CreditDays.ToString();
                    double KToL = objacc.AccDetails.Discount__AD_Discount;

                    // The key SuppDiscoutFlag in section PurchaseInvoiceNew of the company INI
                    // decides whether the supplier discount goes into the grid; a missing key
                    // reads as F, and only the exact text T turns it on.
                    string remarks = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (remarks == "T")
                    {
                        // Rows.Count - 20 is the charge 06 row and column 34 is the rate cell
                        // SetChargesPerc parses, so a discount of 2.5 is later read as rate 2.5
                        // with symbol #. The 33-row summary block must already be in the grid for
                        // this row to exist.
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = KToL;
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
        /// Places the agent list to the right of gbWork and just above it at a fixed 300 by 350
        /// size, and reloads its items from the accounts in the supplier-agent group each time this
        /// runs.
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
        /// Builds one list item per keyword returned by FillList(1), from the keyword's KeyValue
        /// and Id in that order, and replaces the design list's items with them.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> objitemlist = new List<ABM6_Item.Keyword>();
                objitemlist = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> objamisysitemlist = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objitemlist.Count; i++)
                {
                    objamisysitemlist.Add(new Weldano.AmisysItem(objitemlist[i].KeyValue__Z_KeyValue, objitemlist[i].Id__Z_Id));
                }
                alstDesign.Items = objamisysitemlist;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the entry fields in order and stops at the first one that fails, with a warning
        /// and focus on that field: item, case number in txtRollNo, cut number in txtCategory,
        /// quantity, then net amount. The line is added and the boxes cleared only after the
        /// duplicate checks pass.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtRollNo.Text == "")
                {
                    MessageBox.Show("Please Enter CaseNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRollNo.Focus();
                    return;
                }
                if (txtCategory.Text == "")
                {
                    MessageBox.Show("Please Enter Cut No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCategory.Focus();
                    return;
                }


                // Quantity is compared as text, so only an empty box or the exact text 0 is
                // refused here.
                if (txtMeterQty.Text.ToString() == "" || txtMeterQty.Text.ToString() == "0")
                {
                    MessageBox.Show("Please enter Qty", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMeterQty.Focus();
                    return;
                }

                if (txtNetAmt.Text == "")
                {
                    MessageBox.Show("Please Enter NetAmt", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNetAmt.Focus();
                    return;
                }
                // double.Parse throws on text that is not a number, which goes to the catch below
                // with nothing added; a parsed value of 0 or less gets the same warning as an
                // empty box.
                if (double.Parse(txtNetAmt.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Please Enter NetAmt", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNetAmt.Focus();
                    return;
                }



                // DUPLICATE ITEMS
                string t5 = "";

                // A grid row counts as a duplicate when column 10 is "I" and it has the same case
                // number in column 8, the same item id in column 4 and the same cut number in
                // column 6. Every row is scanned, so column 10 must be non-null on each one.
                int iCount = dataGridView1.Rows.Count;
                Weldano.AmisysItem objgrp = (Weldano.AmisysItem) cmbGroup.SelectedItem;
                for (int k = 0; k < iCount; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        // While editing, the row at IntRow is skipped so the edited line is not
                        // reported as a duplicate of itself.
                        if (Flag == "E" && k == IntRow)
                        {
                        }
                        else
                        {
                            if (dataGridView1[8, k].Value.ToString() == txtRollNo.Text)
                            {
                                if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                                {
                                    if (dataGridView1[6, k].Value.ToString() == txtCategory.Text.ToString())
                                    {
                                        t5 = "T";
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // The purchase data layer is also asked about the same case number, item and cut
                // number, with the text of cmbGodwon and GvId; a true result is treated the same
                // as a match in the grid.
                bool t4 = ObjPurchaseDL.IsDuplicateCaseNo_VALRALIN(txtRollNo.Text.ToString(), alstItem.SelId, txtCategory.Text.ToString(), cmbGodwon.Text.ToString(), GvId);
                if (t4 == true)
                {
                    t5 = "T";
                }

                if (t5.ToString()=="T" )
                {
                    MessageBox.Show("Case No Alredy Exits.You Can Not Add This Item.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRollNo.Focus();
                    return;
                }

                // Lines are added only while SaveFlag is New or Edit: Flag N calls SetAddItemNew
                // and Flag E calls SetAddItemEdit, and any other Flag adds nothing.
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
                    }
                }
                // The last item and cut number are kept even when nothing was added, and then the
                // entry boxes are cleared for the next line.
                OldItemId = alstItem.SelId;
                OldItemName = alstItem.SelText;
                OldCategory = txtCategory.Text;
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        # endregion ------------------ HANDLE CONTROL EVENTS ------------------


    }
}

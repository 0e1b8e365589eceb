/*
 * Copies the fixed block of summary rows at the bottom of dataGridView1 into the charge, tax,
 * subtotal, round-off and bill fields of ObjInvoice, and turns each summary row's rate text into a
 * comma-joined string. It also applies the theme and user rights on load, positions and fills the
 * supplier, agent and design lookup lists, adds an item only after duplicate bale checks against
 * the grid and the purchase data layer, and validates the header before saving. The grid layout is
 * the shared contract: the last 33 rows are read by offset from Rows.Count, with column 3 as
 * description, 5 as rate, 31 as serial, 34 as rate text and 35 as amount. Every method catches its
 * own exceptions, shows the error and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Utilites;
using ClassLibrary1;
using System.Reflection;
using LorraTor;
using ABM6_Account;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVNTNew : Form
    {
        /// <summary>
        /// Reads the trailing 33 grid rows in a fixed order: a total, five charges, a total, five
        /// taxes, a total, five charges, a total, five taxes, a total, five charges, a total, the
        /// round-off and the bill amount. Adding or removing a summary row shifts every offset
        /// below, so the row order in the grid and these offsets must change together.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Rows.Count - 33 is the first summary row, so the grid must hold at least 33 rows
                // or the indexer throws and the catch reports it.
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Each charge or tax row supplies three values: the description from column 3, the
                // packed rate string from SetChargesPerc for the same row, and the amount from
                // column 35.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 31);
                // A null amount cell is stored as 0 here; rows read without this check throw on
                // null and end the whole copy in the catch.
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 30);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 29);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 28);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Subtotal row directly after the first five charges, at Rows.Count - 27.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value.ToString());

                // The first tax group occupies Rows.Count - 26 through Rows.Count - 22, followed
                // by its subtotal at Rows.Count - 21.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 26);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 25);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 24);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value.ToString());

                // Rows.Count - 20 is the Charges06 row; alstCustomer_SelIndexChanged can write the
                // supplier discount into column 34 of this same row, so it reaches Charges06Perc
                // through SetChargesPerc.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value.ToString());
                // Subtotal after the second charge group (Charges06 to Charges10).
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value.ToString());

                // Second tax group, Tax06 to Tax10, at Rows.Count - 14 through Rows.Count - 10.
                ObjInvoice.tax06Desc__IM_Tax06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value.ToString());

                // Third charge group, Charges11 to Charges15, at Rows.Count - 8 through Rows.Count
                // - 4.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value.ToString());
                // The final three rows are the last subtotal, the round-off and the bill amount,
                // with the bill amount on the grid's very last row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // An exception stops the copy at the failing row, so ObjInvoice fields after that
                // row keep whatever values they held before this call.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds "serial,rate,percent,item name,symbol" for one grid row, taking the serial from
        /// column 31, the rate from column 5, the item name from column 2 and splitting the column
        /// 34 text into a number and a trailing symbol.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                //Set Serial Amount Based On Rate Type
                string sno = this.dataGridView1[31, intRow].Value.ToString(); 
                
                // An empty or null rate cell counts as 0, while any other text must convert to a
                // double or the catch returns an empty string.
                double srate;
                if (this.dataGridView1[5, intRow].Value == null || this.dataGridView1[5, intRow].Value.ToString() == "")
                {
                    srate = 0;
                }
                else
                {
                    srate = System.Convert.ToDouble(this.dataGridView1[5, intRow].Value.ToString());
                }

                double snoper;
                string RatePerc;
                // A null column 34 becomes an empty string, which leads to the zero-percent branch
                // below.
                if (this.dataGridView1[34, intRow].Value == null)
                {
                    RatePerc = ""; 
                    snoper = 0;
                }
                else
                {
                    RatePerc = this.dataGridView1[34, intRow].Value.ToString(); 
                }
                string RatePer;
                string itemname = this.dataGridView1[2, intRow].Value.ToString(); //Item Name
                RatePer = " ";
                snoper = 0;
                // For text longer than one character, a trailing *, x, X, % or = is split off as
                // the symbol and the rest is parsed: "5%" gives symbol "%" and 5, "2x" gives "x"
                // and 2.
                if (RatePerc.Length > 1)
                {
                    string lastchar;
                    lastchar = RatePerc.Substring(RatePerc.Length - 1, 1);
                    if (lastchar == "*" | lastchar == "x" | lastchar == "X" | lastchar == "%" | lastchar == "=")
                    {
                        RatePer = lastchar;
                        snoper = double.Parse(RatePerc.Substring(0, RatePerc.Length - 1));
                    }
                    else
                    {
                        // Without a recognised trailing symbol the whole text is parsed and "#"
                        // marks a plain value: "12.5" gives "#" and 12.5.
                        RatePer = "#";
                        snoper = double.Parse(RatePerc.ToString());
                    }
                }
                else if (RatePerc.Length == 1)
                {
                    // A single character must itself be a number, such as "7" giving 7 and "#"; a
                    // lone "%" fails to parse and the catch returns "".
                    snoper = double.Parse(RatePerc);
                    RatePer = "#"; 
                }
                else
                {
                    // Empty text yields percent 0 with symbol "#".
                    snoper = 0;
                    RatePer = "#";
                }
                // For serial "3", rate 100, text "5%" and item "Freight" the result is
                // "3,100,5,Freight,%"; an item name containing a comma adds an extra field to the
                // string.
                string ChargesData = sno + "," + srate + "," + snoper + "," + itemname + "," + RatePer;
                return ChargesData;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers receive "" on any failure, and that empty string is stored as the Perc
                // field.
                return "";
            }
        }
        #region "Load Event""
        /// <summary>
        /// Writes a start entry to the form log, applies the AmiTheme2016 theme and user rights to
        /// the controls, then writes an end entry.
        /// </summary>
        private void frmPurchaseVNTNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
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

        #region "ObbeNix Event Methods"
        //Show ObbeNix Suplimental
        private void alstCustomer_ShowList()
        {
            // Places the supplier list relative to the gbWork group box and limits it to the
            // supplier account group of the company in Program.MyCmp2.
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Set Selected Suplimental Value Within The Textboxes
        private void alstCustomer_SelIndexChanged()
        {
            // Fills agent, transport, city and credit days from the chosen supplier's account
            // details; a SelId of zero or less leaves every field unchanged.
            try
            {
                long CustomerId = alstCustomer.SelId;
                if (CustomerId > 0)
                {
                    ABM6_Account.Account NewAccount = new ABM6_Account.Account();
                    //Read Supplimental Details Using AccountDL
                    NewAccount = Program.ObjAccountDL.ReadAccountNew(CustomerId);
                    // The agent id goes through ToString and int.Parse, so a value outside the int
                    // range throws and ends the method before the remaining fields are set.
                    alstAgent.SelId = int.Parse(NewAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = NewAccount.AccDetails.AgentName1;
                    txtTransport.Text = NewAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = NewAccount.AccDetails.City__AD_City;
                    txtpymtdays.Text = NewAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                    double SuppDiscount = NewAccount.AccDetails.Discount__AD_Discount;
                    // The company INI key SuppDiscoutFlag defaults to "F", so the supplier
                    // discount is copied only when the key is set to "T".
                    string SuppDiscoutFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (SuppDiscoutFlag == "T")
                    {
                        // Writes into column 34 of the Charges06 summary row, the rate text that
                        // SetChargesPerc later parses when SetChargesAndTotal runs.
                        this.dataGridView1[34,this.dataGridView1.Rows.Count - 20].Value = SuppDiscount;                        
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //Show ObbeNix Agent
        private void alstAgent_ShowList()
        {
            // Opens the agent list at a fixed 300 by 350 size, offset from gbWork, and reloads its
            // items from the supplier agent account group each time it is shown.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Show ObbeNix Design
        private void alstDesign_ShowList()
        {
            // Rebuilds the design list from the keyword list returned by FillList(1), pairing each
            // keyword's value text with its id.
            try
            {
                List<ABM6_Item.Keyword> keyWordList = new List<ABM6_Item.Keyword>();
                keyWordList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < keyWordList.Count; i++)
                {
                    // Each AmisysItem takes the keyword value as its text and the keyword id as
                    // its id, in the order FillList returns them.
                    items.Add(new AmisysItem(keyWordList[i].KeyValue__Z_KeyValue, keyWordList[i].Id__Z_Id));
                }
                alstDesign.Items = items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Controls Events"
        //Add Item In The DataGridView By Clicking "Add Button".
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Rejects the new item when its bale number and item already appear in the grid or are
            // reported by the purchase data layer, then calls SetAddItemNew and moves focus as the
            // INI setting says.
            try
            {
                string flag;
                flag = "";
                int Rwcnt;
                Rwcnt = this.dataGridView1.Rows.Count;

                // Only rows whose column 10 holds "I" are compared; the summary rows and any other
                // row types are skipped.
                for (int i = 0; i < Rwcnt; i++)
                {
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // When the form field Flag is "E", the row at IntRow is skipped so the
                        // entry being edited does not count as its own duplicate; the local
                        // lowercase flag is separate and only records a duplicate.
                        if (Flag == "E" && i == IntRow)
                        { }
                        else
                        {
                            //Check for duplicate Entry
                            if (this.dataGridView1[23, i].Value.ToString() == txtTrnasBaleNo.Text) //BaleNo
                            {
                                // A grid duplicate needs both a matching bale number in column 23
                                // and the same item id in column 4; the same bale with a different
                                // item is allowed.
                                if (this.dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                                {
                                    flag = "T";
                                    break;
                                }
                            }
                        }
                    }
                }

                bool IsDuplicateBale;
                // With no bale number checked in lstBaleNo, only the typed bale number is checked
                // in the data layer.
                if (lstBaleNo.CheckedItems.Count == 0)
                {
                    IsDuplicateBale = ObjPurchaseDL.IsDuplicateBaleNo_VNT(txtTrnasBaleNo.Text.ToString(), alstItem.SelId, GvId);
                    if (IsDuplicateBale) 
                    {
                        flag = "T";
                    }
                    // The message covers both a duplicate found in the grid and one reported by
                    // IsDuplicateBaleNo_VNT, and returning here means SetAddItemNew is never
                    // reached.
                    if(flag.ToString()=="T"){
                            MessageBox.Show("Bales Alredy Exits.You Can Not Add This Item.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtTrnasBaleNo.Focus();
                            return;
                    }
                }
                else
                {
                    // Iterates every entry in lstBaleNo, checked or not, and stops at the first
                    // duplicate; a grid duplicate found earlier already triggers the message on
                    // the first pass.
                    for (int i = 0; i < lstBaleNo.Items.Count; i++)
                    {
                        IsDuplicateBale = ObjPurchaseDL.IsDuplicateBaleNo_VNT(((AmisysItem)lstBaleNo.Items[i]).Text.ToString(), alstItem.SelId, GvId);
                        if (IsDuplicateBale) 
                        {
                            flag = "T"; 
                        }
                        if (flag.ToString() == "T")
                        {
                            MessageBox.Show("Bales Alredy Exits.You Can Not Add This Item.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtTrnasBaleNo.Focus();
                            return;
                        }
                    }
                }


                // Runs only after every duplicate check has passed.
                SetAddItemNew();
                //Decide Next To Add Button Enable Controls
                string strNextBtnEnable = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Purchase", "AddItemFocus", "Group");
                //Group,Item,BaleNo
                if (strNextBtnEnable == "Item")
                {
                    // "Item" and "BaleNo" move focus to those controls; any other value, including
                    // the default "Group", goes to cmbGroup.
                    alstItem.Focus();
                }
                else if (strNextBtnEnable == "BaleNo")
                {
                    this.txtTrnasBaleNo.Focus();
                }
                else
                {
                    cmbGroup.Focus();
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

        #region "Validator"
        /// <summary>
        /// Runs every check without stopping at the first failure, so several messages can appear
        /// and focus ends on the last failing control; returns true only when every check passes.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                // Starts as valid and only turns false, so a later passing check never restores a
                // result an earlier check cleared.
                bool IsValidate=true;
                long SuppId;
                SuppId = alstCustomer.SelId;
                string ACKNO = txtPurchaseInvNo.Text.ToString();
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    IsValidate = false;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    IsValidate = false;
                }

                // Looks for an existing record with the same supplier id, supplier reference
                // number, prefix and ItemId; it runs even when the supplier or reference number is
                // empty.
                bool IsDuplicateRecord = ObjPurchaseDL.IsDuplicate_Record(SuppId, ACKNO,txtPrefix.Text.ToString(), ItemId);
                if (IsDuplicateRecord)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    IsValidate = false;
                }
                //Check For InvoiceNumber With Prefix And Suffix
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                // InvNo comes from Convert.ToInt32 on txtInvNo just above, so empty or non-numeric
                // text throws and the catch returns false after showing the error.
                bool IsDuplicateInvoiceNum=ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(),InvNo, GvId);
                if (IsDuplicateInvoiceNum)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    IsValidate = false;
                }
                // Returns false if any of the four checks failed.
                return IsValidate;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception counts as a failed validation, so the caller treats it the same as
                // invalid input.
                return false;
            }
        }
        #endregion
    }
}

/*
 * Copies the purchase invoice's footer of charges, taxes, subtotals, round-off and bill amount
 * from the bottom rows of dataGridView1 into ObjInvoice, and handles form load, the supplier and
 * agent pickers, the design list, the Add button and pre-save validation. SetChargesAndTotal reads
 * the last 33 grid rows by fixed offsets from Rows.Count, and calls SetChargesPerc for each charge
 * or tax row to pack that row's name, amount, rate and symbol into one string. Choosing a supplier
 * can write its discount into column 34 of the Charges06 row, which SetChargesPerc later reads
 * back as that row's rate. Every method catches its own exceptions, shows the message and writes
 * it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

using ClassLibrary1;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVATMtrsNew : Form
    {
        /// <summary>
        /// Fills ObjInvoice's footer fields from the last 33 grid rows, which sit in a fixed order:
        /// TotalAmt01 at Rows.Count - 33, then five charges, TotalAmt02, five taxes, TotalAmt03,
        /// charges 6-10, TotalAmt04, taxes 6-10, TotalAmt05, charges 11-15, TotalAmt06, round-off,
        /// and the bill amount in the last row. With 40 rows, for example, TotalAmt01 comes from
        /// row 7 and BillAmt from row 39. The grid needs at least 33 rows, or the first index is
        /// negative and the catch is reached. Column 3 holds each description and column 35 each
        /// amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
             // One try covers every assignment, so an exception on any row stops the copy there
             // and leaves the fields after it unchanged.
             try
             {

                // An empty amount cell for the first subtotal is stored as 0 instead of being
                // converted.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0 ;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // The description cell (column 3) is read with ToString and no null check, so an
                // empty description cell throws and ends the copy.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The rate field holds the packed "name,amount,rate,voucher,symbol" string built
                // by SetChargesPerc, not a bare number.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Same null-to-0 rule as TotalAmt01, written as a conditional expression.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0 ;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0 ;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0 ;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0 ;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());

                // This row and all rows below that have no null check convert column 35 directly,
                // so an empty amount cell in any of them throws into the catch.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Tax rows use the same three-cell layout as charge rows: description in column 3,
                // packed rate from SetChargesPerc, amount in column 35.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0 ;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0 ;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0 ;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 on, amounts are converted without the null-to-0 check used for the
                // rows above.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges06 sits at Rows.Count - 20, the same row whose column 34
                // alstCustomer_SelIndexChanged can fill with the supplier's discount.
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
                // The round-off and bill amount come from the last two grid rows.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
             }
             catch (Exception ex)
             {
                  // Builds the log line from the form name, the method name, the exception message
                  // and its source. The same pattern repeats in every method here.
                  LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                  MessageBox.Show(LogMessage);                                
                  Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        /// <summary>
        /// Packs one charge or tax row into "name,amount,rate,voucher,symbol". The name comes from
        /// column 31, the amount from column 5, the rate and symbol from column 34, and the voucher
        /// from column 2. Example: name "Freight", amount cell "100", flag "2%", voucher "V" gives
        /// "Freight,100,2,V,%". If the flag does not parse as a number, the catch returns an empty
        /// string.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is read without a null check, so an empty name cell throws and the
                // method returns "".
                string strChargesName = dataGridView1[31, intRow].Value.ToString();
                double dblAmount;
                // A null or blank amount cell is treated as 0.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "") dblAmount = 0; else dblAmount = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double dblPerc;
                string strSym = string.Empty;

                string strPerc = string.Empty;
                // Column 34 holds the rate text, optionally ending in a symbol; an empty cell
                // becomes "" and falls to the zero branch.
                string SupDiscountFlag = dataGridView1[34, intRow].Value == null ? "" : dataGridView1[34, intRow].Value.ToString();

                string ChargesFlg = string.Empty;
                string strVoucher = dataGridView1[2, intRow].Value.ToString();

                // These defaults are always replaced, because each branch below sets both the
                // symbol and the rate.
                strSym = " ";
                dblPerc = 0D;               

                // For two or more characters, the last one decides the case: if it is one of *, x,
                // X, % or =, it becomes the symbol and the text before it is the rate ("12.5%"
                // gives 12.5 and "%").
                if (SupDiscountFlag.Length > 1)
                {
                    ChargesFlg = SupDiscountFlag.Substring(SupDiscountFlag.Length - 1, 1);
                    if (ChargesFlg == "*" | ChargesFlg == "x" | ChargesFlg == "X" | ChargesFlg == "%" | ChargesFlg == "=")
                    {
                        strSym = ChargesFlg;
                        dblPerc = double.Parse(SupDiscountFlag.Substring(0, SupDiscountFlag.Length - 1));
                    }
                    else
                    {                        
                        // Otherwise the whole text is parsed as the rate with symbol "#", so
                        // "12.5" gives 12.5 and "#", and "5a" fails to parse.
                        strSym = "#";
                        dblPerc = (double.Parse(SupDiscountFlag.ToString()));                        
                    }
                }
                else if(SupDiscountFlag.Length == 1)
                {
                    // A single character is parsed as the rate with symbol "#", so "7" gives 7. A
                    // lone symbol such as "%" fails to parse and returns "".
                    dblPerc = double.Parse(SupDiscountFlag);
                    strSym = "#";
                }
                else
                {
                    // An empty flag gives rate 0 with symbol "#".
                    dblPerc = 0;
                    strSym = "#";
                }

                // Both numbers are turned into text with the default ToString, so 100 is written
                // as "100", not "100.00".
                strPerc = strChargesName + "," + dblAmount.ToString() + "," + dblPerc.ToString() + "," + strVoucher + "," + strSym;

                return strPerc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An empty string marks failure, and the caller stores it as the rate as it is.
                return "";
            }

        
        }

        /// <summary>
        /// On load, writes a start entry to the form log, applies the theme, applies the current
        /// user's rights to the form's controls, then writes an end entry.
        /// </summary>
        private void frmPurchaseVATMtrsNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                //Theme
                Weldano.AmiTheme2016.ApplyTheme(this);
                //UserStatus
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

           
        }

        /// <summary>
        /// Places the supplier list relative to the gbWork group box and limits it to the supplier
        /// account group of company MyCmp2.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a supplier is chosen (SelId above 0), loads its account and copies the agent,
        /// transport, city and credit days into the form. If the company INI key SuppDiscoutFlag
        /// under PurchaseInvoiceNew is "T" (default "F"), it also writes the supplier's discount
        /// into column 34 of the Charges06 row.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long selAccId = alstCustomer.SelId;

                if (selAccId > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(selAccId);
                    // The agent id is turned into text and parsed back to int, so an id above int
                    // range throws here, after the agent text has been left unchanged.
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = ObjAccount.AccDetails.City__AD_City;
                    txtpymtdays.Text = ObjAccount.AccDetails.creditDays__AD_CreditDays.ToString();
                    double discount = ObjAccount.AccDetails.Discount__AD_Discount;

                    // The INI value must be exactly "T"; any other value, including "t", leaves
                    // the grid unchanged.
                    string Strdiscountflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");

                    // The discount goes into the rate column that SetChargesPerc reads. A value of
                    // 2.5 becomes "2.5", whose last character is no symbol, so that row later
                    // packs rate 2.5 with "#". A value of 5 becomes "5", a single character, which
                    // also gives "#".
                    if (Strdiscountflag == "T")
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = discount;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Places and sizes the agent list (300 by 350) and reloads its items from the
        /// supplier-agent account group each time it is shown.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads keyword list 1 from the keyword data layer and turns each entry into an item of
        /// value and id for the design picker.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> objDesigns = new List<ABM6_Item.Keyword>();

                objDesigns = Program.ObjKeywordDL.FillList(1);

                List<Weldano.AmisysItem> Items = new List<Weldano.AmisysItem>();

                // Items keep the order that FillList returns.
                for (int i = 0; i < objDesigns.Count; i++)
                {
                    Items.Add(new Weldano.AmisysItem(objDesigns[i].KeyValue__Z_KeyValue, objDesigns[i].Id__Z_Id));
                }

                alstDesign.Items = Items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        /// <summary>
        /// The Add button only calls SetAddItemNew; any exception it throws is shown and logged
        /// here.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every check even after one fails, so the user can see several messages in a row.
        /// Returns true only when all of them pass. Any exception, such as a non-numeric invoice
        /// number, shows the error and returns false.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool bln_ok = true;

                long selSupplierId = alstCustomer.SelId;
                string selSupplierRefNum = txtPurchaseInvNo.Text.ToString();

                // The supplier is judged by its shown text, not by SelId.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    bln_ok = false;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    bln_ok = false;
                }


                // Checks whether this supplier and reference number already exist for the prefix,
                // with ItemId passed to the data layer as well. This runs even when the supplier
                // or reference number checks above have failed.
                bool isduplicate = ObjPurchaseDL.IsDuplicate_Record(selSupplierId, selSupplierRefNum, txtPrefix.Text.ToString(), ItemId);
                if (isduplicate == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning",
                       MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Focus goes to the invoice number box here as well, though this check is
                    // about the supplier reference.
                    txtInvNo.Focus();
                    bln_ok = false;
                }


                // Convert.ToInt32 throws on an empty or non-numeric invoice number, which ends
                // validation through the catch with false.
                int invnum = System.Convert.ToInt32(txtInvNo.Text.ToString());
                // Checks the prefix, suffix and number against stored invoices, with GvId passed
                // to the data layer as well.
                bool isduplicateInvoiceNum = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), invnum, GvId);
                if (isduplicateInvoiceNum == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning",
                       MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    bln_ok = false;
                }

                // False when any check above failed.
                return bln_ok;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);                
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
    }
}

/*
 * Copies the fixed footer of dataGridView1 into ObjInvoice, and also runs the supplier, agent and
 * design pick lists, the add-item button and the header checks. SetChargesAndTotal finds each
 * footer row by counting back from the last grid row. It takes the description from column 3 and
 * the amount from column 35, and has SetChargesPerc pack columns 31, 5, 34 and 2 of that row into
 * one comma-separated string. alstCustomer_SelIndexChanged can write a supplier discount into
 * column 34 of the row at Count-20, which SetChargesAndTotal later reads as the charge-06 rate.
 * Every method catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Reports;
using LorraTor;
using ABM6_Account;
using ABM6_Item;
using ClassLibrary1;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInventoryDressNew : Form
    {
        /// <summary>
        /// Assumes the last 33 grid rows are the footer in a fixed order: TotalAmt01, charges
        /// 01-05, TotalAmt02, taxes 01-05, TotalAmt03, charges 06-10, TotalAmt04, taxes 06-10,
        /// TotalAmt05, charges 11-15, TotalAmt06, round-off, then bill amount. For example, with 40
        /// rows TotalAmt01 comes from row 7 and BillAmt from row 39. Only TotalAmt01, the amounts
        /// of charges 01-05 and taxes 01-03 turn a null into 0. Every other amount is converted
        /// directly, so a null cell throws and ends the copy at that row.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Row Count-33 is the first footer row, the running total before any charge is
                // applied.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                { ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0; }
                else
                { ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString()); }
                // Descriptions are read with ToString and no null check, so an empty description
                // cell throws rather than giving an empty string.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field is not a number but the packed string from SetChargesPerc
                // for the same row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                { ObjInvoice.Charges02Amt__IM_Charges02Amt = 0; }
                else
                { ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString()); }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                { ObjInvoice.Charges03Amt__IM_Charges03Amt = 0; }
                else
                { ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString()); }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                { ObjInvoice.Charges04Amt__IM_Charges04Amt = 0; }
                else
                { ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString()); }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                { ObjInvoice.Charges05Amt__IM_Charges05Amt = 0; }
                else
                { ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString()); }
                // Subtotal row after the first five charges; unlike TotalAmt01 it has no null
                // guard.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                // The first tax block starts here, one row after the TotalAmt02 subtotal.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                { ObjInvoice.Tax01Amt__IM_Tax01Amt = 0; }
                else
                { ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString()); }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                { ObjInvoice.Tax02Amt__IM_Tax02Amt = 0; }
                else
                { ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString()); }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                { ObjInvoice.Tax03Amt__IM_Tax03Amt = 0; }
                else
                { ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString()); }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 onward, amounts are converted without a null check.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // Subtotal row after taxes 01-05.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                // Row Count-20 is also the row whose column 34 alstCustomer_SelIndexChanged may
                // fill with the supplier discount.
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
                // Subtotal row after charges 06-10.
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
                // Subtotal row after taxes 06-10.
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
                // Subtotal row after charges 11-15.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                // Second-to-last row holds the round-off amount.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // The last grid row holds the final bill amount.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The fields are assigned one after another, so when a cell fails, the fields
                // before it already hold new values and the later ones keep what they had.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "sign,total,rate,includeFlag,percSign" from columns 31, 5, 34 and 2 of one row.
        /// The rate text in column 34 may end in one of *, x, X, % or =. That character becomes
        /// percSign and the rest is parsed as the rate; any other text gets percSign "#" and is
        /// parsed whole. Example: column 31 "A", column 5 "1000", column 34 "5%", column 2 "B"
        /// gives "A,1000,5,B,%". A rate with no sign, such as "12", gives "A,1000,12,B,#".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // The sign cell is read with ToString and no null check, so a null here goes
                // straight to the catch.
                string strSign = dataGridView1[31, intRow].Value.ToString();

                double dblTotalAmt;
                // Both a null and an empty total cell count as 0, so charge rows with no base
                // amount still produce a string.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    dblTotalAmt = 0;
                }
                else
                {
                    dblTotalAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblRate;
                string strRate;
                // A null rate becomes empty text, which falls through to the last branch: rate 0
                // and sign "#".
                if (dataGridView1[34, intRow].Value == null) { strRate = ""; dblRate = 0; } else { strRate = dataGridView1[34, intRow].Value.ToString(); }
                string strPercSign;
                string strIncludeFlag = dataGridView1[2, intRow].Value.ToString();
                // These defaults are set again before the length test, so each branch below sets
                // its own rate and sign.
                strPercSign = " ";
                dblRate = 0;
                // Only text of two or more characters is checked for a trailing sign. A lone "%"
                // goes to the one-character branch, where parsing fails and the method returns an
                // empty string.
                if (strRate.Length > 1)
                {
                    string strLastDigit = strRate.Substring(strRate.Length - 1, 1);
                    // These five characters are the only trailing markers recognised; anything
                    // else means the whole text must parse as a number.
                    if (strLastDigit == "*" || strLastDigit == "x" || strLastDigit == "X" || strLastDigit == "%" || strLastDigit == "=")
                    {
                        strPercSign = strLastDigit;
                        // Example: "2.5x" gives sign "x" and rate 2.5. "x5" has no trailing
                        // marker, so parsing the whole text fails.
                        dblRate = Double.Parse(strRate.Substring(0, strRate.Length - 1));
                    }
                    else
                    {
                        strPercSign = "#";
                        dblRate = Double.Parse(strRate.ToString());
                    }
                }
                else if (strRate.Length == 1)
                {
                    // A single character must be a digit to parse; for example "7" gives rate 7
                    // with sign "#".
                    dblRate = double.Parse(strRate);
                    strPercSign = "#";
                }
                else
                {
                    dblRate = 0;
                    strPercSign = "#";
                }
                // The doubles are joined with their default ToString, so 1000.0 appears as "1000"
                // and a zero total as "0".
                string result = strSign + "," + dblTotalAmt + "," + dblRate + "," + strIncludeFlag + "," + strPercSign;
                return result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure the caller stores this empty string as the row's percentage field and
                // keeps going.
                return "";
            }
        }

        /// <summary>
        /// Writes a start entry through WriteFormLog, applies the form theme, then applies the
        /// current user's rights with UserStatus and writes an end entry through WriteLog. If
        /// theming or rights fail, the end entry is skipped and the error is shown instead.
        /// </summary>
        private void frmPurchaseInventoryDressNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the pick list relative to gbWork's position, and sets its company and its group
        /// number from GrpSupplier, so the list offers accounts from that group.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a supplier is picked. An id of 0 or less does nothing; otherwise the account
        /// is read and its agent, transport, city and credit days are copied to the form.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long lngAccId = alstCustomer.SelId;
                if (lngAccId > 0)
                {
                    ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
                    ObjAcc = Program.ObjAccountDL.ReadAccountNew(lngAccId);
                    // The agent id goes through ToString and int.Parse, so a value outside the int
                    // range throws and the remaining fields stay unchanged.
                    alstAgent.SelId = int.Parse(ObjAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAcc.AccDetails.AgentName1;
                    txtTransport.Text = ObjAcc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = ObjAcc.AccDetails.City__AD_City;
                    txtpymtdays.Text = ObjAcc.AccDetails.creditDays__AD_CreditDays.ToString();
                    // The account's discount is kept here and written to the grid only when the
                    // INI flag below allows it.
                    double dblillAmtTolerance = ObjAcc.AccDetails.Discount__AD_Discount;
                    // The flag is read from the company INI with default "F"; only the exact text
                    // "T" turns on the discount copy.
                    string Assorted = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (Assorted == "T")
                    {
                        // Writes the discount into column 34, the rate column, of row Count-20,
                        // the charge-06 row. SetChargesPerc then parses it as that charge's rate.
                        // A plain number such as 2.5 has no trailing marker, so it gets percSign
                        // "#".
                        this.dataGridView1[34, dataGridView1.Rows.Count - 20].Value = dblillAmtTolerance;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places and sizes the agent list, then fills it with the accounts in the GrpSupplierAgent
        /// group on each call.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300; alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString()) ;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills alstDesign from keyword list 1. Each keyword becomes a list item pairing its
        /// KeyValue text with its Id.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<Keyword> ObjKeyword_List = new List<Keyword>();
                ObjKeyword_List = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> ObjList = new List<Weldano.AmisysItem>();
                for (int intI = 0; intI < ObjKeyword_List.Count; intI++)
                {
                    ObjList.Add(new Weldano.AmisysItem(ObjKeyword_List[intI].KeyValue__Z_KeyValue, ObjKeyword_List[intI].Id__Z_Id));
                }
                alstDesign.Items = ObjList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Checks the item, the roll number and the meters. It then rejects a roll number that
        /// already exists for the same item, in the grid or through ObjPurchaseDL. Only then does
        /// it add the row, remember the item as the last one used and clear the entry boxes.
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
                    MessageBox.Show("Please Enter RollNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRollNo.Focus();
                    return;
                }
                // Only the exact texts "" and "0" are rejected, so "0.0" passes this check.
                if (txtMeterQty.Text == "" || txtMeterQty.Text == "0")
                {
                    MessageBox.Show("Please Enter Meters", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMeterQty.Focus();
                    return;
                }

                string strD = "";
                int row = dataGridView1.Rows.Count;
                int x = 0;
                // Scans every grid row, footer included; column 10 equal to "I" picks out item
                // rows, so footer rows are skipped. Any row with a null in column 10 throws.
                for (x = 0; x < row; x++)
                {
                    if (dataGridView1[10, x].Value.ToString() == "I")
                    {
                        // A duplicate needs both the same roll number in column 8 and the same
                        // item id in column 4; the same roll on a different item is allowed.
                        if (dataGridView1[8, x].Value.ToString() == txtRollNo.Text)//check whether the item is already there
                        {
                            // When Flag is "E", row IntRow is skipped so the row being edited does
                            // not match itself.
                            if (Flag == "E")
                            {
                                if (x != IntRow)
                                {
                                    if (dataGridView1[4, x].Value.ToString() == alstItem.SelId.ToString())
                                    {
                                        strD = "T";
                                    }
                                }
                            }
                            else
                            {
                                if (dataGridView1[4, x].Value.ToString() == alstItem.SelId.ToString())
                                {
                                    strD = "T";
                                }
                            }
                        }
                    }
                }
                // Non-numeric invoice number text throws here, and the catch stops the add.
                int invoicenum = Convert.ToInt32(txtInvNo.Text.ToString());
                // The stored-record check uses the roll number, item id and GvId; a match blocks
                // the add even when the grid has none.
                bool flag = ObjPurchaseDL.IsDuplicateRollNo(txtRollNo.Text.ToString(), alstItem.SelId, GvId);
                if (flag)
                {
                    strD = "T";
                }
                if (strD.ToString() == "T")
                {
                    MessageBox.Show("Roll No Alredy Exits.You Can Not Add This Item.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRollNo.Focus();
                    return;
                }
                // The item is added before its id, name and category are saved to the Old fields,
                // and the entry boxes are cleared only after both steps.
                AddItem(0);
                OldItemId = alstItem.SelId;
                OldItemName = alstItem.SelText;
                OldCategory = txtCategory.Text;
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every check rather than stopping at the first failure. Each failing check shows its
        /// own message and moves focus, so several messages can appear and focus ends on the last
        /// failing field. It returns true only if every check passes.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool flag = true;
                long lngCustomer = alstCustomer.SelId;
                string suppref = txtPurchaseInvNo.Text.ToString();
                // An empty supplier name fails here, but the duplicate checks below still run with
                // whatever SelId holds.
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
                // The supplier's reference number is checked against stored records together with
                // the supplier, prefix and ItemId.
                bool flag1 = ObjPurchaseDL.IsDuplicate_Record(lngCustomer, suppref, txtPrefix.Text.ToString(), ItemId);
                if (flag1)
                {
                    MessageBox.Show("Purchase Inv No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    flag = false;
                }
                // Non-numeric invoice number text throws, and the catch returns false.
                int invoicenum = Convert.ToInt32(txtInvNo.Text.ToString());
                // Prefix, suffix and number are checked together with GvId, so the same number
                // under another prefix or suffix does not count as a duplicate.
                bool flag2 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), invoicenum, GvId);
                if (flag2)
                {
                    MessageBox.Show("Invoice No  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    flag = false;
                }
                return flag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception counts as a failed check, so the caller sees false after the error
                // message.
                return false;
            }
        }
    }
}

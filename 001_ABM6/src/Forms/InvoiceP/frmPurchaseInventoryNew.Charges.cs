/*
 * Copies the grid's bottom block of summary rows (running totals, charges, taxes, round-off and
 * bill amount) into ObjInvoice, and backs up the purchase form's supplier, agent and design
 * lookups, item adding and header checks. SetChargesAndTotal reads the last 33 rows of
 * dataGridView1 by fixed offsets from Rows.Count. For each charge or tax row it calls
 * SetChargesPerc, which packs that row's id, base amount, rate, name and rate type into one
 * comma-joined string. Picking a supplier can write the supplier discount into the Charges06 row,
 * so that value reaches the invoice on the next SetChargesAndTotal call. Every method catches all
 * exceptions in the same way: it builds LogMessage, shows it in a message box and writes it to the
 * exception log.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using ObbeNix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInventoryNew : Form
    {
        /// <summary>
        /// Needs at least 33 grid rows, laid out bottom-up with these offsets: -33 TotalAmt01;
        /// -32..-28 Charges01-05; -27 TotalAmt02; -26..-22 Tax01-05; -21 TotalAmt03; -20..-16
        /// Charges06-10; -15 TotalAmt04; -14..-10 Tax06-10; -9 TotalAmt05; -8..-4 Charges11-15; -3
        /// TotalAmt06; -2 round-off; -1 bill amount. Column 3 holds a row's description and column
        /// 35 its amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // An empty amount cell here becomes 0 instead of throwing, so a fresh grid with no
                // totals yet still yields TotalAmt01 = 0.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // The description is read with Value.ToString(), so a null description cell
                // throws. Invoice fields assigned before the throw keep their new values, and
                // later fields are left as they were.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Stores the packed "id,amount,rate,name,type" string from SetChargesPerc, not a
                // bare number. If that row cannot be parsed, the stored value is the empty string.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // The conditional expression does the same null-to-0 guard as the if/else blocks
                // used for Charges02 to Charges05.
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
                // From here on, amounts are not null-guarded, apart from Tax01 to Tax03. An empty
                // cell in any later row throws and ends the copy at that row.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // The first tax block takes the five rows just below TotalAmt02, at offsets -26 to
                // -22.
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
                // Tax04 and Tax05 convert their amounts directly, so these two rows need a value
                // in column 35.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // TotalAmt03 sits at offset -21, between the first tax block and the second charge
                // block.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // The Charges06 row at offset -20 is the same row whose column 34
                // alstCustomer_SelIndexChanged may fill with the supplier discount.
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

                // TotalAmt04 at offset -15 is followed by the second tax block at offsets -14 to
                // -10.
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

                // TotalAmt05 at offset -9 is followed by the third charge block at offsets -8 to
                // -4.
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

                // TotalAmt06 at offset -3 is the last subtotal before the round-off and
                // bill-amount rows.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The round-off comes from the second-to-last row and the bill amount from the
                // very last row of the grid.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name, the exception text and its
                // source. It is shown to the user and also appended to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "CId,Amt,Per,Name,Type" for one grid row. Example: column 31 = "17", column 5 =
        /// "100", column 34 = "5%", column 2 = "Freight" gives "17,100,5,Freight,%". Returns "" if
        /// any step throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 must be non-null, or ToString throws and the method returns "".
                string CId = dataGridView1[31, intRow].Value.ToString();
                double Amt;
                // A null or empty base amount in column 5 counts as 0 rather than failing.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    Amt = 0;
                }
                else
                {
                    Amt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double Per;
                string temp;
                // Column 34 holds the rate text typed by the user. A null cell becomes an empty
                // string, which the branches below turn into Per 0 with type "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    temp = "";
                    Per = 0;
                }
                else
                {
                    temp = dataGridView1[34, intRow].Value.ToString();
                }
                string Type;
                // Column 2 is embedded as-is, so any comma in it becomes an extra field in the
                // joined string.
                string Name = dataGridView1[2, intRow].Value.ToString();
                Type = " ";
                Per = 0;
                string Lastchar;
                // For text of two or more characters, a trailing "*", "x", "X", "%" or "=" is
                // split off as the type. Example: "2.5x" gives Per 2.5 and Type "x".
                if (temp.Length > 1)
                {
                    Lastchar = temp.Substring(temp.Length - 1, 1);
                    // The single "|" evaluates every comparison, but the result is the same as
                    // "||".
                    if (Lastchar == "*" | Lastchar == "x" | Lastchar == "X" | Lastchar == "%" | Lastchar == "=")
                    {
                        Type = Lastchar;
                        Per = double.Parse(temp.Substring(0, temp.Length - 1));
                    }
                    else
                    {
                        // With no type suffix, the whole text is parsed as the rate and the type
                        // is "#". Example: "12.5" gives Per 12.5 and Type "#". Text such as "abc"
                        // throws FormatException, so the method returns "".
                        Type = "#";
                        Per = double.Parse(temp.ToString());
                    }
                }
                else if (temp.Length == 1)
                {
                    // A one-character rate is always parsed as a number, so a lone "%" throws here
                    // instead of being read as a type.
                    Per = double.Parse(temp);
                    Type = "#";
                }
                else
                {
                    // Empty rate text gives Per 0 and Type "#".
                    Per = 0;
                    Type = "#";
                }
                // The double values are turned into text by string concatenation with the current
                // culture. A decimal comma in Amt or Per would therefore add a field to this
                // comma-separated result.
                string temp2 = CId + "," + Amt + "," + Per + "," + Name + "," + Type;
                return temp2;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The empty string tells the caller the row could not be packed.
                // SetChargesAndTotal stores it as the rate field anyway.
                return "";
            }
        }

        /// <summary>
        /// On load, logs a start line, applies the theme and the user rights, then logs an end
        /// line. If a step throws, the end line is not written.
        /// </summary>
        private void frmPurchaseInventoryNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Weldano.AmiTheme2016.ApplyTheme receives the whole form.
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Passes this form and Program.LstUserRights to UserStatus.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the supplier list at an offset from the gbWork group box, so it follows gbWork if
        /// that box is moved. It also points the list at Program.MyCmp2 and the supplier group
        /// number.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
               
                // The group number is passed as a string.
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
        /// When a supplier with an id above 0 is chosen, loads the supplier's account. It then
        /// fills the agent, transport, city and credit-day fields from the account details. An id
        /// of 0 or less leaves every field unchanged.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long CId = alstCustomer.SelId;
                if (CId > 0)
                {
                    ABM6_Account.Account ObjCd = new ABM6_Account.Account();
                    ObjCd = Program.ObjAccountDL.ReadAccountNew(CId);
                    // The agent id is converted to text and parsed back to int. A value outside
                    // the int range throws, and the catch then skips the remaining fields.
                    alstAgent.SelId = int.Parse((ObjCd.AccDetails.AgentId1__AD_AgentId1).ToString());
                    alstAgent.SelText = ObjCd.AccDetails.AgentName1;                   
                    txtTransport.Text = ObjCd.AccDetails.Transport__AD_Transport.ToString();                   
                    txtCity.Text = ObjCd.AccDetails.City__AD_City;                   
                    txtpymtdays.Text = ObjCd.AccDetails.creditDays__AD_CreditDays.ToString();

                    double SuppDiscoutPerc = ObjCd.AccDetails.Discount__AD_Discount;
                    // Reads key "SuppDiscoutFlag" in section "PurchaseInvoiceNew" of the company
                    // INI file. If the key is missing, "F" is used, which disables the discount
                    // copy.
                    string SuppDisocut = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (SuppDisocut == "T")
                    {
                        // Writes the supplier's discount percentage into the rate cell (column 34)
                        // of the Charges06 row at offset -20. SetChargesPerc later parses it: a
                        // discount of 2.5 becomes "2.5", and since "5" is not a type suffix this
                        // gives Per 2.5 with Type "#".
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = SuppDiscoutPerc;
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

        /// <summary>
        /// Positions the agent list to the right of and slightly above gbWork, with a fixed 300 x
        /// 350 size. It then loads every account in the supplier-agent group as the list items.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // The item list is rebuilt from the data layer each time the list is shown.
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
        /// Loads the keywords that Program.ObjKeywordDL.FillList(1) returns and turns each one into
        /// a Weldano.AmisysItem for the design list. An empty keyword list gives an empty design
        /// list.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> LstWeldanoItem = new List<Weldano.AmisysItem>();

                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    // Each item's text is the keyword value and its id is the keyword id, so the
                    // list's selected id is the keyword id.
                    LstWeldanoItem.Add(new Weldano.AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].Id__Z_Id));
                }
                alstDesign.Items = LstWeldanoItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the item, roll number and meters, rejects a roll number already used for the same
        /// item, then adds the row. Afterwards it remembers the item and clears the entry boxes.
        /// Each failed check shows a warning, focuses the field and returns without adding.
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
                // Only an empty box or the exact text "0" is rejected, so "0.0" passes this check.
                if (txtMeterQty.Text == "" || txtMeterQty.Text == "0")
                {
                    MessageBox.Show("Please Enter Meters", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMeterQty.Focus();
                    return;
                }

                // "T" marks a duplicate found either in the grid or in the stored purchases.
                string IsDuplicate = "";
                //DuplicateCheck
                int RowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < RowCount; i++)
                {
                    // Only rows whose column 10 holds "I" are compared. A null in column 10
                    // throws, and the catch ends the add without adding the row.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The grid value in column 8 is compared with the lowercased roll-number
                        // text. Example: a typed "AB1" matches a stored "ab1" but not a stored
                        // "AB1".
                        if (dataGridView1[8, i].Value.ToString() == txtRollNo.Text.ToLower())
                        {
                            // In edit mode (Flag "E") the row at IntRow is skipped, so the row
                            // being edited does not count as its own duplicate. The item id must
                            // also match column 4.
                            if (Flag == "E")
                            {
                                if (i != IntRow)
                                {
                                    if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                                    {
                                        IsDuplicate = "T";
                                    }
                                }
                            }
                            else
                            {
                                if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                                {
                                    IsDuplicate = "T";
                                }
                            }
                        }
                    }
                }

                // A non-numeric invoice number throws here, and the catch stops the add before any
                // row is added.
                int txtInvNoo = Convert.ToInt32(txtInvNo.Text.ToString());
                // Checks the stored purchases for the same roll number and item id, passing GvId.
                // A true result blocks the add just as a grid match does.
                bool IsDuplicateRoll = ObjPurchaseDL.IsDuplicateRollNo(txtRollNo.Text.ToString(), alstItem.SelId, GvId);
                if (IsDuplicateRoll)
                {
                    IsDuplicate = "T";
                }

                // One message covers both the grid duplicate and the stored duplicate.
                if (IsDuplicate.ToString() == "T")
                {
                    MessageBox.Show("Roll No Alredy Exits.You Can Not Add This Item.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRollNo.Focus();
                    return;
                }        

                // Adds the row only after all checks have passed.
                AddItem(0);

                // The item id, name and category are saved before Clear_GridTextBoxes runs, so
                // they hold the values of the row just added.
                OldItemId = alstItem.SelId;
                OldItemName = alstItem.SelText;
                OldCategory = txtCategory.Text;
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates the invoice header. Every check runs without returning early, so several
        /// warnings can appear in turn, and focus ends on the last failing field.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool IsValidate = true;
                long acId = alstCustomer.SelId;
                string Straccnt = txtPurchaseInvNo.Text.ToString();

                // An empty supplier does not stop the database checks below, which still run with
                // the current SelId.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    IsValidate = false;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    IsValidate = false;
                }
                bool IsDuplicateAccount;
                // Asks the data layer whether this supplier already has the same supplier
                // reference number. It passes the supplier id, reference text, prefix and ItemId.
                IsDuplicateAccount = ObjPurchaseDL.IsDuplicate_Record(acId, Straccnt, txtPrefix.Text.ToString(), ItemId);
                if (IsDuplicateAccount)
                {
                    MessageBox.Show("Purchase Inv No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    IsValidate = false;
                }

                // A non-numeric invoice number throws here, and the method returns false through
                // the catch block.
                int txtInvNoo = Convert.ToInt32(txtInvNo.Text.ToString());
                bool IsDuplicateInvNo = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvNoo, GvId);
                if (IsDuplicateInvNo)
                {
                    MessageBox.Show("Invoice No  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    IsValidate = false;
                }
                // True only if none of the four checks failed.
                return IsValidate;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception counts as a failed validation, so the caller gets false.
                return false;
            }
        }

    }
}

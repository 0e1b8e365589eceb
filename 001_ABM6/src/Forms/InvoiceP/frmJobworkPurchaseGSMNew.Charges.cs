/*
 * Copies the charge, tax and total rows at the foot of dataGridView1 into ObjInvoice, using
 * SetChargesPerc to pack each charge or tax row's settings into one comma-separated string. It
 * also themes the form and applies user rights on load. It sets up the customer, agent and design
 * pick lists, and fills agent, transport, city and payment days when a customer is chosen. The Add
 * button passes either 0 or the id from txtid to AddItem, depending on SaveFlag, and
 * Validate_Entry runs the duplicate checks before a save. The methods share dataGridView1,
 * ObjInvoice, ItemId and LogMessage. Each one catches its own exceptions, shows the formatted
 * message and writes it to the exception log.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseGSMNew : Form
    {
        // Charges //
        private void SetChargesAndTotal()
        {
            // Reads the 33 footer rows of dataGridView1 by counting back from Rows.Count: column 3
            // gives descriptions, column 35 gives amounts, and SetChargesPerc gives the packed
            // percentage string. Count-33 is the first subtotal and Count-32 to Count-28 are
            // charges 1-5. Count-27 is a subtotal and Count-26 to Count-22 are taxes 1-5. Further
            // blocks of five follow, each after a subtotal, up to round-off at Count-2 and bill
            // amount at Count-1. With 40 rows, Charges01 reads row 8 and BillAmt reads row 39.
            try
            {
                // A grid with fewer than 33 rows makes this index negative, so the method drops
                // into the catch before any invoice field is set; a null amount here is stored as
                // 0.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Descriptions in column 3 are never null-checked, so a null description throws
                // into the catch; fields already assigned in this call keep their new values and
                // all later fields keep their previous ones.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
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

                // This subtotal, the amounts for taxes 4 and 5, charges 6 to 15 and every later
                // total are converted without a null fallback, so an empty amount cell on any of
                // those rows ends the method in the catch.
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
                // Unlike taxes 1-3 just above, the amounts for taxes 4 and 5 have no null-to-zero
                // branch.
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

                // Taxes 6-10 sit at Count-14 to Count-10, between the fourth subtotal at Count-15
                // and the fifth at Count-9.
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

                // Every offset counts back from the last row, so adding or removing one footer row
                // shifts the mapping of every field in this method.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // Produces text such as "Err ~ <form Name> ~  SetChargesAndTotal()  :   <message>
                // Source : <source>", which is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the five-part string for one footer row from these parts: column 31 as text,
        /// column 5 as a number, the number taken from the expression in column 34, the title from
        /// column 2, and a symbol. A null in column 31 or 2, or a parse failure, lands in the
        /// catch, which returns "", so the caller stores an empty string for that row.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string Amtfield = dataGridView1[31, intRow].Value.ToString();
                double PerOnRow;
                // A null or empty column 5 counts as 0; any other text must parse as a double or
                // the method returns "".
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    PerOnRow = 0;
                }
                else
                {
                    PerOnRow = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double Per;
                string Exp;
                // A null expression is treated as an empty one, which the branches below turn into
                // 0 with symbol "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    Exp = "";
                    Per = 0;
                }
                else
                {
                    Exp = dataGridView1[34, intRow].Value.ToString();
                }

                string Sym;
                string title = dataGridView1[2, intRow].Value.ToString();

                // Sym and Per are reset here, so each branch below sets both of them whatever
                // happened above.
                Sym = " ";
                Per = 0;
                // For two or more characters, a trailing *, x, X, % or = is split off as the
                // symbol and the rest is parsed: "12.5%" gives 12.5 and "%", and "3x" gives 3 and
                // "x". Any other last character keeps the whole text as the number with symbol
                // "#", so "150" gives 150 and "#".
                if (Exp.Length > 1)
                {
                    string Lastchar;
                    Lastchar = Exp.Substring(Exp.Length - 1, 1);
                    if (Lastchar == "*" | Lastchar == "x" | Lastchar == "X" | Lastchar == "%" | Lastchar == "=")
                    {
                        Sym = Lastchar;
                        Per = double.Parse(Exp.Substring(0, Exp.Length - 1));
                    }
                    else
                    {
                        Sym = "#";
                        Per = double.Parse(Exp.ToString());
                    }

                }
                else if (Exp.Length == 1)
                {
                    // A single character must itself be a digit: "7" gives 7 and "#", while a lone
                    // "%" fails double.Parse and the method returns "".
                    Per = double.Parse(Exp);
                    Sym = "#";
                }
                else
                {
                    // An empty expression gives 0 with symbol "#".
                    Per = 0;
                    Sym = "#";
                }

                // For example, column 31 "Amt", column 5 "2", expression "12.5%" and title
                // "Freight" give "Amt,2,12.5,Freight,%". A title that contains a comma produces
                // more than five comma-separated parts.
                string ChargesPer = Amtfield + "," + PerOnRow + "," + Per + "," + title + "," + Sym;

                return ChargesPer;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        // Form Load //
        private void frmJobworkPurchaseGSMNew_Load(object sender, EventArgs e)
        {
            try
            {
                // Start is logged through WriteFormLog and end through WriteLog; an exception in
                // theming or in UserStatus skips the end entry and goes to the exception log
                // instead.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Passes this form and Program.LstUserRights to UserStatus after the theme is
                // applied.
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

        private void alstCustomer_ShowList()
        {
            try
            {
                // Places the customer list 120 to the right of and 90 below gbWork's location, and
                // gives it the company object Program.MyCmp2.
                this.alstCustomer.X_Axis = this.gbWork.Location.X + 120;
                this.alstCustomer.Y_Axis = this.gbWork.Location.Y + 90;
                this.alstCustomer.objCmp = Program.MyCmp2;
                // Suffix picks the account group: "P1" uses WrpGrp1Acc, "P2" uses WrpGrp2Acc, and
                // any other value, including null, falls through to WrpGrp3Acc.
                if (this.Suffix == "P1")
                {
                    this.alstCustomer.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
                }
                else if (this.Suffix == "P2")
                {
                    this.alstCustomer.GrpNo = Program.oGlobal.WrpGrp2Acc.ToString();
                }
                else
                {
                    this.alstCustomer.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
                }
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
                Int64 AccountId = alstCustomer.SelId;
                // Only a positive selected id loads an account; zero or a negative id leaves
                // agent, transport, city and payment days as they were.
                if (AccountId > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    // The freshly constructed Account is replaced by the one ReadAccountNew
                    // returns, so only the returned object's details are used below.
                    objAccount = Program.ObjAccountDL.ReadAccountNew(AccountId);
                    // The agent id goes through its text form into int.Parse, so a value outside
                    // the Int32 range throws, and transport, city and payment days are then left
                    // unchanged.
                    this.alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    this.alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    this.txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();
                    this.txtCity.Text = objAccount.AccDetails.City__AD_City;
                    // Credit days from the account are shown in the payment days box as text.
                    this.txtpymtdays.Text = objAccount.AccDetails.creditDays__AD_CreditDays.ToString();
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
                // Places the agent list 650 to the right of and 8 above gbWork, at 300 by 350.
                alstAgent.X_Axis = this.gbWork.Location.X + 650;
                alstAgent.Y_Axis = this.gbWork.Location.Y - 8;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // Items are fetched again on every show from the GrpSupplierAgent group, so the
                // list reflects the accounts at the moment it opens.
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
                List<ABM6_Item.Keyword> Design = new List<ABM6_Item.Keyword>();
                // Keyword list 1 is read on every show.
                Design = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> lstDesign = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem holding its key value as text and its Id, one
                // to one and in the same order.
                for (int i = 0; i < Design.Count; i++)
                {
                    lstDesign.Add(new AmisysItem(Design[i].KeyValue__Z_KeyValue, Design[i].Id__Z_Id));
                }

                // Items are replaced only after the whole list is built, so an exception while
                // reading keywords leaves the previous Items in place.
                this.alstDesign.Items = lstDesign;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveFlag decides the path: "New" passes 0 to AddItem and "Edit" passes the id
                // read from txtid; any other value does nothing. Both paths stop with a warning
                // and refocus when no item text is selected.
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

                    // ItemId is a form field, so this assignment also changes the id that
                    // Validate_Entry passes to both duplicate checks. Empty or non-numeric txtid
                    // text throws into the catch, so nothing is added and the grid text boxes are
                    // not cleared.
                    ItemId = Convert.ToInt64(txtid.Text);
                    string strItem = alstItem.SelText;
                    Int64 intItem = alstItem.SelId;

                    // Clear_GridTextBoxes runs only when AddItem returns without throwing.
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

        // Validate //
        private bool Validate_Entry()
        {
            try
            {
                // The checks do not return early. Each failing check shows its own warning and
                // moves focus, so the user can see up to three warnings and focus ends on the last
                // failing field. The result is true only when every check passes.
                Int64 AccountId = alstCustomer.SelId;
                string sPurchaseInvoiceNum = txtPurchaseInvNo.Text.ToString();
                bool success = true;

                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    success = false;
                }

                // This duplicate check runs even when the purchase invoice number is empty, using
                // the selected customer id, the typed number, the prefix and the current ItemId.
                bool IsDuplicateExistInPurchase = ObjPurchaseDL.IsDuplicate_Record(AccountId, sPurchaseInvoiceNum.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (IsDuplicateExistInPurchase)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    success = false;
                }

                // A non-numeric or empty invoice number throws here, so the catch shows the error
                // and returns false without running the second duplicate check.
                int nInvoiceNum = int.Parse(txtInvNo.Text.ToString());

                // Looks for the same prefix, suffix and numeric invoice number, again passing the
                // current ItemId.
                bool IsDuplicateExistInAll = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), nInvoiceNum, ItemId);
                if (IsDuplicateExistInAll)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    success = false;
                }

                return success;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception during validation counts as a failed validation, so the caller
                // sees false.
                return false;
            }
        }
    }
}

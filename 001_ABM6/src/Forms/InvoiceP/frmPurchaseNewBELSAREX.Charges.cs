/*
 * Copies the charge, tax, subtotal, round-off and bill-amount rows at the bottom of dataGridView1
 * into ObjInvoice, turning each row's sign, rate, amount text and type into one comma-separated
 * string through SetChargesPerc. The form also applies its theme and user rights on load, and
 * positions and fills the supplier, agent and design lookups. Picking a supplier copies that
 * account's agent, transport, city and credit days into the form. When an INI flag is set, it also
 * writes the account's discount into a charge row that SetChargesAndTotal later reads.
 * Validate_Entry checks the header fields and looks for duplicate records before saving. Every
 * method catches its own exceptions and reports them the same way: the form name, method name,
 * message and source are shown in a message box and written to the exception log through the
 * shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ClassLibrary1;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;
using Microsoft.Win32;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewBELSAREX : Form
    {
        /// <summary>
        /// Reads a fixed block of 33 rows counted back from the end of the grid, with column 3 as
        /// the description and column 35 as the amount. The order from the top is: TotalAmt01
        /// (Count-33), charges 1-5, TotalAmt02, taxes 1-5, TotalAmt03, charges 6-10, TotalAmt04,
        /// taxes 6-10, TotalAmt05, charges 11-15, TotalAmt06, round-off (Count-2) and bill amount
        /// (Count-1). For example, with 40 rows, TotalAmt01 is row 7, Charges01 is row 8 and
        /// BillAmt is row 39. Adding or removing a summary row shifts every offset below.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // A grid with fewer than 33 rows gives a negative index here, and the exception
                // goes to the catch before any field is set.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble((dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString()));
                }

                // The description cell is converted with no null check, so an empty description
                // cell throws and ends the method. Fields assigned before that point keep their
                // new values, and the rest keep whatever they held before.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Each charge or tax row stores a packed string, such as "+,0,5,PERC,%", instead
                // of a number. The fields in that string are explained in SetChargesPerc.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // A null amount cell is stored as 0, the same as the if/else form used for the
                // next rows.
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
                // The subtotal rows are converted without a null check, so an empty subtotal cell
                // throws and stops the copy at this row.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                //Tax
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                // The tax rows use the same description, packed rate and amount layout as the
                // charge rows, in the block of five rows just after TotalAmt02.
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
                // From Tax04 to the end, amount cells are converted directly. A null cell raises
                // an exception and the catch reports it, while the fields already set stay set.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // This row, at Count-20, is the one that alstCustomer_SelIndexChanged fills in
                // column 34 with the supplier discount. That discount then reaches Charges06Perc
                // through SetChargesPerc.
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

                // The round-off and the bill amount are the last two grid rows. They are read as
                // finished values and not recalculated here.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception Ex)
            {
                // Sets the shared LogMessage, shows it and writes it to the exception log. The
                // method then returns, and ObjInvoice stays partly filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "sign,rate,value,type,chargeType" from one grid row. Column 31 gives the sign,
        /// column 5 the numeric rate, column 34 the amount text and column 2 the row type. The
        /// chargeType is taken from the last character of the amount text. For example, "5%" gives
        /// value 5 with type "%". "12.5" ends in a digit, so it gives 12.5 with "#". A single "7"
        /// also gives 7 with "#", and an empty cell gives 0 with "#". If parsing fails, an empty
        /// string is returned.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // The sign cell is read with no null check. A null sign cell sends control to the
                // catch, which returns "".
                string mSign = dataGridView1[31, intRow].Value.ToString();
                double mPerInt;

                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    mPerInt = 0;
                }
                else
                {
                    mPerInt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double mPer;
                string mPerString;
                if (dataGridView1[34, intRow].Value == null)
                {
                    mPerString = "";
                    // This early zero is overwritten at the reset below, so mPer always starts the
                    // parsing at 0.
                    mPer=0;
                }
                else
                {
                    mPerString = dataGridView1[34, intRow].Value.ToString();
                }
                

                string ChargesType;
                // The row type text from column 2 is passed through unchanged as the fourth field
                // of the result.
                string rvTypeDisc = dataGridView1[2, intRow].Value.ToString();

                ChargesType = " ";
                mPer = 0;

                //Check charges type
                if (mPerString.Length > 1)
                {
                    string mlast = mPerString.Substring(mPerString.Length - 1, 1);
                    // The non-short-circuit | evaluates all five comparisons. Only these five
                    // trailing symbols are treated as a charge type and removed before parsing.
                    if (mlast == "*" | mlast == "x" | mlast == "X" | mlast == "%" | mlast == "=")
                    {
                        ChargesType = mlast;
                        // The symbol is stripped before parsing, so "10x" gives mPer 10 with
                        // ChargesType "x". A value such as "a%" still throws in double.Parse and
                        // ends in the catch.
                        mPer = double.Parse(mPerString.Substring(0, mPerString.Length - 1));
                    }
                    else
                    {
                        // Text of two or more characters with no recognised symbol is parsed
                        // whole, so it must be numeric in the current culture.
                        ChargesType = "#";
                        mPer = double.Parse(mPerString.ToString());
                    }
                }
                else if (mPerString.Length == 1)
                {
                    // A single character must be a digit. A lone "%" or "x" makes double.Parse
                    // throw, and the method then returns "".
                    mPer = double.Parse(mPerString);
                    ChargesType = "#";
                }
                else
                {
                    mPer = 0;
                    ChargesType = "#";
                }

                // The doubles are formatted with the current culture when they are concatenated
                // into the string.
                string mStrPerc = mSign + "," + mPerInt + "," + mPer + "," + rvTypeDisc + "," + ChargesType;

                return mStrPerc;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Writes a start entry to the form log, applies the theme, applies the user-rights state
        /// from Program.LstUserRights to the form's controls, and then writes an end entry.
        /// </summary>
        private void frmPurchaseNewBELSAREX_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                // User rights are applied after the theme, so rights-based control states are set
                // on the themed controls.
                Program.oGlobal.UserStatus((System.Windows.Forms.Form)this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the supplier lookup relative to the gbWork group box. It also gives the lookup
        /// the company object and the supplier group number as GrpNo. No items are loaded here.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
                    }

        /// <summary>
        /// Runs only when a supplier with an id greater than 0 is selected. It reads the full
        /// account and copies its agent, transport, city and credit days into the form controls.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Int64 LocAccountId = alstCustomer.SelId;

                if (LocAccountId > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(LocAccountId);

                    // The agent id is converted through int.Parse. An id outside the Int32 range
                    // throws, and the catch leaves the remaining fields unfilled.
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;

                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();

                    txtCity.Text = ObjAccount.AccDetails.City__AD_City;

                    txtpymtdays.Text = ObjAccount.AccDetails.creditDays__AD_CreditDays.ToString();

                    Double Discount = ObjAccount.AccDetails.Discount__AD_Discount;
                    // The INI flag defaults to "F". Only the exact value "T" allows the supplier
                    // discount to be written into the grid.
                    String SuppDiscoutFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (SuppDiscoutFlag == "T") {
                        // Column 34 of row Count-20 is the amount text of the Charges06 row.
                        // SetChargesAndTotal reads it through SetChargesPerc, where a plain number
                        // such as 2.5 becomes value 2.5 with type "#".
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Discount;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fixes the agent lookup's position relative to gbWork and its size at 300 by 350. It
        /// reloads the items from the supplier-agent account group each time the list is shown.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            }

        /// <summary>
        /// Loads keyword list 1 and wraps each entry as an AmisysItem, using its key value text and
        /// its id. The list is rebuilt every time it is shown.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<Keyword> List = new List<Keyword>();
                // The new list created on the line above is replaced by the result of FillList.
                List = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> objAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < List.Count; i++)
                {
                    objAmisysItem.Add(new AmisysItem(List[i].KeyValue__Z_KeyValue, List[i].Id__Z_Id));
                }
                alstDesign.Items = objAmisysItem;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The Add button only calls SetAddItemNew. Any exception from that call is reported here
        /// in the same format as the other handlers.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every check instead of stopping at the first failure. Several warnings can
        /// therefore appear in turn, and focus ends on the control of the last failing check. The
        /// method returns false if any check failed, or if an exception occurs.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool IsTrue = true;
                Int64 LocAccountId = alstCustomer.SelId;
                String RefNo = txtPurchaseInvNo.Text.ToString();

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    IsTrue = false;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    IsTrue = false;
                }

                // Looks for an existing record with the same supplier, supplier reference, prefix
                // and ItemId. This check runs even when the supplier or reference is blank.
                bool checkDuplicate = ObjPurchaseDL.IsDuplicate_Record(LocAccountId, RefNo, txtPrefix.Text.ToString(), ItemId);
                if (checkDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    IsTrue = false;
                }

                // An empty or non-numeric invoice number makes Convert.ToInt32 throw a
                // FormatException. The catch then shows the error and returns false, skipping the
                // invoice-number check.
                int InvoiceNum = Convert.ToInt32(txtInvNo.Text.ToString());
                // Checks that the prefix, suffix and invoice number combination is not already
                // used. GvId is passed along to the check.
                bool DuplicateInvNum = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvoiceNum, GvId);

                if (DuplicateInvNum)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    IsTrue = false;
                }

                return IsTrue;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning false on an exception means a failed validation step never lets the
                // entry through.
                return false;
            }
        }
    }
}

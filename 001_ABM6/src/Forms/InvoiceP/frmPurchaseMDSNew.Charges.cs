/*
 * Copies the fixed footer rows of the purchase grid into ObjInvoice and handles the form's load,
 * the supplier, agent and design pick lists, supplier selection, the Add button and validation
 * before saving. SetChargesAndTotal reads the last 33 rows of dataGridView1 by offset from
 * Rows.Count: the description from column 3, the amount from column 35, and a comma-joined rate
 * string that SetChargesPerc builds from columns 31, 5, 34 and 2. Choosing a supplier can write
 * its discount into column 34 of the row at Rows.Count - 20, which SetChargesAndTotal later reads
 * as Charges06. Every method catches its own exceptions, shows the text in a message box and
 * writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using ClassLibrary1;
using System.Reflection;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Account;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMDSNew : Form
    {
        /// <summary>
        /// Reads the footer rows from the bottom of the grid. The layout is TotalAmt01 at Count-33,
        /// Charges01-05 at -32..-28, TotalAmt02 at -27, Tax01-05 at -26..-22, TotalAmt03 at -21,
        /// Charges06-10 at -20..-16, TotalAmt04 at -15, Tax06-10 at -14..-10, TotalAmt05 at -9,
        /// Charges11-15 at -8..-4, TotalAmt06 at -3, RoundOff at -2 and BillAmt at -1. The grid
        /// therefore needs at least 33 rows. Fields are assigned one after another, so an exception
        /// keeps the values already set and skips the rest.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Descriptions are read with Value.ToString() and no null check. An empty
                // description cell raises an exception that ends the method in the catch block.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The rate field stores the packed string from SetChargesPerc, not a number. On
                // failure that method returns "", and "" is stored here.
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


                // This subtotal row, unlike the charge amounts above it, is converted with no null
                // test. An empty cell ends the copy at this point.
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
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // TotalAmt03 sits between the first tax block and the second charge block, one row
                // above Charges06.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges06 is the row at Count-20. alstCustomer_SelIndexChanged may already have
                // put the supplier discount into column 34 of this row.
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

                // The description properties for Tax06 to Tax10 start with a lowercase "tax".
                // These names are used as they stand.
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

                // TotalAmt05 follows the second tax block and comes before Charges11-15.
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

                // The last three rows are the final subtotal, the round-off and the bill amount,
                // in that order from Count-3 to Count-1.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The log line is built as "Err ~ form ~ method() : message Source : source". The
                // same format appears in every catch block in this file.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds the text "Perc,Invo1,No01,ItemName,UnitD" for one grid row. Perc is column 31 as
        /// text, Invo1 is column 5 as a number, No01 and UnitD are parsed from column 34, and
        /// ItemName is column 2. For example, Perc "5", column 5 = 100, column 34 = "12.5%" and
        /// item "Freight" give "5,100,12.5,Freight,%". Any exception returns "" after the message
        /// box.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string Perc = dataGridView1[31, intRow].Value.ToString();
                double Invo1;
                // A null or empty column 5 counts as 0.00. Any other text must parse as a double,
                // or the method falls to the catch block.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    Invo1 = 0.00;
                }
                else
                {
                    Invo1 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                string Op01;
                string Op02;

                double No01;
                // A null column 34 becomes an empty operator string, which the branches below
                // treat as rate 0 with unit "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    Op02 = "";
                    No01 = 0;

                }
                else
                {
                    Op02 = dataGridView1[34, intRow].Value.ToString();
                }

                string UnitD;
                string ItemName = dataGridView1[2, intRow].Value.ToString();
                UnitD = " ";
                No01 = 0;
                // With two or more characters, a trailing *, x, X, % or = becomes the unit and the
                // rest is parsed as the number. For example, "3x" gives No01 3 and UnitD "x". Any
                // other ending parses the whole text and uses unit "#", so "150" gives 150 and
                // "#".
                if (Op02.Length > 1)
                {
                    Op01 = Op02.Substring(Op02.Length - 1, 1);
                    // The non-short-circuit | operator evaluates every comparison. With plain
                    // strings, the result is the same as with ||.
                    if (Op01 == "*" | Op01 == "x" | Op01 == "X" | Op01 == "%" | Op01 == "=")
                    {
                        UnitD = Op01;
                        No01 = double.Parse(Op02.Substring(0, Op02.Length - 1));
                    }
                    else
                    {
                        UnitD = "#";
                        No01 = double.Parse(Op02.ToString());
                    }
                   
                }
                else if (Op02.Length == 1)
                {
                    No01 = double.Parse(Op02);
                    UnitD = "#";
                }
                else
                {
                    No01 = 0;
                    UnitD = "#";

                }
                // The values are joined with commas and no escaping. A comma in ItemName or in the
                // culture's number format adds extra fields to the text.
                string strperc = Perc + "," + Invo1 + "," + No01 + "," + ItemName + "," + UnitD;
                return strperc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        #region [Event]

        /// <summary>
        /// On load, the form logs a start entry, applies the theme, applies the current user's
        /// rights through UserStatus, puts focus on the supplier list and logs an end entry. The
        /// start entry goes through WriteFormLog and the end entry through WriteLog.
        /// </summary>
        private void frmPurchaseMDSNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                alstCustomer.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Places the supplier pop-up at 120 and 90 pixels from the gbWork group box's location. It
        /// also sets the company object and, as GrpNo, the supplier group number taken from
        /// Program.oGlobal.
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
        /// Runs only for a positive selected id. It loads the account with ReadAccountNew and
        /// copies the agent id and name, transport, city and credit days into the form.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {

            try
            {
                long CustId = alstCustomer.SelId;
                if (CustId > 0)
                {
                    ABM6_Account.Account CustomerObjCustomer = new ABM6_Account.Account();
                    CustomerObjCustomer = Program.ObjAccountDL.ReadAccountNew(CustId);
                    // The agent id is turned into text and parsed back with int.Parse. A value
                    // outside the int range throws and skips the remaining fields.
                    alstAgent.SelId = int.Parse(CustomerObjCustomer.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = CustomerObjCustomer.AccDetails.AgentName1;
                    txtTransport.Text = CustomerObjCustomer.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = CustomerObjCustomer.AccDetails.City__AD_City;
                    txtpymtdays.Text = CustomerObjCustomer.AccDetails.creditDays__AD_CreditDays.ToString();
                    double discount = CustomerObjCustomer.AccDetails.Discount__AD_Discount;
                    // The INI key is read from section "PurchaseInvoiceNew" with default "F". Only
                    // the exact text "T" turns the discount copy on.
                    string Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (Flag == "T")
                    {
                        // Writes the discount as a double into the Charges06 operator cell.
                        // SetChargesPerc later reads it as text. For example, 2.5 becomes "2.5",
                        // whose last character is not an operator, so it packs as No01 2.5 with
                        // unit "#".
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = discount;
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
        /// Places the agent pop-up at 650 pixels right of and 10 pixels above gbWork and sizes it
        /// to 300 by 350. Each call reloads the items from the accounts in the supplier-agent
        /// group.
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
        /// Fills the design list from keyword list 1. Each keyword becomes an AmisysItem made from
        /// its KeyValue text and its Id. The empty lists created first are replaced or filled
        /// before use.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> a = new List<ABM6_Item.Keyword>();
                a = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> b = new List<AmisysItem>();
                for (int i = 0; i < a.Count; i++)
                {
                    b.Add(new AmisysItem(a[i].KeyValue__Z_KeyValue, a[i].Id__Z_Id));
                }
                alstDesign.Items = b;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The button only calls SetAddItemNew. Any exception that escapes it is shown and logged
        /// here, and the form stays open.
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
        #endregion
        /// <summary>
        /// Runs every check even after one fails, so several message boxes can appear in a row.
        /// Focus ends on the control of the last failed check. The method returns true only if all
        /// four checks pass, and it returns false if any check throws.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool ret = true;
                // The id and reference number are read once at the start and reused by the first
                // duplicate check.
                long CustId = alstCustomer.SelId;
                string serialId = txtPurchaseInvNo.Text.ToString();
                ////first check supplier
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    ret = false;
                }
                //chek supplier reference number
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    ret = false;
                }

                //check duplicate entry based on supplier no,supplier reference byumber and check perfix
                bool isDuplicate = ObjPurchaseDL.IsDuplicate_Record(CustId, serialId, txtPrefix.Text.ToString(), ItemId);
                if (isDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK,
                       MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    ret = false;
                }

                //check duplicate entry based on prefix,invoive no and sufix
                int invno = Convert.ToInt32(txtInvNo.Text.ToString());

                // Checks prefix, suffix and number together, with GvId passed through to the data
                // layer.
                bool isDuplicateInvoiceNum = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), invno, GvId);
                if (isDuplicateInvoiceNum)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK,
                       MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    ret = false;
                }
                return ret;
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

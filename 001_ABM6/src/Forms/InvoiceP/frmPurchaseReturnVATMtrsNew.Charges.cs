/*
 * Copies the invoice grid's bottom summary block into ObjInvoice. It also encodes each charge or
 * tax row's sign, base amount, rate and operator into a comma string, and handles the supplier,
 * agent and design pickers, the Add button and entry validation. SetChargesAndTotal reads rows at
 * fixed offsets from the last grid row and calls SetChargesPerc once for each charge or tax row.
 * Picking a supplier fills account fields, may seed the Charges06 formula cell with the supplier
 * discount, and loads the supplier's pending references into DataGridView2. Each method catches
 * its own exceptions, shows the built message and writes it to the exception log, so a failure
 * normally ends in a message box rather than reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Account;
using IxveRix;
using MySql.Data.MySqlClient;
using LorraTor;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATMtrsNew : Form
    {
        #region Set Data

        /// <summary>
        /// Maps the last 33 grid rows onto ObjInvoice by position from the end. Rows.Count - 33 is
        /// TotalAmt01, followed by five charges, a subtotal, five taxes, a subtotal, five charges,
        /// a subtotal, five taxes, a subtotal, five charges, TotalAmt06, the round-off and, in the
        /// last row, the bill amount. Column 3 supplies descriptions and column 35 amounts, and
        /// each charge or tax row also gets the string built by SetChargesPerc. Adding, removing or
        /// reordering summary rows shifts every offset here, and a grid with fewer than 33 rows
        /// throws on the first read.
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
                
                // Description cells are read with ToString() directly, so a null description
                // throws. The catch then ends the copy at that row, and every ObjInvoice field
                // below it keeps whatever value it held before.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with Charges02 to Charges05, a null Charges01 amount is read as 0.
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
               
                // The subtotal rows are converted without the null-to-zero rule, so they must hold
                // a value; a null here ends the copy in the catch block.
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
                // From Tax04 down, every amount is converted without the null check used for
                // Charges01 to Tax03, so each of these cells must hold a number.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();

                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
               
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Rows.Count - 20 is also the row whose column 34 formula
                // alstCustomer_SelIndexChanged fills with the supplier discount, so that discount
                // reaches ObjInvoice as part of the Charges06 rate string.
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
               
                // The second-to-last row holds the round-off and the last row holds the bill
                // amount, the two final figures of the summary block.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                
            }
            catch (Exception ex)
            {
                // Builds a message naming the form, the method, the exception text and its source,
                // shows it and writes it to the exception log. Every method in this file handles
                // errors the same way.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set the Charges OR Tax Percentage Calculation
        /// </summary>
        /// <param name="intRow">Invoice Grid Row</param>
        /// <returns>Returns percentage calculation based Charges OR Tax Percentage Calculation </returns>
        private string SetChargesPerc(int intRow)
        {
            // Reads one grid row's sign (column 31), base amount (column 5), formula (column 34)
            // and name (column 2) and joins them as Sign,PrevAmt,Perc,ChargeName,Operator. For
            // example, sign "+", base 1000, formula "5%" and name "Freight" give
            // "+,1000,5,Freight,%".
            try
            {

                // Sign and charge name are read with ToString() directly, so those cells must not
                // be null. Any failure returns an empty string, which SetChargesAndTotal then
                // stores as the rate string.
                string Sign = dataGridView1[31, intRow].Value.ToString();
                double PrevAmt;
                // A null base cell and an empty one both count as 0.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    PrevAmt = 0;
                }
                else
                {
                    PrevAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double Perc;
                string strFormula;
                if (dataGridView1[34, intRow].Value == null)
                {
                    strFormula = "";
                    Perc = 0;
                }
                else
                {
                    strFormula = dataGridView1[34, intRow].Value.ToString();
                }
                
                string strOprPerAmt;
                string ChargeName = dataGridView1[2, intRow].Value.ToString();
                strOprPerAmt = " ";
                Perc = 0;
                string strpercTmp;
                // A formula of two or more characters ending in *, x, X, % or = keeps that
                // character as the operator and parses the rest as the rate, so "18%" gives 18
                // with %. Any other ending parses the whole text with the default operator #, so
                // "18" gives 18 with #.
                if (strFormula.Length > 1)
                {
                    strpercTmp = strFormula.Substring(strFormula.Length - 1, 1);
                    if ((strpercTmp == "*" | strpercTmp == "x" | strpercTmp == "X" | strpercTmp == "%" | strpercTmp == "="))
                    {
                        strOprPerAmt = strpercTmp;
                        // The number part is parsed with double.Parse under the current culture; a
                        // non-numeric part such as "a%" throws, and the method returns an empty
                        // string.
                        Perc = double.Parse(strFormula.Substring(0, strFormula.Length - 1));
                    }
                    else
                    {
                        strOprPerAmt = "#";
                        Perc = double.Parse(strFormula.ToString());
                    }
                }
                else if (strFormula.Length == 1)
                {
                    Perc = double.Parse(strFormula);
                    strOprPerAmt = "#";
                }
                else
                {
                    // An empty formula, including one from a null cell, gives rate 0 with #.
                    Perc = 0;
                    strOprPerAmt = "#";
                }

                // PrevAmt and Perc are turned into text with the current culture, so their decimal
                // separator follows the machine's regional settings.
                string s = Sign + "," + PrevAmt + "," + Perc + "," + ChargeName + "," + strOprPerAmt;
                return s;
            }
            catch (Exception ex)
            {

                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

       
 
        #endregion

        #region Form Methods

        /// <summary>
        /// Writes a start entry to the form log, applies the theme, passes the form and
        /// Program.LstUserRights to UserStatus, then writes an end entry through WriteLog.
        /// </summary>
        private void frmPurchaseReturnVATMtrsNew_Load(object sender, EventArgs e)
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Controls

        #region AlstCustomer
        /// <summary>
        /// Places the supplier picker 120 and 110 pixels from gbWork's top-left corner and gives it
        /// Program.MyCmp2 and the supplier group number as text.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the supplier selection changes. For a positive id it loads the account, copies
        /// agent, transport, city and credit days into the form, may seed the discount and lists
        /// pending references. The bill-total step after that block runs for any id, including 0.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {

                long custid = alstCustomer.SelId;

                if (custid > 0)
                {
                    ABM6_Account.Account objaccount = new ABM6_Account.Account();
                    objaccount = Program.ObjAccountDL.ReadAccountNew(custid);
                    // The agent id is parsed with int.Parse from its text, so it must fit in an
                    // int.
                    this.alstAgent.SelId = int.Parse(objaccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    this.alstAgent.SelText = objaccount.AccDetails.AgentName1;

                    txtTransport.Text = objaccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objaccount.AccDetails.City__AD_City;
                    txtpymtdays.Text = objaccount.AccDetails.creditDays__AD_CreditDays.ToString();


                    double dblDisc = objaccount.AccDetails.Discount__AD_Discount;

                    // The supplier discount is used only when the company INI key SuppDiscoutFlag
                    // under PurchaseInvoiceNew reads exactly "T"; the default passed for a missing
                    // key is "F".
                    string strSuppDiscoutFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (strSuppDiscoutFlag == "T")
                    {
                        // The discount is written as the Charges06 formula in column 34, which
                        // SetChargesPerc later parses. For example, a discount of 2.5 becomes
                        // formula "2.5", rate 2.5 with operator #.
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = dblDisc;
                    }

                    #region FillTransactions


                    List<ABM6_reference.referenceM> lstRcptPymt = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM objref = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Fetches the supplier's pending references with type "P"; Set_DataGridView is
                    // called before any rows are added.
                    lstRcptPymt = objref.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "P", "", "");

                    int NoGrid = lstRcptPymt.Count;
                    Set_DataGridView();
                    for (int i = 0; i < NoGrid; i++)
                    {
                        // Each row is inserted just before the grid's last row, so that row stays
                        // at the bottom and the references keep their list order. For example,
                        // with 2 rows, the first reference goes in at index 1 and the second at
                        // index 2.
                        int rno = DataGridView2.Rows.Count - 1;

                        DataGridView2.Rows.Insert(rno, 1);

                        DataGridView2[0, rno].Value = "P";
                        // Column 1 is replaced with a new check box cell, which starts unchecked.
                        DataGridViewCheckBoxCell oCell = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[rno].Cells[1] = oCell;
                        DataGridView2[1, rno].Value = false;

                        DataGridView2[2, rno].Value = lstRcptPymt[i].Id__R_Id;
                        DataGridView2[3, rno].Value = lstRcptPymt[i].Type__R_Type;
                        DataGridView2[4, rno].Value = lstRcptPymt[i].No__R_No;
                        // Columns 5 and 7 start empty, and columns 8 to 10 hold the reference
                        // amount, total received and amount pending. Every row added here gets a
                        // pink back colour.
                        DataGridView2[5, rno].Value = "";
                        DataGridView2[6, rno].Value = lstRcptPymt[i].Date__R_Date;
                        DataGridView2[7, rno].Value = "";
                        DataGridView2[8, rno].Value = lstRcptPymt[i].Amount__R_Amt;
                        DataGridView2[9, rno].Value = lstRcptPymt[i].TotalAmountRcvd;
                        DataGridView2[10, rno].Value = lstRcptPymt[i].AmountPending;
                        DataGridView2.Rows[rno].DefaultCellStyle.BackColor = Color.Pink;

                    }

                    #endregion

                }

                // A blank total gives 0, while non-numeric text in txtTotal throws and is reported
                // by the catch.
                double dblBillAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblBillAmt = Convert.ToDouble(txtTotal.Text.ToString());
                }
                // The bill total is written as text into column 11 of rows 1 and 2, so row 2 must
                // exist for the second write.
                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = dblBillAmt.ToString();
                    DataGridView2[11, 2].Value = dblBillAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region AlstAgent

        /// <summary>
        /// Places the agent picker 650 and 65 pixels from gbWork's top-left corner, keeps its
        /// current width, sets a height of 350 and fills it with accounts from the supplier-agent
        /// group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 65;
                alstAgent.W_Width = alstAgent.Width;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region drop Down

        /// <summary>
        /// Builds the design picker from keyword list 1, pairing each keyword's value text with its
        /// id and keeping the list order.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> Lstkeyword = new List<ABM6_Item.Keyword>();
                Lstkeyword = Program.ObjKeywordDL.FillList(1);

                List<Weldano.AmisysItem> Lstalst = new List<AmisysItem>();
                for (int i = 0; i < Lstkeyword.Count; i++)
                {
                    Lstalst.Add(new Weldano.AmisysItem(Lstkeyword[i].KeyValue__Z_KeyValue, Lstkeyword[i].Id__Z_Id));

                }
                alstDesign.Items = Lstalst;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Button

        /// <summary>
        /// Adds the current entry through SetAddItemNew, and any exception that reaches this
        /// handler is reported here.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try 
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Method

        #region Validation
        /// <summary>
        /// Returns true only if every check passes. The checks do not stop at the first failure, so
        /// several messages can appear and focus ends on the last failing control. Any exception,
        /// including one from a non-numeric invoice number, returns false.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool blnReturn = true;
                Int64 intid = alstCustomer.SelId;
                string invsusrefno = txtPurchaseInvNo.Text.ToString();

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    blnReturn = false;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    blnReturn = false;
                }

                // Looks for an existing record with the same supplier id, supplier reference
                // number, prefix and ItemId. This runs even when the supplier or the reference
                // number was found blank above.
                bool blIsDuplicate = ObjPurchaseDL.IsDuplicate_Record(intid, invsusrefno, txtPrefix.Text.ToString(), ItemId);
                if (blIsDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    blnReturn = false;
                }

                

              // Convert.ToInt32 throws on blank or non-numeric text, which sends control to the
              // catch and returns false.
              int ino = Convert.ToInt32(txtInvNo.Text.ToString());

              // A second duplicate test uses prefix, suffix, the numeric invoice number and GvId.
              bool blIsDuplicateNum = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), ino, GvId);
              if (blIsDuplicateNum)
              {
                  MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                  txtInvoiceNo.Focus();
                  blnReturn = false;
              }

                return blnReturn;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        #endregion


        #endregion

        #endregion

    }
}

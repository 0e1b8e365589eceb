/*
 * Copies the charges, taxes and totals from the summary rows at the bottom of the purchase grid
 * into ObjInvoice, and handles several events of the purchase form: loading, the supplier, agent
 * and keyword pick lists, adding an item row and validating the entry before a save.
 * SetChargesAndTotal reads the last 33 rows of dataGridView1 and calls SetChargesPerc once for
 * each charge or tax row, which packs that row's rate cells into one comma-separated string.
 * btnAdd_Click and Validate_Entry share the ItemId field: Edit mode sets it from txtid, and the
 * duplicate check later passes it on. Every method catches its own exceptions, shows the message,
 * writes it to the exception log and carries on, so a failure never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using ObbeNix;
using LorraTor;

using ABM6_Account.Defination;
using ABM6_Account.DataLayer;

using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;

using ABM6_Item;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;


using IxveRix.Defination;
using IxveRix.DataLayer;

using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;




namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchase : Form
    {
        #region Function
        //for Function  Concate Data in ObjInvoice Charges Grid Values--------------------------------------------         
        //-------------------------Function For Amount Calculation----------------------
        private void SetChargesAndTotal()
        {
            // The grid needs at least 33 rows; with fewer, the index Rows.Count - 33 is negative,
            // and the exception is caught below.
            try
            {
                // The summary block is a fixed layout counted back from the last row: total 1,
                // charges 1-5, total 2, taxes 1-5, total 3, charges 6-10, total 4, taxes 6-10,
                // total 5, charges 11-15, total 6, round off, bill amount. Column 3 holds the
                // description and column 35 holds the amount.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // An empty amount cell is stored as 0, so it does not throw.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                //set Reportcharges01                         
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns a packed string such as "P,0,18,C,%", not a number. If
                // that row's cells fail to parse, it returns "".
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // This is the same null-to-zero rule as total 1, written as a conditional
                // expression.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                //set Reportcharges02
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                // Charges 02 to 05 follow the same three-step pattern one row further down each
                // time: description, packed rate, then amount with an empty cell treated as 0.
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                // A null amount becomes 0 here, while a non-numeric amount throws and stops the
                // copy.
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                //set Reportcharges03
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                // Charges 03 sits at Rows.Count - 30, which is three rows below charges 01.
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                //set Reportcharges04
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                // Charges 04 is read from Rows.Count - 29.
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                // set Reportcharges05
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                // Charges 05 is the last row of the first charges group.
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                //for tax 01 and its total contain in DataGrid 5
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                // Tax rows are laid out exactly like charge rows. Here the amount column is read
                // without first checking the description cell.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                // The packed string for a tax row uses the same five-part layout as for a charge
                // row.
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                // For taxes 01 to 03, an empty amount cell becomes 0.
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                //for tax 02 in datagrid 5
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                // Tax 02 is read from Rows.Count - 25.
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                //for tax 03 in datagrid 5
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                // Tax 03 is written to the property spelled Tax03Des, not Tax03Desc.
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                //for tax 04 in grid 5
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                // From tax 04 onward the amount cells are read with no null check. An empty amount
                // cell throws, and every field after it keeps its earlier value.
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                //for tax 05 in grid 5
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                // Tax 05 is the last row of the first tax block. The row after it holds total 3.
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                //for total 2 in grid 6
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                //for charges 06 in grid 6		
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                // Charges 06 to 10 start right after total 3 and use the same column layout.
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                //for charges 07 in grid 6
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                // Charges 07 is read from Rows.Count - 19.
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                //for charges 08 in grid 6
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                // Charges 08 is read from Rows.Count - 18.
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());


                //for charges 09 in grid 6
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                // Charges 09 is read from Rows.Count - 17.
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());


                //for charges 10 in grid 6
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                // Charges 10 closes the second charges group. Total 4 follows it.
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                //for total 3 in grid 7        
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                //for tax 06 in grid 7          
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                // Taxes 06 to 10 write their descriptions to properties that begin with a
                // lowercase "tax", but their rate and amount properties begin with "Tax".
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                //for tax 07 in grid 7          
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                // Tax 07 is read from Rows.Count - 13.
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());


                //for tax 08 in grid 7
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                // Tax 08 is read from Rows.Count - 12.
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());


                //for tax 09 in grid 7
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                // Tax 09 is read from Rows.Count - 11.
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());


                //for tax 10 in grid 7
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                // Tax 10 closes the second tax block. Total 5 follows it.
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                //for total 4 in grid 8
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                //for charges 11 in grid 8
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                // Charges 11 to 15 form the last charges group, after total 5.
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());


                //for charges 12 in grid 8
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                // Charges 12 is read from Rows.Count - 7.
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());


                //for charges 13 in grid 8
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                // Charges 13 is read from Rows.Count - 6.
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                //for charges 14 in grid 8
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                // Charges 14 is read from Rows.Count - 5.
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                //for charges 15 in grid 8
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                // Charges 15 is the last charge row. The three rows after it hold the final
                // figures.
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());


                //for grid 9...
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                // The round off sits between total 6 and the bill amount, so these three reads
                // depend on the last three grid rows staying in this order.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // The bill amount is always taken from the very last grid row.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception Ex)
            {
                // Every handler in this form builds this same log text: form name, method name,
                // exception message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // The message is shown to the user and then written to the exception log, so the
                // user sees it even if logging fails.
                MessageBox.Show(LogMessage);
                // Logging happens after the dialog closes, because MessageBox.Show blocks until
                // the user dismisses it.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //--------------------------Function For Return Concate Data from Datagrid-------------------
        private string SetChargesPerc(int intRow)
        {
            // The packed string has five parts: column 31 text, column 5 value, the number parsed
            // from column 34, column 2 text, and an operator symbol. If any cell read or parse
            // fails, the method returns "".
            try
            {
                // s1 holds the final packed result.
                string s1;
                // st5 holds the operator symbol taken from the end of column 34, or "#" when there
                // is none.
                string st5;
                // st3 holds the numeric value of column 5.
                double st3;

                // A null column 31 or column 2 cell throws here, so SetChargesAndTotal receives ""
                // for that row.
                string strPerc = dataGridView1[31, intRow].Value.ToString();
                // Column 2 is copied as text into the fourth part of the result.
                string strtype = dataGridView1[2, intRow].Value.ToString();

                // Column 5 falls back to 0 when it is null or blank.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    st3 = 0;
                }
                else
                {
                    // A non-numeric column 5 throws, and the method returns "".
                    st3 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                // valu is the number taken from column 34 once any trailing operator has been
                // removed.
                double valu;
                // valstr holds the column 34 text and is then cut down to its last character.
                string valstr;
                // A null column 34 takes the empty-string branch below, which gives 0 and "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    // Using "" instead of null keeps the Length checks below from throwing.
                    valstr = "";
                    valu = 0;
                }
                else
                {
                    // The full text is kept here and cut down to its last character only when it
                    // is longer than one character.
                    valstr = dataGridView1[34, intRow].Value.ToString();
                }
                // valu is reset here on every path, and each branch below sets it again.
                valu = 0.00;
                // " " is only a starting value, because each branch below sets st5 to the operator
                // found or to "#".
                st5 = " ";
                // Only text of two or more characters can carry a trailing operator as well as a
                // number.
                if (valstr.Length > 1)
                {
                    // Only the last character decides the operator. For "18%" it is "%".
                    valstr = valstr.Substring(valstr.Length - 1, 1);
                    // The five characters * x X % = count as operators. Any other last character
                    // means the whole text is a plain number.
                    if (valstr == "*" || valstr == "x" || valstr == "X" || valstr == "%" || valstr == "=")
                    {
                        // Example: "18%" gives st5 "%" and valu 18. "2.5x" gives "x" and 2.5.
                        st5 = valstr;
                        // The number is the text without its last character. Text like "a%" makes
                        // double.Parse throw, and the method returns "".
                        valu = double.Parse(dataGridView1[34, intRow].Value.ToString().Substring(0, dataGridView1[34, intRow].Value.ToString().Length - 1));
                    }
                    else
                    {
                        // "#" marks a plain value with no operator. Example: "250" gives st5 "#"
                        // and valu 250.
                        st5 = "#";
                        // The whole cell text must parse as a number here.
                        valu = double.Parse(dataGridView1[34, intRow].Value.ToString());
                    }
                }
                else if (valstr.Length == 1)
                {
                    // A single character must itself be a digit. A lone "%" or "x" makes
                    // double.Parse throw, and the method returns "".
                    valu = double.Parse(dataGridView1[34, intRow].Value.ToString());
                    st5 = "#";
                }
                else
                {
                    // An empty column 34 gives 0 with the "#" marker.
                    valu = 0;
                    st5 = "#";
                }
                // Example: column 31 "P", column 5 blank, column 34 "18%" and column 2 "C" produce
                // "P,0,18,C,%". The numbers use the current culture's format, so a comma decimal
                // separator would add extra commas to the string.
                s1 = strPerc + "," + st3 + "," + valu + "," + strtype + "," + st5;

                return s1;
            }
            catch (Exception Ex)
            {
                // Any failure above ends up here, and the caller stores "" as the packed rate.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        #endregion

        private void frmPurchase_Load(object sender, EventArgs e)
        {
            try
            {
                // The start of the load is written with WriteFormLog and the end with WriteLog.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
               
                // The theme is applied before UserStatus, so the rights applied next act on
                // controls that are already styled.
                AmiTheme2016.ApplyTheme(this);
                // UserStatus receives the global rights list for this form.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the supplier pick list before it opens: it is placed relative to gbWork and uses
        /// the company from Program.MyCmp2 and the supplier group number.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // The offsets 380 and 162 are added to gbWork's position, so moving gbWork also
                // moves the list.
                alstCustomer.X_Axis = gbWork.Location.X + 380;
                alstCustomer.Y_Axis = gbWork.Location.Y + 162;
                alstCustomer.objCmp = Program.MyCmp2;
                // The group number is passed as a string.
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills credit days, city and closing balance from the account row of the selected
        /// supplier.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // oTable is filled by reference through ReadAccountNew_DataTable.
                DataTable oTable = new DataTable();
                // These defaults remain when nothing is selected or no row comes back, so the
                // closing balance then shows "0 ".
                double ClosingBal = 0;
                string ClosingSign = "";

                // A SelId of 0 or less means no supplier is selected, and the database read is
                // skipped.
                if (alstCustomer.SelId > 0)
                {
                    //add to load credit days on invoice...
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstCustomer.SelId, ref oTable);

                    // Only the first row is used. If no row comes back, credit days and city keep
                    // their previous text, while the closing balance is still reset below.
                    if (oTable.Rows.Count > 0)
                    {
                        // A blank AB_Closing leaves the balance at 0. A non-numeric value throws
                        // and is caught below.
                        if (oTable.Rows[0]["AB_Closing"] != null && oTable.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(oTable.Rows[0]["AB_Closing"].ToString());
                        }
                        if (oTable.Rows[0]["AB_ClosingSign"] != null && oTable.Rows[0]["AB_ClosingSign"].ToString() != "")
                        {
                            ClosingSign = oTable.Rows[0]["AB_ClosingSign"].ToString();
                        }
                        // AD_CreditDays and AD_City are copied without a blank check.
                        txtpaymentterms.Text = oTable.Rows[0]["AD_CreditDays"].ToString();
                        txtCity.Text = oTable.Rows[0]["AD_City"].ToString();
                    }
                }
                // Example: AB_Closing "1500" with AB_ClosingSign "Cr" shows "1500 Cr".
                txtClosingBal.Text = ClosingBal.ToString() + " " + ClosingSign;


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the agent pick list at a fixed position and size, filled with accounts from the
        /// supplier-agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                // These are fixed screen values and do not depend on gbWork the way the supplier
                // list does.
                alstAgent.X_Axis = 600;
                alstAgent.Y_Axis = 50;
                alstAgent.W_Width = 375;
                alstAgent.H_Height = 350;
                // The items are fetched again from the database each time the list is shown.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //for inventory item list
        private void alstDesign_ShowList()
        {
            try
            {
                // This empty list is replaced by the result of FillList on the next line.
                List<Keyword> lstAccounts = new List<Keyword>();

                // Keywords are read with the argument 1.
                lstAccounts = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> lstAmisysAcntItems = new List<AmisysItem>();

                // Each keyword becomes one list entry in the same order, with its KeyValue as the
                // text and its Id as the value.
                for (int i = 0; i < lstAccounts.Count; i++)
                {
                    lstAmisysAcntItems.Add(new AmisysItem(lstAccounts[i].KeyValue__Z_KeyValue, lstAccounts[i].Id__Z_Id));
                }

                // Assigning the whole list replaces any items shown earlier.
                alstDesign.Items = lstAmisysAcntItems;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds the entered item to the grid in New or Edit mode. For any other SaveFlag value the
        /// click does nothing.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // New mode passes 0 to AddItem.
                if (SaveFlag == "New")
                {
                    // An empty item text stops the add and puts the focus back on the item list.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // The entry boxes are cleared only after AddItem returns, so it can still read
                    // them.
                    AddItem(0);
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == "Edit")
                {
                    // Edit mode runs the same empty-item check before using txtid.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // Edit mode takes the id from txtid and stores it in the ItemId field. A
                    // non-numeric txtid throws and is caught below, and nothing is added.
                    ItemId = Convert.ToInt64(txtid.Text);
                    // The selected item's text and value are read into locals.
                    AmisysItem selitem = alstItem.SelectedItem;
                    string strItem = selitem.Text;
                    long ItemID = selitem.Value;
                    // The stored ItemId is passed to AddItem, and Validate_Entry later uses the
                    // same field for its duplicate check.
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs every check, even after one has failed, and returns true only if all of them pass.
        /// Each failed check shows its own warning, so one call can show several dialogs.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                // The selected supplier id goes into the duplicate check below.
                long AccountID = alstCustomer.SelId;

                string Sr = txtPurchaseInvNo.Text.ToString();
                bool blnReturn = true;
                // An empty purchase invoice number fails the entry, but the remaining checks still
                // run.
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnReturn = false;
                }
                // The duplicate check uses the supplier, the purchase invoice number, the prefix
                // and ItemId, so in Edit mode the current ItemId is passed along with the other
                // values.
                Boolean flagdup = ObjPurchaseDL.IsDuplicate_Record(AccountID, Sr.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (flagdup == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnReturn = false;
                }

                // The first branch is empty on purpose: a non-blank amount is left as it is.
                if (txtAmount.Text != null && txtAmount.Text.ToString() != "")
                {
                }

                else
                {
                    // A blank amount is written back as "0", which makes the next check fail.
                    txtAmount.Text = "0";
                }

                // Only the exact text "0" is rejected, so "0.00" passes this check.
                if (txtAmount.Text == "0")
                {
                    MessageBox.Show("Enter Bill Amount", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnReturn = false;
                }

                // txtInvNo must hold an integer. Otherwise Convert.ToInt32 throws and the method
                // returns false through the catch.
                int No = Convert.ToInt32(txtInvNo.Text.ToString());

                // The invoice number check uses the prefix, the suffix, the number and GvId.
                Boolean DuplicateRef = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), No, GvId);
                if (DuplicateRef == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnReturn = false;
                }

                // Because the checks do not return early, the result is false if any one of them
                // failed.
                return blnReturn;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception counts as a failed validation, so the caller never receives true
                // after an error.
                return false;
            }
        }
    }
}

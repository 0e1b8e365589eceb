/*
 * Copies the fixed block of charge, tax and total rows at the bottom of dataGridView1 into
 * ObjOrder, and handles the grid and button events of the order form. SetChargesAndTotal walks
 * that block by offset from Rows.Count. It takes descriptions and amounts straight from the cells
 * and calls SetChargesPerc to pack each charge or tax row's type, amount, rate and marker into one
 * comma-separated string. The grid handlers share two pieces of form state. blnGridChanged gates
 * every call to AmiGridView.InvoiceGridCalculate, and Flag is set to "E" by
 * Fill_Controls_From_GridView when an item row is loaded for editing, which then blocks row
 * deletion. Apart from ChargeAmt, each non-empty method catches its own exceptions, shows the
 * error text and writes it to the exception log instead of passing it on.
 */
#region NameSpaces

using System;
using System.Linq;
using System.Windows.Forms;

using IxveRix.Defination;
using IxveRix.DataLayer;

using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;

using Weldano;

using ABM6_Utilites;
using ObbeNix;


#endregion

namespace ABM_6.Forms.Order
{
    public partial class frmNewOrderDress : Form
    {
        /// <summary>
        /// Reads the last 33 rows of dataGridView1 as a fixed summary block counted from the end:
        /// Rows.Count-33 is TotalAmt01, -32 to -28 are Charges01 to Charges05, -27 is TotalAmt02,
        /// -26 to -22 are Tax01 to Tax05, -21 is TotalAmt03, -20 to -16 are Charges06 to Charges10,
        /// -15 is TotalAmt04, -14 to -10 are Tax06 to Tax10, -9 is TotalAmt05, -8 to -4 are
        /// Charges11 to Charges15, and -3, -2, -1 are TotalAmt06, RoundOff and BillAmt. Column 3
        /// holds descriptions and column 35 amounts; with 40 rows, Charges01 is row 8 and BillAmt
        /// row 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Any exception, such as a grid with fewer than 33 rows, a null description cell or
            // amount text that is not a number, stops the copy at that field, so ObjOrder keeps
            // the fields already set and the later ones are left as they were.
            try
            {
                // A null or empty TotalAmt01 cell gives 0; any other text must parse as a double.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value ==null || dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjOrder.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjOrder.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Charges01 and the rows from Charges06 onward read their amount through
                // ChargeAmt, which takes a null or empty amount cell as 0.
                ObjOrder.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns null if it cannot parse this row, and that null is stored
                // as the percentage field while the copy carries on.
                ObjOrder.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjOrder.Charges01Amt__IM_Charges01Amt = ChargeAmt(dataGridView1[35, dataGridView1.Rows.Count - 32].Value);
                
                ObjOrder.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjOrder.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString() == "")
                {
                    ObjOrder.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjOrder.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjOrder.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjOrder.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString() == "")
                {
                    ObjOrder.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjOrder.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjOrder.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjOrder.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString() == "")
                {
                    ObjOrder.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjOrder.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjOrder.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjOrder.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString() == "")
                {
                    ObjOrder.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjOrder.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // Unlike the charge and tax rows, the subtotal cells TotalAmt02 to TotalAmt06,
                // RoundOff and BillAmt are converted with no blank check, so a null cell throws on
                // ToString and an empty one fails to parse; either jumps to the catch with the
                // remaining fields unset.
                ObjOrder.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                
                // Tax rows use the same three columns as charge rows: description in column 3, the
                // packed string from SetChargesPerc, and the amount in column 35.
                ObjOrder.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjOrder.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString() == "")
                {
                    ObjOrder.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjOrder.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjOrder.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjOrder.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString() == "")
                {
                    ObjOrder.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjOrder.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjOrder.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjOrder.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString() == "")
                {
                    ObjOrder.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjOrder.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjOrder.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjOrder.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // For Tax04 through Tax10 a blank amount cell sets the amount to 0, as for
                // Tax01 to Tax03 and Charges02 to Charges05.
                if (dataGridView1[35, dataGridView1.Rows.Count - 23].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString() == "")
                {
                    ObjOrder.Tax04Amt__IM_Tax04Amt = 0;
                }
                else
                {
                    ObjOrder.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                }

                ObjOrder.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjOrder.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                if (dataGridView1[35, dataGridView1.Rows.Count - 22].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString() == "")
                {
                    ObjOrder.Tax05Amt__IM_Tax05Amt = 0;
                }
                else
                {
                    ObjOrder.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                }

                // TotalAmt03 sits between the first tax group and Charges06, at Rows.Count-21.
                ObjOrder.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjOrder.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjOrder.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjOrder.Charges06Amt__IM_Charges06Amt = ChargeAmt(dataGridView1[35, dataGridView1.Rows.Count - 20].Value);

                ObjOrder.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjOrder.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjOrder.Charges07Amt__IM_Charges07Amt = ChargeAmt(dataGridView1[35, dataGridView1.Rows.Count - 19].Value);

                ObjOrder.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjOrder.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjOrder.Charges08Amt__IM_Charges08Amt = ChargeAmt(dataGridView1[35, dataGridView1.Rows.Count - 18].Value);

                ObjOrder.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjOrder.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjOrder.Charges09Amt__IM_Charges09Amt = ChargeAmt(dataGridView1[35, dataGridView1.Rows.Count - 17].Value);


                ObjOrder.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjOrder.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjOrder.Charges10Amt__IM_Charges10Amt = ChargeAmt(dataGridView1[35, dataGridView1.Rows.Count - 16].Value);


                // TotalAmt04 separates Charges10 from the second tax group, at Rows.Count-15.
                ObjOrder.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());



                // Second tax group, Rows.Count-14 to -10, feeding Tax06 to Tax10.
                ObjOrder.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjOrder.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                if (dataGridView1[35, dataGridView1.Rows.Count - 14].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString() == "")
                {
                    ObjOrder.Tax06Amt__IM_Tax06Amt = 0;
                }
                else
                {
                    ObjOrder.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                }

                ObjOrder.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjOrder.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                if (dataGridView1[35, dataGridView1.Rows.Count - 13].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString() == "")
                {
                    ObjOrder.Tax07Amt__IM_Tax07Amt = 0;
                }
                else
                {
                    ObjOrder.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                }

                ObjOrder.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjOrder.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                if (dataGridView1[35, dataGridView1.Rows.Count - 12].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString() == "")
                {
                    ObjOrder.Tax08Amt__IM_Tax08Amt = 0;
                }
                else
                {
                    ObjOrder.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                }

                ObjOrder.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjOrder.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                if (dataGridView1[35, dataGridView1.Rows.Count - 11].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString() == "")
                {
                    ObjOrder.Tax09Amt__IM_Tax09Amt = 0;
                }
                else
                {
                    ObjOrder.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                }

                ObjOrder.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjOrder.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                if (dataGridView1[35, dataGridView1.Rows.Count - 10].Value == null || dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString() == "")
                {
                    ObjOrder.Tax10Amt__IM_Tax10Amt = 0;
                }
                else
                {
                    ObjOrder.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                }

                // TotalAmt05 at Rows.Count-9 precedes the last charge group.
                ObjOrder.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Last charge group, Rows.Count-8 to -4, read through ChargeAmt like Charges06 to
                // Charges10.
                ObjOrder.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjOrder.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjOrder.Charges11Amt__IM_Charges11Amt = ChargeAmt(dataGridView1[35, dataGridView1.Rows.Count - 8].Value);

                ObjOrder.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjOrder.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjOrder.Charges12Amt__IM_Charges12Amt = ChargeAmt(dataGridView1[35, dataGridView1.Rows.Count - 7].Value);


                ObjOrder.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjOrder.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjOrder.Charges13Amt__IM_Charges13Amt = ChargeAmt(dataGridView1[35, dataGridView1.Rows.Count - 6].Value);


                ObjOrder.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjOrder.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjOrder.Charges14Amt__IM_Charges14Amt = ChargeAmt(dataGridView1[35, dataGridView1.Rows.Count - 5].Value);


                ObjOrder.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjOrder.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjOrder.Charges15Amt__IM_Charges15Amt = ChargeAmt(dataGridView1[35, dataGridView1.Rows.Count - 4].Value);

                // TotalAmt06, RoundOff and BillAmt are the final three rows; BillAmt at
                // Rows.Count-1 is the same cell the grid event handlers copy into txtTotal.
                ObjOrder.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjOrder.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjOrder.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                
               
            }
            catch (Exception Ex)
            {
                // The error is reported rather than rethrown: the message names the form and
                // method, is shown to the user and then written to the exception log, and the
                // caller gets no sign that the copy stopped partway.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static double ChargeAmt(object value)
        {
            if (value == null || value.ToString() == "")
            {
                return 0;
            }
            return Convert.ToDouble(value.ToString());
        }

        /// <summary>
        /// Builds "type,amount,rate,column2,marker" for one grid row: column 31 is the type, column
        /// 5 the amount with null as 0, column 34 the calculation text split into a number and a
        /// marker, and column 2 copied as text. Example: column 31 "P", column 5 "1000", column 34
        /// "18%", column 2 "7" gives "P,1000,18,7,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string strCHType;
                // Column 31 must hold a value; a null cell throws here and the method returns
                // null.
                strCHType = dataGridView1[31, intRow].Value.ToString();

                double dblamt;
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblamt = 0;
                }
                else
                {
                    dblamt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

               

                double dblChamt;
                string strCal;
                // A null calculation cell becomes "" so the length tests below take the empty
                // branch and give rate 0 with marker "#".
                if (dataGridView1[34, intRow].Value ==null)
                {
                    strCal = "";
                    dblChamt = 0;
                }
                else
                {
                    strCal = dataGridView1[34, intRow].Value.ToString();
                }

                string HasName;
                // Column 2 must not be null; its text goes unchanged into the fourth field of the
                // result.
                string strHasName = dataGridView1[2, intRow].Value.ToString();

                // Every branch below assigns HasName, so this single space never reaches the
                // returned string.
                HasName = " ";
                string strChar2;
                dblChamt = 0;

                // With two or more characters the last one decides: one of *, x, X, % or = is kept
                // as the marker and the text before it is parsed, so "12.5x" gives 12.5 and "x";
                // any other ending parses the whole text with marker "#", so "40" gives 40 and
                // "#".
                if (strCal.Length > 1)
                {
                    strChar2 = strCal.Substring(strCal.Length - 1, 1);
                    // The single | operators evaluate every comparison, which gives the same
                    // result as || for these plain string tests.
                    if (strChar2 == "*"|strChar2=="x"|strChar2=="X"|strChar2=="%"|strChar2=="=")
                    {
                        HasName = strChar2;
                        // double.Parse throws if the part before the marker is not a number, as
                        // with "a%", and the catch then returns null.
                        dblChamt = double.Parse(strCal.Substring(0, strCal.Length - 1));
                    }
                    else
                    {
                        HasName = "#";
                        dblChamt =   double.Parse(strCal.ToString());
                    }
                }
                else if (strCal.Length == 1)
                {
                    dblChamt = double.Parse(strCal);
                    HasName ="#";
                }
                else
                {
                    dblChamt = 0;
                    HasName ="#";
                }

                // Fields are joined with commas in a fixed order and without escaping; the text
                // from columns 31 and 2 is inserted as it stands.
                string ss = strCHType + "," + dblamt + "," + dblChamt + "," + strHasName + "," + HasName; ;
                return ss;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The null goes back to SetChargesAndTotal, which stores it in the percentage
                // field it was setting and moves on to the next row.
                return null;
            }
        }
        


        /// <summary>
        /// Asks for confirmation; No leaves the form open and Yes closes it, because both SaveFlag
        /// branches call Close with nothing else done first.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                DialogResult Result = MessageBox.Show("Do You want to Close the Order ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (Result)
                {
                    case DialogResult.No:
                        return;


                }
               
                if (SaveFlag=="Edit" || SaveFlag == "View")
                {
                    Close();
                }
                else
                {
                    
                    Close();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// On each text change, txtInvNo is turned into an int, with empty text as 0. That number
        /// is passed to ObjOrderDL.GetInvoiceNumber, the result is shown in txtInvoiceNo, and the
        /// number is echoed into txtChallanNo. Text that is not a whole number, or is outside int
        /// range, makes Convert.ToInt32 throw, which is reported and leaves both boxes unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int IntChallanNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    IntChallanNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjOrderDL.GetInvoiceNumber(IntChallanNo);
                txtChallanNo.Text = IntChallanNo.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Does nothing while blnGridChanged is false. Otherwise it calls
        /// AmiGridView.InvoiceGridCalculate with the grid by ref and "F", then copies column 28 of
        /// the last row into txtP and column 35, the BillAmt cell SetChargesAndTotal reads, into
        /// txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {

                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int lastrow;
                    lastrow = dataGridView1.Rows.Count;

                    // A null in either last-row cell throws on ToString, and an empty grid makes
                    // lastrow - 1 equal -1, which also throws; both are reported through the
                    // catch.
                    txtP.Text = dataGridView1[28, lastrow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, lastrow - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current row into the entry controls only when column 10 is "I" and column 1
        /// has no 'T'; a null or empty column 10 or any other row leaves the controls and Flag
        /// untouched. On a match it records the row index in IntRow and sets Flag to "E", which
        /// dataGridView1_UserDeletingRow checks to refuse deletions.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {

            try
            {
                // The new row object is replaced at once by CurrentRow; with no current row,
                // dgRow.Index throws and the catch reports it.
                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = dataGridView1.CurrentRow;
                if (dataGridView1[10, dgRow.Index].Value != null)
                {
                    if (dataGridView1[10, dgRow.Index].Value.ToString() != "")
                    {
                        // Column 1 must not be null here; its text is checked for 'T' and then
                        // parsed as a number just below.
                        if (dataGridView1[1, dgRow.Index].Value.ToString().Contains('T') == false)
                        {
                            if (dataGridView1[10, dgRow.Index].Value.ToString() == "I")
                            {
                                IntRow = dgRow.Index;
                                // GvId takes column 1 first and is overwritten by column 4 a few
                                // lines on, so alstItem.SelId receives the column 4 value.
                                GvId =Convert.ToInt64( dataGridView1[1, dgRow.Index].Value.ToString());
                                GrpId = int.Parse(dataGridView1[2, dgRow.Index].Value.ToString());
                                string strItemName = dataGridView1[3, dgRow.Index].Value.ToString();
                                cmbGroup.Text = strItemName.ToString();
                                alstItem.SelGroup = strItemName.ToString();
                                alstItem.SelGroupId = int.Parse(GrpId.ToString());

                                GvId = int.Parse(dataGridView1[4, dgRow.Index].Value.ToString());
                                string strItemCode = dataGridView1[5, dgRow.Index].Value.ToString();
                                alstItem.SelText = strItemCode.ToString();
                                alstItem.SelId = int.Parse(GvId.ToString());
                                txtTransactionRemarks.Text = dataGridView1[21, dgRow.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, dgRow.Index].Value.ToString();
                                txtMtrs.Text = dataGridView1[29, dgRow.Index].Value.ToString();
                                // The unit combo is always set to "PCS", whatever columns 28 and
                                // 29 hold.
                                cmbPCSMtrs.Text = "PCS";
                                txtRate.Text = dataGridView1[34, dgRow.Index].Value.ToString();
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// btnAdd's label becomes "Edit" on every double-click, before Fill_Controls_From_GridView
        /// decides whether the row is an item row, so a double-click on a charge or total row still
        /// relabels the button.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                

                    btnAdd.Text = "Edit";
                
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same steps as dataGridView1_CurrentCellChanged, gated by the same blnGridChanged check
        /// and reading the same last-row cells.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int lastrow;
                    lastrow = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, lastrow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, lastrow - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While Flag is "E", every delete is refused with a warning. Otherwise only rows whose
        /// column 10 is "I" go on to the confirmation in Delete_RowFrom_ItemGridView. Any other
        /// row, such as a charge or total row, is cancelled with no message.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    
                    e.Cancel = true;
                    // Every refusal path sets Cancel and also sets the row's Visible back to true.
                    e.Row.Visible = true;
                    return;
                }


                long IntRow1 = dataGridView1.Rows.Count;
                string flag1="";

                int intRow;
                intRow = e.Row.Index;
                // A null column 10 throws on ToString here; the catch does not set Cancel, so the
                // grid then goes on to delete the row.
                if (dataGridView1[10, intRow].Value.ToString() == "I")
                {
                    flag1 = "T";
                }
                

                if (flag1 == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // This log line runs after the confirmation whatever the answer, and it
                    // records the current cell's text, which need not belong to the row being
                    // deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The End line is written only on the item-row path; both refusal paths return
                // before it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }


        /// <summary>
        /// Asks the user to confirm. On Yes it leaves e.Cancel false, so the grid removes the row
        /// once the event returns, and it first runs InvoiceGridCalculate when blnGridChanged is
        /// true, while the row is still in the grid. On No it cancels the deletion and keeps the
        /// row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result;
                result = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:

                        if (blnGridChanged == true)
                        {

                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }

                        break;

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

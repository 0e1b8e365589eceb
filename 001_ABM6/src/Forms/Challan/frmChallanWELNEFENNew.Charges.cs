/*
 * Copies figures between the challan grid dataGridView1, the entry controls and ObjInvoice. Rows
 * whose column 10 is "I" are treated as item rows; SetChargesAndTotal reads the last 33 rows as a
 * fixed block of totals, charges, taxes, round-off and bill amount. For that block, it copies each
 * row's column 3 description and column 35 amount into ObjInvoice, and SetChargesPerc packs the
 * row's rate details into one comma-separated string. Double-clicking an item row while txtOrderNo
 * is empty loads it into the controls, alstItem and form fields such as GvId and OldItemId. Cell
 * events switch the grid's read-only state and, while blnGridChanged is true, rerun
 * AmiGridView.InvoiceGridCalculate and copy the last row's figures into txtP and txtTotal. Every
 * method catches its own exceptions, shows and logs the message, and returns 0 or null where it
 * has a return value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Challan.Defination;
using ABM6_Challan;
using Weldano;
using System.Reflection;
using System.Data.SqlClient;

namespace ABM_6.Forms.Challan
{
    public partial class frmChallanWELNEFENNew : Form
    {
        #region Custom Function
        /// <summary>
        /// Returns one more than the highest column 11 number among item rows whose column 4 equals
        /// alstItem.SelId, or 1 when no such row has a number. Example: matching rows holding 1, 3
        /// and 2 move MaxNo from 1 to 2, then to 4, and the 2 leaves it at 4, so the result is 4.
        /// Zero and negative numbers never lift MaxNo above its start of 1.
        /// </summary>
        public int GetMaxNo_GroupBy_ItemId(long ItemId)
        {
            try
            {
                Int32 DGV1Rows = dataGridView1.Rows.Count;
                Int32 MaxNo = 1;
                for (int I = 0; I < DGV1Rows; I++)
                {
                    // Rows with an empty type cell are skipped.
                    if (dataGridView1[10, I].Value != null && dataGridView1[10, I].Value.ToString() == "I")
                    {
                        // Column 4 is read with no null check, so an item row with an empty column
                        // 4 throws, and the method returns 0 through the catch.
                        if (dataGridView1[4, I].Value.ToString() == alstItem.SelId.ToString())
                        {
                            Int32 CurNo = 0;
                            if (dataGridView1[11, I].Value != null)
                            {
                                // Int32.Parse accepts only whole-number text; a value such as 2.5
                                // throws and also ends in the catch.
                                CurNo = Int32.Parse(dataGridView1[11, I].Value.ToString());
                                // MaxNo is kept one past the largest number seen so far, so the
                                // result is the same whatever order the rows come in.
                                if (MaxNo <= CurNo)
                                {
                                    MaxNo = CurNo;
                                    MaxNo++;
                                }
                            }
                        }
                    }
                }
                return MaxNo;
            }

            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~ method name() : message Source :
                // source". It is shown in a message box first and then written through
                // Program.oGlobal.objLog.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A scan that completes starts at 1 and only raises MaxNo, so 0 here marks the
                // failure.
                return 0;
            }
        }
        /// <summary>
        /// Same scan as GetMaxNo_GroupBy_ItemId, but over every item row and using column 6. Item
        /// rows numbered 1, 2 and 5 give 6; a grid with no numbered item rows gives 1, and a
        /// non-numeric column 6 gives 0 through the catch.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                Int32 DGV1Rows = dataGridView1.Rows.Count;
                Int32 MaxNo = 1;
                for (int I = 0; I < DGV1Rows; I++)
                {
                    if (dataGridView1[10, I].Value != null && dataGridView1[10, I].Value.ToString() == "I")
                    {
                        Int32 CurNo = 0;
                        if (dataGridView1[6, I].Value != null)
                        {
                            CurNo = Int32.Parse(dataGridView1[6, I].Value.ToString());
                            if (MaxNo <= CurNo)
                            {
                                MaxNo = CurNo;
                                MaxNo++;
                            }
                        }
                    }
                }
                return MaxNo;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult Dres = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Dres == DialogResult.No)
                {
                    return;
                }
                
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Row positions are counted back from the grid's row count. With 40 rows, row 7 is
        /// TotalAmt01, rows 8 to 12 are Charges01 to 05, 13 is TotalAmt02, 14 to 18 are Tax01 to
        /// 05, 19 is TotalAmt03, 20 to 24 are Charges06 to 10, 25 is TotalAmt04, 26 to 30 are Tax06
        /// to 10, 31 is TotalAmt05, 32 to 36 are Charges11 to 15, 37 is TotalAmt06, 38 the
        /// round-off and 39 the bill amount. A grid with fewer than 33 rows gives a negative index,
        /// which throws into the catch.
        /// </summary>
        private void SetChargesAndTotal()
        {

            try
            {

                // In each block, column 35 holds the amount and column 3 the description. An empty
                // amount cell in this first group of rows is stored as 0.
                ObjInvoice.TotalAmt01__IM_TotalAmt01 = (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null) ? 0 :
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // Descriptions are read with no null check. An empty column 3 cell throws, and
                // fields after it keep whatever values they held before the call.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns null when it cannot parse its row, and that null is
                // stored as the percentage text.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = (dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null) ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 31);
                ObjInvoice.Charges02Amt__IM_Charges02Amt = (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null) ? 0 :
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());



                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 30);
                ObjInvoice.Charges03Amt__IM_Charges03Amt = (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null) ? 0 :
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());


                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 29);
                ObjInvoice.Charges04Amt__IM_Charges04Amt = (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null) ? 0 :
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());


                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 28);
                ObjInvoice.Charges05Amt__IM_Charges05Amt = (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null) ? 0 :
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());

                // TotalAmt02 and every amount from Tax04 onward are converted with no null check.
                // An empty cell there stops the copy in the catch, leaving the fields already
                // assigned above in place.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Tax01 to Tax05 sit in rows Count-26 to Count-22, between TotalAmt02 and
                // TotalAmt03.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 26);
                ObjInvoice.Tax01Amt__IM_Tax01Amt = (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null) ? 0 :
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());


                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 25);
                ObjInvoice.Tax02Amt__IM_Tax02Amt = (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null) ? 0 :
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());


                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 24);
                ObjInvoice.Tax03Amt__IM_Tax03Amt = (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null) ? 0 :
                    Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());


                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());


                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());


                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());


                // Charges06 to Charges10 follow TotalAmt03 in rows Count-20 to Count-16, closed by
                // TotalAmt04 in row Count-15.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());


                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());


                // Tax06 to Tax10 occupy rows Count-14 to Count-10, closed by TotalAmt05 in row
                // Count-9.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());


                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges11 to Charges15 occupy rows Count-8 to Count-4.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // The last three rows are TotalAmt06, the round-off and, in the very last row, the
                // bill amount.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds the text "column 31, column 5, parsed rate, column 2, sign" for one grid row. The
        /// rate and sign are split out of the column 34 text. Returns null when a cell it needs is
        /// empty or the rate text will not parse.
        /// </summary>
        private String SetChargesPerc(int intRow)
        {
            string ChargesCalcPerc;
            double basePerc;
            double chargesPerc;
            string PosNeg;


            try
            {
                // Only these characters count as a trailing operator; '#' is the sign used when
                // none is present.
                const Char Add = '*';
                const Char Subt = 'x';
                const Char Mult = '%';
                const Char Div = '=';
                const Char Sallesman = '#';


                // Columns 31 and 2 are read with no null check, so an empty cell in either throws,
                // and the method returns null. Column 5 instead falls back to 0.
                PosNeg = this.dataGridView1[31, intRow].Value.ToString();
                basePerc = this.dataGridView1[5, intRow].Value == null ? 0 :
                    Convert.ToDouble(this.dataGridView1[5, intRow].Value.ToString());

                string chargeCalculated;
                // An empty column 34 is treated as empty text, which the last branch below turns
                // into rate 0 with sign '#'.
                if (this.dataGridView1[34, intRow].Value == null)
                {
                    chargeCalculated = "";
                    chargesPerc = 0;
                }
                else
                {
                    chargeCalculated = this.dataGridView1[34, intRow].Value.ToString();
                }

                string OperatorSign;
                string RefferedPars = dataGridView1[2, intRow].Value.ToString();
                OperatorSign = " ";
                chargesPerc = 0;
                string OperatorSignName;
                // Text longer than one character may end in an operator; a single character is
                // parsed as a number on its own.
                if (chargeCalculated.Length > 1)
                {

                    // The last character is the candidate operator. '*', 'x', 'X', '%' or '=' is
                    // kept as the sign and stripped before parsing, so "18%" gives 18 with "%" and
                    // "5x" gives 5 with "x".
                    OperatorSignName = chargeCalculated.Substring(chargeCalculated.Length - 1, 1);

                    if (OperatorSignName == Add.ToString() | OperatorSignName == Subt.ToString() | OperatorSignName == Subt.ToString().ToUpper() | OperatorSignName == Mult.ToString() | OperatorSignName == Div.ToString())
                    {
                        OperatorSign = OperatorSignName;

                        chargesPerc = double.Parse(chargeCalculated.Substring(0, chargeCalculated.Length - 1));
                    }
                    else
                    {
                        // Any other last character means the whole text must parse as a number:
                        // "250" gives 250 with "#", while "18a" throws, and the method returns
                        // null.
                        OperatorSign = Sallesman.ToString();
                        chargesPerc = double.Parse(chargeCalculated.ToString());
                    }
                }
                else if (chargeCalculated.Length == 1)
                {
                    // A single character must itself parse as a number. A lone operator such as
                    // "%" throws, and the method returns null.
                    chargesPerc = double.Parse(chargeCalculated);
                    OperatorSign = Sallesman.ToString();

                }
                else
                {
                    chargesPerc = 0;
                    OperatorSign = Sallesman.ToString();

                }



                // Numbers are joined as text in the current culture. For column 31 "A", column 5
                // 2, column 34 "18%" and column 2 "7", the result is "A,2,18,7,%".
                ChargesCalcPerc = PosNeg + "," + basePerc + "," + chargesPerc + "," + RefferedPars + ","
                                + OperatorSign;

                return ChargesCalcPerc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }



        /// <summary>
        /// The current row is loaded into the entry controls only while txtOrderNo is empty;
        /// otherwise a double-click changes nothing.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (txtOrderNo.Text == "")
                {
                    Fill_Controls_From_GridView();

                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the grid's current row into the entry controls and form fields. It works only for
        /// rows whose column 10 is "I" and whose column 1 contains no 'T'. Other rows return with
        /// nothing changed. A null CurrentRow throws into the catch.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                string bales = "";
                DataGridViewRow CurRow = new DataGridViewRow();

                CurRow = dataGridView1.CurrentRow;
                if (dataGridView1[10, CurRow.Index].Value != null && dataGridView1[10, CurRow.Index].Value.ToString() != "")
                {
                    // Column 1 must then parse as a whole number for GvId, and columns 2 and 4 as
                    // int, or the load stops part-way in the catch with the controls set so far
                    // left filled.
                    if (dataGridView1[1, CurRow.Index].Value.ToString().Contains('T') == false)
                    {
                        if (dataGridView1[10, CurRow.Index].Value.ToString() == "I")
                        {
                            // Introw, GvId, GrpId and OldItemId keep the loaded row's index and
                            // ids in form fields shared with the rest of the form.
                            Introw = CurRow.Index;
                            GvId = Convert.ToInt64(dataGridView1[1, CurRow.Index].Value.ToString());
                            GrpId = int.Parse(dataGridView1[2, CurRow.Index].Value.ToString());
                            string GrpText;
                            GrpText = dataGridView1[3, CurRow.Index].Value.ToString();
                            cmbGroup.Text = GrpText.ToString();
                            // The group and item are pushed into alstItem as well as cmbGroup.
                            // alstItem.SelId then equals this row's column 4, the value
                            // GetMaxNo_GroupBy_ItemId matches against.
                            alstItem.SelGroup = GrpText.ToString();
                            alstItem.SelGroupId = GrpId;
                            int SelId = int.Parse(dataGridView1[4, CurRow.Index].Value.ToString());
                            OldItemId = int.Parse(dataGridView1[4, CurRow.Index].Value.ToString());
                            string SelText;
                            SelText = dataGridView1[5, CurRow.Index].Value.ToString();
                            alstItem.SelText = SelText.ToString();
                            alstItem.SelId = SelId;
                            txtPcsMtrs.Text = dataGridView1[28, CurRow.Index].Value.ToString();
                            txtMtrs.Text = dataGridView1[29, CurRow.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, CurRow.Index].Value.ToString();

                            // Only an exact "P" in column 31 selects Pcs; any other value,
                            // lower-case "p" included, selects Mtrs. An empty column 31 throws.
                            if (dataGridView1[31, CurRow.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "Pcs";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "Mtrs";
                            }

                            // Order and received quantities are copied from the row. When a
                            // cell is empty, the text box is cleared and counts as 0 below.
                            txtOrderqty.Text = dataGridView1[24, CurRow.Index].Value == null ? "" : dataGridView1[24, CurRow.Index].Value.ToString();
                            txtrcvdqty.Text = dataGridView1[25, CurRow.Index].Value == null ? "" : dataGridView1[25, CurRow.Index].Value.ToString();
                            double orderqty = 0;
                            double rcvdqty = 0;
                            if (txtOrderqty.Text != null && txtOrderqty.Text != "")
                            {
                                orderqty = Convert.ToDouble(txtOrderqty.Text);
                            }

                            if (txtrcvdqty.Text != null && txtrcvdqty.Text != "")
                            {
                                rcvdqty = Convert.ToDouble(txtrcvdqty.Text);
                            }

                            // Pending is order minus received: 100 ordered and 40 received show
                            // 60, and an empty received cell counts as 0, so 100 is shown. More
                            // received than ordered gives a negative figure.
                            double pendingqty = (orderqty - rcvdqty);

                            // Only the order and received quantities are kept in form fields; the
                            // pending figure lives only in txtpendingqty.
                            orderQty1 = orderqty;
                            Processqty = rcvdqty;

                            txtpendingqty.Text = pendingqty.ToString();
                            if (dataGridView1[23, CurRow.Index].Value == null)
                            {
                                txtNoOfBale.Text = "";
                            }
                            else
                            {
                                txtNoOfBale.Text = dataGridView1[23, CurRow.Index].Value.ToString();
                            }


                            // When column 21 is empty, txtBales keeps its previous text and bales
                            // stays empty, so the loop below checks only a list item whose text is
                            // empty.
                            if (dataGridView1[21, dataGridView1.CurrentRow.Index].Value == null)
                            {
                            }
                            else
                            {
                                txtBales.Text = dataGridView1[21, CurRow.Index].Value.ToString();
                                bales = txtBales.Text;
                            }
                            // Flag is set to "E" before the list box and transaction data are
                            // filled. The bale items are checked only after Fill_ListBox has built
                            // the list; an item is checked when its text equals the whole column
                            // 21 text.
                            Flag = "E";
                            Fill_ListBox();
                            for (int i = 0; i < lstBaleNo.Items.Count; i++)
                            {
                                if (bales == lstBaleNo.Items[i].ToString())
                                {
                                    lstBaleNo.SetItemCheckState(i, CheckState.Checked);
                                }
                            }

                            fill_TransactionData();
                            // Columns 28 and 29 are copied again after fill_TransactionData, so
                            // these two boxes end with the row's own values once that call has
                            // run.
                            txtPcsMtrs.Text = dataGridView1[28, CurRow.Index].Value.ToString();
                            txtMtrs.Text = dataGridView1[29, CurRow.Index].Value.ToString();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets ReadOnly on the whole grid each time a cell is entered, so editing follows the cell
        /// just entered. On a row with a non-null column 10, only columns 34, 28, 29, 21, 23 and 36
        /// open for editing, and never on the last row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Int32 row = dataGridView1.Rows.Count;
                Int32 Col = e.ColumnIndex;
                int rowindex = e.RowIndex;

                // When column 10 is null, ReadOnly is left as the previously entered cell set it.
                if (dataGridView1[10, rowindex].Value != null)
                {
                    if (Col == 34 || Col == 28 || Col == 29 || Col == 21 || Col == 23 || Col == 36)
                    {
                        // The last row, which SetChargesAndTotal reads as the bill amount, stays
                        // read-only even in the editable columns.
                        if (rowindex != (row - 1))
                        {
                            this.dataGridView1.ReadOnly = false;
                        }
                        else
                        {
                            this.dataGridView1.ReadOnly = true;
                        }

                    }
                    else
                    {
                        this.dataGridView1.ReadOnly = true;
                    }
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// While blnGridChanged is true, any cell change reruns the grid calculation and refreshes
        /// txtP and txtTotal. It also writes column 28 divided by column 29, rounded to 2 places,
        /// into column 32 of the changed row.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {

                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    Int32 rowNo = dataGridView1.Rows.Count;

                    // txtP and txtTotal show columns 28 and 35 of the last row after the
                    // recalculation. Column 35 there is the cell SetChargesAndTotal stores as
                    // BillAmt.
                    txtP.Text = dataGridView1[28, rowNo - 1].Value.ToString();


                    txtTotal.Text = dataGridView1[35, rowNo - 1].Value.ToString();

                    // Both cells must hold text before dividing. For example, 10 and 3 give 3.33.
                    // A column 29 of 0 does not throw with doubles; it writes infinity, or NaN
                    // when both are 0.
                    if (dataGridView1[28, e.RowIndex].Value != null && dataGridView1[28, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[29, e.RowIndex].Value != null && dataGridView1[29, e.RowIndex].Value.ToString() != "")
                        {
                            double Pcs = 0.0;
                            double Mtr = 0.0;
                            Pcs = double.Parse(dataGridView1[28, e.RowIndex].Value.ToString());
                            Mtr = double.Parse(dataGridView1[29, e.RowIndex].Value.ToString());
                            dataGridView1[32, e.RowIndex].Value = Math.Round((Pcs / Mtr), 2);
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Runs the same recalculation and refresh of txtP and txtTotal on every change of current
        /// cell, without the column 32 ratio. With an empty grid, rowNo - 1 is -1 and the indexer
        /// throws into the catch.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {

                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    Int32 rowNo = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, rowNo - 1].Value.ToString();


                    txtTotal.Text = dataGridView1[35, rowNo - 1].Value.ToString();

                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }




}

/*
 * Copies the summary rows at the foot of dataGridView1 (charges, taxes, running totals, round-off
 * and bill amount) into ObjInvoice, turning each charge or tax row's settings into a
 * comma-separated string through SetChargesPerc. The same partial class also handles form load,
 * the supplier, agent and design pickers, the Add button and pre-save validation.
 * SetChargesAndTotal depends on the grid ending in a fixed block of 33 summary rows in a set
 * order, counted back from Rows.Count. The supplier selection handler can write a discount into
 * one of those rows, which SetChargesAndTotal later reads as Charges 06. Every method catches its
 * own exceptions, builds LogMessage, shows it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ClassLibrary1;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMILEVIANew : Form
    {
        /// <summary>
        /// Reads the last 33 grid rows by fixed offsets from Rows.Count: Count-33 is TotalAmt01,
        /// Count-32..Count-28 are Charges 01–05, Count-27 is TotalAmt02, Count-26..Count-22 are Tax
        /// 01–05, Count-21 is TotalAmt03, Count-20..Count-16 are Charges 06–10, Count-15 is
        /// TotalAmt04, Count-14..Count-10 are Tax 06–10, Count-9 is TotalAmt05, Count-8..Count-4
        /// are Charges 11–15, Count-3 is TotalAmt06, Count-2 is round-off and Count-1 is the bill
        /// amount. Column 3 holds the description and column 35 the amount, so inserting or
        /// removing a summary row shifts every offset.
        /// </summary>
        void SetChargesAndTotal()
        {
            // Fields are assigned one after another, so an exception part way through leaves the
            // fields before it updated and the later ones unchanged before control reaches the
            // catch block.
            try
            {
                #region Final Amount


                // Charges 01
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // A null amount cell is stored as 0. Rows read without this null test send a
                    // null amount cell to the catch block instead.
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    // The cell value is turned into a string and parsed with the current culture.
                    // For example, "1250.50" becomes 1250.5 under a culture that uses a decimal
                    // point.
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // The first charge's description and settings come from row Count-32, one row
                // below the TotalAmt01 row at Count-33.
                this.ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Stores the encoded "code,percent,value,form,mode" string for this row. If any
                // cell in the row cannot be read, the stored value is "".
                this.ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // The conditional expression gives the same null-to-zero rule as the if/else
                // blocks used for the other early rows.
                this.ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());


                // Charges 02
                this.ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                // Charges 02 through 05 use the next consecutive rows, Count-31 to Count-28, with
                // the same null-to-zero rule for the amount.
                this.ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }


                // Charges 03
                this.ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                this.ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }


                // Charges 04
                this.ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                this.ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }


                // Charges 05
                this.ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                this.ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }



                // Final Total Amt
                this.ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Tax 01
                this.ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                // Tax rows are encoded by SetChargesPerc in the same way as charge rows, so the
                // same column layout (2, 5, 31, 34) applies to them.
                this.ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                // Tax 02
                this.ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                this.ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                // Tax 03
                this.ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                this.ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                // Tax 04
                this.ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                this.ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax 04 onward, the amount cells are read with no null test, so each of
                // these rows must have a value in column 35.
                this.ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                // Tax 05
                this.ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                this.ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                this.ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());


                // Final Total Amt
                this.ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());




                // Charges 06
                this.ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                // Charges 06 sits at Count-20. This is the same cell into which
                // alstCustomer_SelIndexChanged can write the supplier discount in column 34.
                this.ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                this.ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                // Charges 07
                this.ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                this.ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                this.ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                // Charges 08
                this.ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                this.ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                this.ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                // Charges 09
                this.ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                this.ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                this.ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                // Charges 10
                this.ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                this.ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                this.ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                // Final Total Amt
                this.ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());


                // Tax06
                this.ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                // The Tax 06–10 description properties start with a lowercase "tax", unlike the
                // other fields. They are used exactly as the invoice type names them.
                this.ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                this.ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                // Tax07
                this.ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                this.ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                this.ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                // Tax08
                this.ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                this.ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                this.ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                // Tax09
                this.ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                this.ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                this.ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                // Tax10
                this.ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                this.ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                this.ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                // Final Total Amt
                this.ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());


                // Charges 11
                this.ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                this.ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                this.ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                // Charges 12
                this.ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                this.ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                this.ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                // Charges 13
                this.ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                this.ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                this.ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                // Charges 14
                this.ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                this.ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                this.ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                // Charges 15
                this.ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                this.ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                this.ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // Final Total Amt
                this.ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // RoundOff
                this.ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // The last grid row holds the bill amount, one row below round-off.
                this.ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

                #endregion
            }
            catch (Exception Ex)
            {
                // Every catch block in this file uses the message format "Err ~ <form name> ~
                // <method name>()  :   <message> Source : <source>". The message goes into the
                // shared LogMessage field, is shown in a message box and is then written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns "code,percent,value,form,mode" for one grid row, built from columns 31, 5, 34, 2
        /// and the mode derived from column 34. For example, code "C1", percent "2.5", value text
        /// "3*" and form "Amt" give "C1,2.5,3,Amt,*". The numbers are joined using their default
        /// string form.
        /// </summary>
        string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is read without a null test, so an empty code cell sends control to
                // the catch block and the method returns "".
                string ChgCode = dataGridView1[31, intRow].Value.ToString();
                double ChgPerc;
                // A null or empty percentage cell is treated as 0, so a row with only a value
                // still encodes.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    ChgPerc = 0;
                }
                else
                {
                    ChgPerc = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double ChgPercValue;
                string ChgPercValueam;

                // Column 34 holds the value as typed, which may end in a mode character. A null
                // cell is treated as empty text and goes to the final else branch.
                if (dataGridView1[34, intRow].Value == null)
                {
                    ChgPercValueam = "";
                    ChgPercValue = 0;
                }
                else
                {
                    ChgPercValueam = dataGridView1[34, intRow].Value.ToString();
                }
                string chargesformtype;
                // Column 2 is read without a null test, like column 31, so it too must contain a
                // value.
                string ChargesForm = dataGridView1[2, intRow].Value.ToString();

            
                // The defaults are set here and replaced by whichever of the three branches below
                // runs.
                chargesformtype = " ";
                ChgPercValue = 0;
                // For text of two or more characters, a trailing "*", "x", "X", "%" or "=" becomes
                // the mode and the rest is parsed. For example, "10%" gives value 10 and mode "%".
                // Any other text is parsed whole with mode "#", so "15" gives 15 and "#".
                if (ChgPercValueam.Length > 1)   //this segment to check how we have entered the value like as add(#) or as multiply(*) '==
                {
                    string strLastChar = ChgPercValueam.Substring(ChgPercValueam.Length - 1, 1);
                    // The non-short-circuit | operator evaluates all five comparisons. The result
                    // is the same as with ||, because every comparison is a plain string test.
                    if ((strLastChar == "*") | (strLastChar == "x") | (strLastChar == "X") | (strLastChar == "%") | (strLastChar == "="))
                    {
                        chargesformtype = strLastChar;
                        ChgPercValue = Double.Parse(ChgPercValueam.Substring(0, ChgPercValueam.Length - 1));
                    }
                    else
                  
                    {
                        // "#" is the mode given to a plain number with no suffix.
                        chargesformtype = "#";
                        ChgPercValue = Double.Parse(ChgPercValueam.ToString());
                    }
                }
                else if (ChgPercValueam.Length == 1)  //this segment to check how we have entered the value like as add(#) or as multiply(*) '==
                {
                   
                    // A single character is always parsed as a number with mode "#". The suffix
                    // check above only applies to text of two or more characters.
                    ChgPercValue = Double.Parse(ChgPercValueam);
                    chargesformtype = "#";
                }
                else
                {
                    // Empty value text encodes as value 0 with mode "#".
                    ChgPercValue = 0.00;
                    chargesformtype = "#";
                }

              

                //  On Total | Amt | At Value | +- | * / Value
                string res = ChgCode + "," + ChgPerc + "," + ChgPercValue + "," + ChargesForm + "," + chargesformtype;

                return res;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On failure the caller stores "" as the row's Perc field instead of the encoded
                // string.
                return "";
            }
        }
        #region Form Events

        /// <summary>
        /// On load, writes a start entry to the form log, applies the theme, applies the current
        /// user's rights from Program.LstUserRights, then writes an end entry with WriteLog.
        /// </summary>
        private void frmPurchaseMILEVIANew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region ShowLists

        /// <summary>
        /// Places the supplier picker 120 pixels right of and 90 pixels below gbWork's location. It
        /// also passes Program.MyCmp2 and the supplier group number, as text, to the picker.
        /// </summary>
        void alstCustomer_ShowList()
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When a supplier is chosen, loads that account and copies its agent, transport, city and
        /// credit days onto the form. If the INI flag is set, it also puts the supplier's discount
        /// into the grid.
        /// </summary>
        void alstCustomer_SelIndexChanged()
        {
            try
            {
                long AccId = alstCustomer.SelId;
                // A SelId of 0 or less skips the lookup entirely, leaving the agent, transport,
                // city, days and discount as they were.
                if (AccId > 0)
                {
                    ABM6_Account.Account aObjAcc = new ABM6_Account.Account();
                    aObjAcc = Program.ObjAccountDL.ReadAccountNew(AccId);
                    // The agent id is converted to text and parsed as an int. A value outside the
                    // int range throws and is handled by the catch block.
                    alstAgent.SelId = int.Parse(aObjAcc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = aObjAcc.AccDetails.AgentName1;
                    txtTransport.Text = aObjAcc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = aObjAcc.AccDetails.City__AD_City;
                    txtpymtdays.Text = aObjAcc.AccDetails.creditDays__AD_CreditDays.ToString();

                    double discount = aObjAcc.AccDetails.Discount__AD_Discount;
                    // Reads SuppDiscoutFlag from section PurchaseInvoiceNew of the company INI
                    // file, defaulting to "F". Only the exact text "T" enables writing the
                    // discount.
                    string SuppDiscountdatum = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");

                    if (SuppDiscountdatum == "T")
                    {
                        
                        // Writes the discount into column 34 of row Count-20, the Charges 06 row.
                        // SetChargesPerc later encodes it as a plain "#" value: 5 becomes "5" (one
                        // character) and 2.5 becomes "2.5" (last character "5"), both giving mode
                        // "#".
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = discount;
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
        /// Places the agent picker 650 pixels right of and 10 pixels above gbWork, sized 300 by
        /// 350. Its items are reloaded from the supplier-agent account group each time the list is
        /// shown.
        /// </summary>
        void alstAgent_ShowList()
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
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the design picker from keyword list 1, wrapping each keyword's KeyValue and Id, in
        /// that argument order, as a Weldano.AmisysItem.
        /// </summary>
        void alstDesign_ShowList()
        {
            try
            {
                // Both initial empty lists are replaced by the assignments that follow them.
                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();
                Lst = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> lstItem = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Lst.Count; i++)
                {
                    lstItem.Add(new Weldano.AmisysItem(Lst[i].KeyValue__Z_KeyValue, Lst[i].Id__Z_Id));
                }
                alstDesign.Items = lstItem;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion

        #region Events
        /// <summary>
        /// The Add button only calls SetAddItemNew. Any exception it throws is shown and logged
        /// here.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region Validate Entry

        /// <summary>
        /// Runs every check without stopping at the first failure, so one call can show several
        /// messages. Focus ends on the control of the last failed check, and the method returns
        /// true only when no check failed. Any exception returns false.
        /// </summary>
        bool Validate_Entry()
        {
            try
            {
                // Each failed check clears this flag, and nothing sets it back to true.
                bool blnIsNotError = true;

                long lupSupplierId = alstCustomer.SelId;
                string strsupplierinvoice = txtPurchaseInvNo.Text.ToString();

                // A supplier counts as missing when the picker's text is empty, whatever its SelId
                // holds.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    blnIsNotError = false;
                }
                // An empty supplier reference number fails here, but the duplicate query below
                // still runs with that empty text.
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    blnIsNotError = false;
                }

                //Check for Duplication
                bool blnDup = ObjPurchaseDL.IsDuplicate_Record(lupSupplierId, strsupplierinvoice, txtPrefix.Text.ToString(),ItemId);
                // The duplicate test uses the supplier id, supplier invoice number, prefix and
                // ItemId. It runs even when the supplier or reference checks above have already
                // failed.
                if (blnDup)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    blnIsNotError = false;
                }


                // A non-numeric or empty invoice number makes Convert.ToInt32 throw, which sends
                // control to the catch block and returns false.
                int intPur_InvNum = Convert.ToInt32(txtInvNo.Text.ToString());
                // The second duplicate test uses prefix, suffix, invoice number and GvId. It shows
                // the same "Already Exist" text as the first test, so the two failures look alike
                // to the user.
                bool blnDupInvNum = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), intPur_InvNum, GvId);
                if (blnDupInvNum)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    blnIsNotError = false;
                }

                // Returns false if any check failed, true otherwise.
                return blnIsNotError;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception counts as a failed validation, so the caller receives false and
                // does not go ahead.
                return false;
            }
        }


        #endregion
   

    }
}

/*
 * Moves the charge, tax and total rows at the foot of the item grid into the invoice object, and
 * turns each row's rate cell into a short coded text. When a supplier is picked, it fills the
 * supplier fields and the pending-reference grid, and it also checks an entry before it is saved.
 * SetChargesAndTotal finds every summary row by its distance from the grid's last row and calls
 * SetChargesPerc for each charge or tax row. The supplier selection handler can write the supplier
 * discount into the rate cell of the row that SetChargesAndTotal stores as charge 6, so that
 * discount reaches the invoice by the same path. Each method catches its own exceptions, shows the
 * message and writes it to the exception log, so callers never receive an exception from these
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using System.Reflection;
using ABM6_Utilites;
using ABM6_Invoice;
using ABM6_reference;
using LorraTor;



using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVATNew : Form
    {
        // Function to Calculate Charges,Discount, Surcharges direct Sales
        private void SetChargesAndTotal()
        {
            // The footer has a fixed layout of 33 rows counted back from the last grid row:
            // Count-33 is total 1, Count-32 to -28 are charges 1-5, Count-27 is total 2, Count-26
            // to -22 are taxes 1-5, Count-21 is total 3, Count-20 to -16 are charges 6-10,
            // Count-15 is total 4, Count-14 to -10 are taxes 6-10, Count-9 is total 5, Count-8 to
            // -4 are charges 11-15, Count-3 is total 6, Count-2 is round-off and Count-1 is the
            // bill amount. Adding or removing a footer row shifts every offset here.
            try
            {
                // With a 40-row grid, Count - 33 is row 7, the first footer row. A grid with fewer
                // than 33 rows gives a negative index, which throws and is handled by the catch
                // below.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());



                // Column 3 holds the line description and column 35 its amount. As with charges
                // 2-5, a null amount is mapped to 0.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field receives the coded text from SetChargesPerc, not a plain number.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);

                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());


                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);

                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());


                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);

                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());


                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);

                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());




                // Subtotal row that sits after charges 1-5 and before taxes 1-5.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());




                // Taxes 1-5 take the same description, code and amount triple as the charges, read
                // from the five rows after total 2.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);


                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());


                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);

                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);

                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());

                // From tax 4 onward the amount cell is converted directly. If any step in this try
                // block throws, the assignments after it do not run, and the later invoice fields
                // keep the values they already had.
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);

                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);

                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Total 3 follows the first tax block.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 6-10 start at Count - 20. This is the row whose column 34 the supplier
                // selection handler may fill with the supplier discount, so that discount reaches
                // Charges06Perc through SetChargesPerc.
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


                // Total 4 follows charges 6-10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Taxes 6-10 read the five rows after total 4.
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


                // Total 5 follows taxes 6-10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges 11-15 read the five rows after total 5.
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

                // Total 6 follows charges 11-15.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());



                // Round-off is the second-to-last grid row.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                // The bill amount comes from the very last grid row, so that row must hold the
                // final total.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // The error text joins the form name and the current method name found by
                // reflection, so the same catch block reads correctly in every method. The error
                // is both shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns five comma-separated fields in this order: description from column 31, enable
        /// value from column 5 (0 when null or empty), numeric rate from column 34, the column 2
        /// text, and a sign symbol. For example, a rate cell "12.5%" with description D, enable 1
        /// and column-2 text A gives "D,1,12.5,A,%". Any failure returns the empty string.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string sDesc = dataGridView1[31, intRow].Value.ToString();
                Double intEnable;
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                    intEnable = 0;
                else
                    intEnable = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                string sPercent;
                Double dPercent;
                // A null rate cell becomes the empty string, so the length tests below take the
                // last branch and give rate 0 with sign "#".
                if (dataGridView1[34, intRow].Value == null)
                { sPercent = ""; dPercent = 0; }
                else
                    sPercent = dataGridView1[34, intRow].Value.ToString();

                string sSign, sSymbol;

                string sAuto = dataGridView1[2, intRow].Value.ToString();

                sSign = " ";
                dPercent = 0;
                // A rate longer than one character may end in one of the symbols *, x, X, % or =.
                // In that case the symbol is kept as the sign and the text before it is parsed, so
                // "3x" gives rate 3 and sign "x". Any other ending is read as a plain figure
                // marked "#", so "250" gives 250 and "#".
                if (sPercent.Length > 1)
                {
                    sSymbol = sPercent.Substring(sPercent.Length - 1, 1);
                    if ((sSymbol == "*") | (sSymbol == "x") | (sSymbol == "X") | (sSymbol == "%") | (sSymbol == "="))
                    {
                        sSign = sSymbol;
                        dPercent = double.Parse(sPercent.Substring(0, sPercent.Length - 1));
                    }
                    else
                    {
                        sSign = "#";
                        dPercent = double.Parse(sPercent.ToString()); //figure
                    }
                }
                else if (sPercent.Length == 1)
                {
                    // A single character must itself be a number: "7" gives 7 and "#". A lone "%"
                    // fails to parse, and the catch returns the empty string.
                    dPercent = double.Parse(sPercent);
                    sSign = "#";
                }
                else
                {
                    dPercent = 0;
                    sSign = "#";
                }
                // Numbers are turned into text with the default double formatting, and the
                // description and column-2 text are inserted exactly as they are.
                string str = sDesc + "," + intEnable + "," + dPercent + "," + sAuto + "," + sSign;
                return str;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        private void frmPurchaseReturnVATNew_Load(object sender, EventArgs e)
        {
            try
            {
                // Writes a start entry to the form log, applies the theme, then applies the user's
                // rights to the form's controls before writing the end entry.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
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



        //  ==========================      ObbeNix-Control     ===========================

        private void alstCustomer_ShowList()
        {
            try
            {
                // Places the supplier list relative to the gbWork group box and limits it to
                // accounts of the supplier group for the current company.
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110;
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
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // Only a positive supplier id loads account details and pending references; the
                // balance step at the end runs for any id.
                long CId = alstCustomer.SelId;

                if (CId > 0)
                {
                    ABM6_Account.Account AccDet = new ABM6_Account.Account();
                    AccDet = Program.ObjAccountDL.ReadAccountNew(CId);
                    // The agent list is set to the supplier's first agent, by id and by name.
                    alstAgent.SelId = Int32.Parse(AccDet.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = AccDet.AccDetails.AgentName1;
                    txtTransport.Text = AccDet.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = AccDet.AccDetails.City__AD_City;
                    txtpymtdays.Text = AccDet.AccDetails.creditDays__AD_CreditDays.ToString();

                    double iAccDiscount = AccDet.AccDetails.Discount__AD_Discount;
                    // Reads SuppDiscoutFlag from the PurchaseInvoiceNew section of the company INI
                    // file, with "F" as the default; only the exact text "T" turns the supplier
                    // discount on.
                    string DiscountFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");

                    if (DiscountFlag == "T")
                    {
                        // Writes the discount into the rate cell of the charge 6 row.
                        // SetChargesPerc later reads that number as a plain figure with sign "#",
                        // so a discount of 5 gives Charges06Perc a rate of 5.
                        dataGridView1[34, (dataGridView1.Rows.Count - 20)].Value = iAccDiscount;
                    }

                    // ---------------  Start Call Pending Sales Record -------------------------------
                    List<referenceM> ListETRef = new List<referenceM>();
                    referenceM Objreferences = new referenceM(Program.MyCmp2, Program.oGlobal);

                    // Loads the selected supplier's pending references, asking for type "P".
                    ListETRef = Objreferences.Read_Pending_references_RCPTPYMT_New_July_18((Int64)alstCustomer.SelId,"P","","");
                    int iCount = ListETRef.Count;

                    Set_DataGridView();

                    for (int i = 0; i < iCount; i++)
                    {
                        // Each reference is inserted just above the grid's last row. The row count
                        // grows by one after every insert, so references land in list order: with
                        // one row in the grid the first goes to index 0, the second to index 1,
                        // and the original last row stays at the bottom.
                        int iRow = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(iRow, 1);
                        DataGridView2[0, iRow].Value = "P"; 

                        // Insert Check Box
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        // Each reference row gets its own new check box cell in column 1, set to
                        // unticked.
                        DataGridView2.Rows[iRow].Cells[1] = chk;
                        DataGridView2[1, iRow].Value = false; 


                        // Columns 2-10 hold id, type, number, date, amount, amount received and
                        // amount pending, while columns 5 and 7 are left blank. The pink
                        // background marks rows filled from pending references.
                        DataGridView2[2, iRow].Value = ListETRef[i].Id__R_Id;
                        DataGridView2[3, iRow].Value = ListETRef[i].Type__R_Type;
                        DataGridView2[4, iRow].Value = ListETRef[i].No__R_No;
                        DataGridView2[5, iRow].Value =  ""; 
                        DataGridView2[6, iRow].Value = ListETRef[i].Date__R_Date;
                        DataGridView2[7, iRow].Value = ""; 
                        DataGridView2[8, iRow].Value = ListETRef[i].Amount__R_Amt;
                        DataGridView2[9, iRow].Value = ListETRef[i].TotalAmountRcvd;
                        DataGridView2[10, iRow].Value = ListETRef[i].AmountPending;
                        DataGridView2.Rows[iRow].DefaultCellStyle.BackColor = Color.Pink;
                    }
                    // ---------------  End Call Pending Sales Record -------------------------------
                }

                // An empty total text leaves the balance at 0; non-numeric text throws and is
                // reported by the catch.
                double dBalance = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dBalance = Convert.ToDouble(txtTotal.Text.ToString());
                }

                // --- set InvBal with Amisys Balance
                if (DataGridView2.Rows.Count > 1)
                {
                    // The same balance text goes into column 11 of grid rows 1 and 2 whenever the
                    // grid has more than one row.
                    DataGridView2[11, 1].Value = dBalance.ToString();
                    DataGridView2[11, 2].Value = dBalance.ToString();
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
                // Places the agent list in the work area, keeps the control's own width with a
                // height of 350, and fills it with accounts of the supplier-agent group.
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 65;
                alstAgent.W_Width = alstAgent.Width;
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

        private void alstDesign_ShowList()
        {
            try
            {
                // Keywords returned by FillList(1) are turned into list items of key value and id,
                // in the order returned.
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> AmisysItem = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    AmisysItem.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }
                alstDesign.Items = AmisysItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //  ==========================     End of ObbeNix-Control     ========================


        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Adding the item is left to SetAddItemNew; any exception it lets through is
                // reported here.
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private bool Validate_Entry()
        {
            try
            {

                // Every check runs even after one has failed, so the user may see several
                // messages. Focus ends on the control of the last failing check, and the method
                // returns false if any check failed.
                bool xIsTrue = true;

                Int64 CId = alstCustomer.SelId;
                String SupRefNum = txtPurchaseInvNo.Text.ToString();


                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    xIsTrue = false;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    xIsTrue = false;
                }

                // The first duplicate test uses supplier id, supplier reference, prefix and
                // ItemId, and it runs even when no supplier is selected.
                bool IsRecordExist = ObjPurchaseDL.IsDuplicate_Record(CId, SupRefNum, txtPrefix.Text.ToString(), ItemId);
                if (IsRecordExist)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    xIsTrue = false;
                }

                // An empty or non-numeric invoice number throws here; the catch reports it and
                // returns false, so the entry is rejected.
                int iInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                // The second duplicate test uses prefix, suffix, invoice number and GvId.
                bool IsRecordExistInvoiceNumber = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), iInvNo, GvId);
                if (IsRecordExistInvoiceNumber)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvoiceNo.Focus();
                    xIsTrue = false;
                }


                return xIsTrue;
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

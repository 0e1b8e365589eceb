/*
 * Copies the footer rows of the invoice grid into ObjInvoice, and also runs form load, the
 * supplier, agent and design pick lists, the Add button and entry checks for the purchase form.
 * SetChargesAndTotal walks a fixed block of 33 rows counted up from the grid's last row. It takes
 * descriptions from column 3 and amounts from column 35, and calls SetChargesPerc once per charge
 * or tax row to pack that row's name, rate, quantity and sign into one string. Picking a supplier
 * fills the header fields from its account, and it can write the supplier's discount into column
 * 34 of the row that SetChargesAndTotal reads as Charges06. Each of the nine methods catches its
 * own exceptions, shows the message and writes it to the exception log, so errors reach the user
 * as a message box rather than the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseBELLEVIONew : Form
    {
        /// <summary>
        /// Row layout by offset from Rows.Count: -33 TotalAmt01, -32 to -28 charges 1-5, -27
        /// TotalAmt02, -26 to -22 taxes 1-5, -21 TotalAmt03, -20 to -16 charges 6-10, -15
        /// TotalAmt04, -14 to -10 taxes 6-10, -9 TotalAmt05, -8 to -4 charges 11-15, -3 TotalAmt06,
        /// -2 round-off, -1 bill amount. With 40 rows, for example, TotalAmt01 comes from row 7 and
        /// BillAmt from row 39. With fewer than 33 rows, the first index throws before any field
        /// changes. Nothing is summed here: every total, round-off and bill amount is copied as the
        /// grid shows it.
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

                // Description cells go through Value.ToString(), so each one in the block must be
                // non-null. A null cell throws, and the method stops at that row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Receives the packed name, rate, quantity, master and sign text for this row, or
                // an empty string if SetChargesPerc could not read the row. The empty string is
                // stored as it is.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);

                // As with charges 2-5, a null amount here is read as 0. The unchecked rows need a
                // parsable amount in column 35. If one fails, the catch ends the method, the fields
                // assigned before it keep their new values, and the ones after it keep whatever
                // they held.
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

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                // Rows.Count - 20 is also the row whose column 34 alstCustomer_SelIndexChanged may
                // fill with the supplier discount. That value reaches Charges06Perc here as the
                // quantity part of the packed string.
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
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // The report joins the form name, the current method's name taken by reflection,
                // and the exception's message and source. It is shown in a box and then written to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "name,rate,quantity,master,sign" for one grid row. The name comes from column 31,
        /// the rate from column 5, the quantity text from column 34 and the master from column 2. A
        /// trailing mark on the quantity text becomes the sign; when there is no such mark the sign
        /// is "#".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // A null cell in column 31 or column 2, or quantity text that double.Parse
                // rejects, throws. The catch then returns an empty string in place of the packed
                // value.
                string strName = dataGridView1[31, intRow].Value.ToString();
                double dblPerc = 0;
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    dblPerc = 0;
                }
                else
                {
                    dblPerc = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double dblQty;
                string strQty;

                // A null quantity cell becomes empty text, so it takes the last branch below and
                // yields quantity 0 with sign "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strQty = "";
                    dblQty = 0;
                }
                else
                {
                    strQty = dataGridView1[34, intRow].Value.ToString();
                }

                string strSign;
                string strMaster = dataGridView1[2, intRow].Value.ToString();

                // These defaults are set before the branches, and each branch below assigns both
                // values again.
                strSign = " ";
                dblQty = 0;

                // Text longer than one character whose last character is *, x, X, % or = gives
                // that mark as the sign and parses the rest. For example, "5%" gives 5 with "%",
                // and "3x" gives 3 with "x". Any other last character parses the whole text with
                // sign "#", so "12" gives 12 with "#".
                if (strQty.Length > 1)
                {

                    // Only the final character is checked, so a mark placed anywhere else stays in
                    // the number text and makes double.Parse throw.
                    string str = strQty.Substring(strQty.Length - 1, 1);
                    if (str == "*" || str == "x" || str == "X" || str == "%" || str == "=")
                    {
                        strSign = str;
                        dblQty = double.Parse(strQty.Substring(0, strQty.Length - 1));

                    }
                    else
                    {
                        strSign = "#";
                        dblQty = double.Parse(strQty.ToString());
                    }
                }
                else if (strQty.Length == 1)
                {
                    // A single character must itself be a digit. "%" alone fails double.Parse, and
                    // the method returns an empty string.
                    dblQty = double.Parse(strQty);
                    strSign = "#";
                }
                else
                {
                    dblQty = 0;
                    strSign = "#";
                }

                string strPerc;

                // The order is fixed: name, rate, quantity, master, sign. For example, name
                // "Freight", rate 2, quantity "5%" and master "M" give "Freight,2,5,M,%". The
                // doubles are written with their default ToString form.
                strPerc = strName + "," + dblPerc + "," + dblQty + "," + strMaster + "," + strSign;

                return strPerc;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The empty string marks a row that could not be read. SetChargesAndTotal stores
                // it as that row's Perc value without testing it.
                return "";
            }
        }

        private void frmPurchaseBELLEVIONew_Load(object sender, EventArgs e)
        {
            try
            {
                // Writes a start entry to the form log, applies the theme and UserStatus with the
                // current user rights, then moves focus to the supplier list so entry begins
                // there.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_ShowList()
        {
            try
            {
                // The supplier list is placed relative to gbWork's top-left corner, 120 right and
                // 90 down. It is given Program.MyCmp2 and the supplier group number as text.
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // An account is loaded only when SelId is positive. Zero or a negative value
                // leaves every header field as it was.
                long SupplierId = alstCustomer.SelId;
                if (SupplierId > 0)
                {
                    ABM6_Account.Account objAC = new ABM6_Account.Account();
                    objAC = Program.ObjAccountDL.ReadAccountNew(SupplierId);
                    // AgentId1 goes through ToString and int.Parse, so a value outside int range
                    // throws here. When that happens, transport, city, credit days, cash/credit
                    // and the discount stay unchanged.
                    alstAgent.SelId = int.Parse(objAC.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAC.AccDetails.AgentName1;
                    txtTransport.Text = objAC.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objAC.AccDetails.City__AD_City;
                    txtpymtdays.Text = objAC.AccDetails.creditDays__AD_CreditDays.ToString();
                    // Only the exact texts "Cash" and "Credit" are mapped to combo text. Any other
                    // value leaves cmbCashCredit with whatever it held.
                    if (objAC.AccDetails.CashCredit__AD_CashCredit.ToString() == "Cash")
                    {
                        cmbCashCredit.Text = "Cash Purchase";
                                              
                    }
                    else if (objAC.AccDetails.CashCredit__AD_CashCredit.ToString() == "Credit")
                    {
                        cmbCashCredit.Text = "Credit Purchase";
                    }
                    double SuppDiscount = objAC.AccDetails.Discount__AD_Discount;
                    // The key is read from section PurchaseInvoiceNew of the company INI and
                    // defaults to "F" when absent. The discount is written only when the key holds
                    // exactly "T".
                    string strDiscountFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (strDiscountFlag == "T")
                    {
                        // Rows.Count - 20 is the Charges06 row in SetChargesAndTotal's layout, and
                        // SetChargesPerc reads column 34 as that row's quantity. A discount of 5
                        // becomes quantity 5 with sign "#". A discount of 2.5 also gets sign "#",
                        // because its last character is a digit.
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = SuppDiscount;
                    }                   
                        
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);            
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {
                // The agent list is placed 650 right of and 10 above gbWork's corner, in a 300 by
                // 350 box. Its items are reloaded from the supplier-agent account group each time
                // this runs.
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> KeyWordLIst = new List<ABM6_Item.Keyword>();
                KeyWordLIst = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> KeyWords = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem made of its KeyValue and Id, in FillList's
                // order. The new list then replaces alstDesign's items as a whole.
                for (int i = 0; i < KeyWordLIst.Count; i++)
                {
                    KeyWords.Add(new AmisysItem(KeyWordLIst[i].KeyValue__Z_KeyValue, KeyWordLIst[i].Id__Z_Id));
                }
                alstDesign.Items = KeyWords;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // All the adding is done in SetAddItemNew. This handler only reports what that
                // call lets escape.
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every check runs even after an earlier one fails, so the user can see several messages
        /// in a row, and focus ends on the last failing field. The result is true only when every
        /// check passes.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {

                bool Validate_Entry = true;

                long SuppId = alstCustomer.SelId;
                string SuppNo = txtPurchaseInvNo.Text.ToString();

                // An empty supplier text fails the check even if SelId holds a value, and SelId is
                // still passed to the duplicate test below.
                if (alstCustomer.SelText == "")
                {

                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    Validate_Entry = false;

                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    Validate_Entry = false;
                }

                // The first duplicate test uses the supplier id, the supplier reference number,
                // the prefix and ItemId. It runs even when the supplier or the number is empty.
                bool DupName = ObjPurchaseDL.IsDuplicate_Record(SuppId, SuppNo, txtPrefix.Text.ToString(),ItemId);

                if (DupName)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    Validate_Entry = false;
                }

                // txtInvNo must hold an int. Empty or non-numeric text throws FormatException, and
                // the catch shows the error and returns false.
                int InvNumber = Convert.ToInt32(txtInvNo.Text.ToString());
                // The second duplicate test uses the prefix, the suffix, the invoice number and
                // GvId. It shows the same text as the first, so the message alone does not say
                // which test failed.
                bool DupBaseNum = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNumber, GvId);
                if (DupBaseNum)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    Validate_Entry = false;
                }
                

                return Validate_Entry;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // False here means the checks could not finish. The caller sees this the same way
                // as a failed check.
                return false;
            }
        }
    }
}

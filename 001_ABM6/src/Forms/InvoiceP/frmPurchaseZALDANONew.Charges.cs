/*
 * Copies the summary rows at the bottom of the purchase grid into the invoice object and packs
 * each charge or tax row's rate settings into a comma-separated string. It also sets up the
 * supplier, agent and design pickers, focuses an entry control after adding an item, and checks
 * the header before saving. The grid holds 33 summary rows after the item rows, so every summary
 * row is addressed as an offset from dataGridView1.Rows.Count. SetChargesAndTotal reads column 3
 * for descriptions and column 35 for amounts, and calls SetChargesPerc for each charge or tax row,
 * which reads columns 2, 5, 31 and 34. Choosing a supplier can write its discount into column 34
 * of the Charges06 row, so that value shows up in the string SetChargesPerc builds for that row.
 * Every method catches its own exceptions, shows the message in a box and writes it to the
 * exception log through the shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using System.Reflection;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseZALDANONew : Form
    {
        #region More Method
        /// <summary>
        /// Fills ObjInvoice from the 33 summary rows, counted back from the last row. From Count-33
        /// upward the rows are TotalAmt01, Charges01-05, TotalAmt02, Tax01-05, TotalAmt03,
        /// Charges06-10, TotalAmt04, Tax06-10, TotalAmt05, Charges11-15 and TotalAmt06, then
        /// RoundOff at Count-2 and BillAmt at Count-1. Each charge or tax row gives a description
        /// from column 3, a packed rate string from SetChargesPerc, and an amount from column 35.
        /// If the grid is given extra summary rows or loses any, every offset here must move with
        /// it.
        /// </summary>
        void SetChargesAndTotal()
        {
            try
            {
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else { ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString()); }

                // Descriptions are never null-checked, so a null column-3 cell throws. The catch
                // then ends the method and leaves every later field as it was before the call.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Same null-to-zero rule as the other Charges01-05 amounts, written as a
                // conditional expression instead of an if block.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else { ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString()); }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else { ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString()); }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else { ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString()); }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else { ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString()); }

                // From here on, amounts are read with no null check. A null cell raises an
                // exception, which the catch below reports, and the fields after it are not
                // assigned.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else { ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString()); }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else { ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString()); }

                // The property name differs in spelling from its siblings, but it is still the
                // Tax03 description taken from row Count-24.
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else { ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString()); }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // Tax04 and Tax05 amounts, unlike Tax01-03, need a non-null cell.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Subtotal row that sits between the first tax block and the second charges block.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges06 is row Count-20, the row whose column 34 alstCustomer_SelIndexChanged
                // may fill with the supplier discount.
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

                // The tax06 to tax10 description properties start with a lowercase letter. They
                // map to rows Count-14 to Count-10.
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

                // Subtotal row after the second tax block, above the last five charges.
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

                // The last three rows hold the final subtotal, the round-off and the bill amount,
                // in that order.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The round-off is taken as already computed in the grid. Nothing here adds it to
                // the subtotal.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception Ex)
            {
                // Same reporting pattern as every handler here: the message names the form, the
                // method, the exception text and its source, then it is shown in a box and written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Builds the string "ch,aperc,gperc,qtydesc,qtychr" for one summary row. The values come
        /// from columns 31, 5, 34 (parsed) and 2. Returns an empty string if any step throws, so
        /// callers get "" rather than an exception.
        /// </summary>
        string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is copied as text and not parsed. A null cell throws and makes the
                // result "".
                string ch = dataGridView1[31, intRow].Value.ToString();

                double aperc = 0;
                // Column 5 becomes 0 when the cell is null or empty. Otherwise it must parse as a
                // double.
                if (dataGridView1[5, intRow].Value == null || (dataGridView1[5, intRow].Value.ToString() == ""))
                { aperc = 0; }
                else
                { aperc = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()); }


                double gperc;
                string qty;
                // A null column-34 cell is treated as an empty quantity, which leads to gperc 0
                // and marker "#" below.
                if (dataGridView1[34, intRow].Value == null)
                { qty = ""; gperc = 0; }
                else
                { qty = dataGridView1[34, intRow].Value.ToString(); }

                // gperc is reset to 0 here whatever the branch above did. Column 2 must be
                // non-null or the whole call returns "".
                string ch2, qtychr, qtydesc = dataGridView1[2, intRow].Value.ToString(); qtychr = " "; gperc = 0;
                // A trailing *, x, X, % or = is taken as the marker and the number before it is
                // parsed. For example, "5%" gives qtychr "%" and gperc 5, and "3x" gives "x" and
                // 3.
                if (qty.Length > 1)
                {
                    ch2 = qty.Substring(qty.Length - 1, 1);
                    if (ch2 == "*" | ch2 == "x" | ch2 == "X" | ch2 == "%" | ch2 == "=")
                    {
                        qtychr = ch2;
                        gperc = double.Parse(qty.Substring(0, qty.Length - 1));
                    }
                    else
                    {
                        // With no marker, the whole text is parsed and "#" is used. For example, a
                        // discount of 2.5 written by supplier selection becomes "2.5", whose last
                        // character "5" is no marker, giving gperc 2.5 and "#".
                        qtychr = "#";
                        gperc = double.Parse(qty.ToString());
                    }
                }
                else if (qty.Length == 1)
                {
                    // A single character must be a digit. A lone "%" or "x" makes double.Parse
                    // throw, so the method returns "".
                    gperc = double.Parse(qty);
                    qtychr = "#";
                }
                else
                {
                    // Empty quantity: rate 0 with the default marker.
                    gperc = 0;
                    qtychr = "#";
                }

                // The doubles are turned into text with the current culture. With aperc 0, column
                // 31 "P", quantity "5%" and description "Freight", the result is
                // "P,0,5,Freight,%".
                string value = ch + "," + aperc + "," + gperc + "," + qtydesc + "," + qtychr;

                return value;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An empty string goes into the invoice's Perc field, which tells a failed row
                // apart from one whose rate is 0.
                return "";
            }
        }
        #endregion


        #region Event
        /// <summary>
        /// On load, logs a start entry, applies the shared theme, then applies the current user's
        /// rights to the form's controls, and logs the end.
        /// </summary>
        private void frmPurchaseZALDANONew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme is applied before the user rights, so the rights step acts on controls
                // that are already styled.
                AmiTheme2016.ApplyTheme(this);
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

        #region List Event

        /// <summary>
        /// Places the supplier picker relative to the gbWork group box and limits it to the
        /// supplier account group of company MyCmp2.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {

                // Offsets are added to gbWork's location, so the picker follows the group box if
                // the layout moves.
                alstCustomer.X_Axis = this.gbWork.Location.X + 120;
                alstCustomer.Y_Axis = this.gbWork.Location.Y + 90;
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
        /// When a supplier with a positive id is chosen, loads its account and copies the first
        /// agent, transport, city and credit days into the form. An id of 0 or less leaves every
        /// field as it is.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
                    
            try
            {
                Int64 AccId = alstCustomer.SelId;
                if (AccId > 0)
                {
                    ABM6_Account.Account Ac = new ABM6_Account.Account();
                    Ac = Program.ObjAccountDL.ReadAccountNew(AccId);
                    // The agent id goes through ToString and int.Parse, so it must fit an int. If
                    // it doesn't, the catch stops the copy before the transport, city and
                    // credit-day fields are set.
                    alstAgent.SelId = int.Parse(Ac.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = Ac.AccDetails.AgentName1;
                    txtTransport.Text = Ac.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = Ac.AccDetails.City__AD_City;
                    txtpymtdays.Text = Ac.AccDetails.creditDays__AD_CreditDays.ToString();

                    double Discount = Ac.AccDetails.Discount__AD_Discount;
                    // The discount is used only when the company INI key
                    // PurchaseInvoiceNew/SuppDiscoutFlag is exactly "T". The default "F" leaves
                    // the grid unchanged.
                    string SuppDiscoutFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (SuppDiscoutFlag == "T")
                    {
                        // Writes into column 34 of the Charges06 row, the quantity column that
                        // SetChargesPerc parses. For example, 2.5 later becomes gperc 2.5 with
                        // marker "#".
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Discount;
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
        /// Places and sizes the agent picker and reloads its items on each show from the accounts
        /// in the supplier-agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                //FillAgent
                alstAgent.X_Axis = this.gbWork.Location.X + 650;
                alstAgent.Y_Axis = this.gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // The list is fetched again every time it is shown, so new agent accounts appear
                // without reopening the form.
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
        /// Fills the design picker from keyword list 1. Each keyword becomes one item showing its
        /// value and carrying its id.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> KL = new List<ABM6_Item.Keyword>();
                KL = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> LstKryval = new List<AmisysItem>();
                // The order of KL is kept, so the picker shows keywords in the order FillList
                // returns them.
                for (int i = 0; i < KL.Count; i++)
                {
                    LstKryval.Add(new AmisysItem(KL[i].KeyValue__Z_KeyValue, KL[i].Id__Z_Id));
                }

                alstDesign.Items = LstKryval;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the current item through SetAddItemNew. It then moves focus to the control named by
        /// the Purchase/AddItemFocus INI key: "Item" for the item picker, "Barcode" for the barcode
        /// box, and anything else, including the default "Group", for the group combo.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                // Focus moves only after the item has been added. If SetAddItemNew throws, the
                // catch skips the focus change.
                SetAddItemNew();


                //Focus
                string AddItemFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Purchase", "AddItemFocus", "Group");
                if (AddItemFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (AddItemFocus == "Barcode")
                {
                    txtBarCode.Focus();
                }
                else
                {
                    cmbGroup.Focus();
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
        /// Implements Validation BeforeSave
        /// </summary>
        /// <returns> Returns whether validation successful or not. </returns> 

        private Boolean Validate_Entry()
        {
            try
            {
                // The checks do not stop at the first failure. Each one that fails shows its own
                // message and takes focus, so focus ends on the last failing control and the
                // result is false if any check failed.
                bool isValid = true;

                Int64 intAccId = alstCustomer.SelId;
                string strPurInvNo = txtPurchaseInvNo.Text.ToString();
                // Checks the picker's displayed text, not SelId, so a cleared text fails even if
                // an id is still held.
                if ((alstCustomer.SelText == ""))
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    isValid = false;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    isValid = false;
                }

                // Looks for another record with the same supplier, supplier reference and prefix.
                // ItemId is passed along so the data layer can match it against the record being
                // edited.
                bool DuplicateRec = ObjPurchaseDL.IsDuplicate_Record(intAccId, strPurInvNo, txtPrefix.Text.ToString(), ItemId);
                if (DuplicateRec)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    isValid = false;
                }

                // The invoice number must be a whole number. Empty or non-numeric text throws
                // here, and the catch returns false after showing the error, without running the
                // invoice-number check.
                int invnumber =Convert.ToInt32( txtInvNo.Text.ToString());
                // Looks for the same prefix, suffix and number on another voucher. GvId is passed
                // as the current voucher id.
                bool DuplicateInvRec = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), invnumber, GvId);
                if (DuplicateInvRec)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    isValid = false;
                }

                return isValid;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception during validation counts as failure, so the save should not go
                // ahead.
                return false;
            }
        }

        #endregion

    }
}

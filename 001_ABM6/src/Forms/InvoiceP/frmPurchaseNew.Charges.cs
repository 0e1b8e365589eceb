/*
 * Copies the charge, tax and total rows at the bottom of dataGridView1 into ObjInvoice, and
 * handles the form's load, lookup-list and button events. SetChargesAndTotal reads the last 33
 * grid rows by their distance from Rows.Count, so the grid must already hold those rows in a fixed
 * order before it runs. For each charge or tax row it calls SetChargesPerc, which packs that row's
 * id, percent, entered amount, operator and code cells into one comma-separated string. Choosing a
 * supplier fills the agent, transport, city and credit-day fields, and can write the supplier's
 * discount into the same row that SetChargesAndTotal later reads as the sixth charge. Every
 * handler catches its own exceptions, builds the same LogMessage text, shows it in a message box
 * and then writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNew : System.Windows.Forms.Form
    {
        #region
        /// <summary>
        /// Reads the 33 rows from Rows.Count - 33 to Rows.Count - 1 in fixed roles: a total, five
        /// charges, a total, five taxes, a total, five charges, a total, five taxes, a total, five
        /// charges, a total, round-off and bill amount. Column 3 gives each description and column
        /// 35 each amount. If the grid has fewer than 33 rows, or a cell read here is null, the
        /// first failing read jumps to the catch, and every ObjInvoice field after that point keeps
        /// its previous value.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // Description cells are never null-checked, so each charge or tax row needs a
                // value in column 3 even when the row is unused.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc fields receive the packed string from SetChargesPerc, not a number, for
                // example "4,18,5,A,%". If that row fails to parse, they receive an empty string.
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

                // From this row onward no amount is null-guarded. The second total must already
                // have a value in column 35 when this method runs.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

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

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // Taxes 4 and 5 skip the null check that taxes 1 to 3 have, so an empty amount
                // cell here ends the copy.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Row Rows.Count - 20 is the same row whose column 34 alstCustomer_SelIndexChanged
                // can fill with the supplier discount. SetChargesPerc therefore packs that
                // discount into Charges06Perc.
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

                // The last three rows are read only from column 35. No description or
                // SetChargesPerc call is made for the sixth total, the round-off or the bill
                // amount.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());


            }
            catch (Exception ex)
            {
                // The message names the form, the method, the exception text and its source.
                // MessageBox.Show is modal, so the log entry is written only after the user closes
                // the box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "id,percent,amount,code,operator" for one grid row, reading column 31 as the id,
        /// 5 as the percent, 34 as the entered amount text and 2 as the code. Example: id "4",
        /// percent "18", amount text "5%" and code "A" give "4,18,5,A,%". Any exception shows and
        /// logs the message and returns an empty string.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read without a null check. A null in either makes the whole
                // row return an empty string through the catch.
                string ChrgTaxId = dataGridView1[31, intRow].Value.ToString();

                double Per;
                // A null or empty percent cell counts as 0. Other non-numeric text throws and ends
                // in the catch.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                    Per = 0;
                else
                    Per = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double Amt;
                string strAmt;

                // A null amount cell becomes an empty string, so it falls into the last branch
                // below and gives amount 0 with operator "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strAmt = "";
                    Amt = 0;
                }

                else
                    strAmt = dataGridView1[34, intRow].Value.ToString();
                string PM;

                string CD = dataGridView1[2, intRow].Value.ToString();
                // Both values are reset here, so every branch below sets the operator and amount
                // it returns.
                PM = " ";
                Amt = 0;
                // With two or more characters, the last character is checked against *, x, X, %
                // and =. If it is one of these, it becomes the operator and the rest is parsed as
                // the amount, so "2.5x" gives amount 2.5 and operator "x".
                if (strAmt.Length > 1)
                {
                    string strPM = strAmt.Substring(strAmt.Length - 1, 1);
                    if (strPM == "*" | strPM == "x" | strPM == "X" | strPM == "%" | strPM == "=")
                    {
                        PM = strPM;
                        Amt = double.Parse(strAmt.Substring(0, strAmt.Length - 1));
                    }
                    else
                    {
                        // If the last character is not an operator, the whole text is parsed and
                        // the operator is "#", so "12.5" gives 12.5 and "#". Text such as "5a"
                        // makes double.Parse throw and the method returns "".
                        PM = "#";
                        Amt = double.Parse(strAmt.ToString());
                    }
                }
                else if (strAmt.Length == 1)
                {
                    // A single character must be a digit. A lone operator such as "%" reaches
                    // double.Parse, throws, and returns an empty string.
                    Amt = double.Parse(strAmt);
                    PM = "#";
                }
                else
                {
                    Amt = 0;
                    PM = "#";
                }

                // The numbers are joined with the default double-to-string conversion, so 18.0
                // appears as "18" and 2.5 as "2.5" under the current culture settings.
                string strVarData = ChrgTaxId + "," +
                                        Per + "," +
                                        Amt + "," +
                                        CD + "," +
                                        PM;

                return strVarData;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        #endregion
        /// <summary>
        /// Applies the theme and then the user-rights setup to the form, writing a start entry with
        /// WriteFormLog and an end entry with WriteLog. The end entry is written only if both calls
        /// succeed.
        /// </summary>
        private void frmPurchaseNew_Load(object sender, EventArgs e)
        {
            try
            {                
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                Weldano.AmiTheme2016.ApplyTheme(this);                
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the supplier list at a fixed offset from the gbWork group box, then gives it
        /// Program.MyCmp2 and the supplier group number as a string. This method does not load any
        /// items.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces the unit combo's items with every unit from ReadAll, each holding the unit text
        /// and its id. It selects the first one by text. If the list is empty, the combo is left
        /// cleared and its text is unchanged.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> FillLst = new List<ABM6_Item.UnitMaster>();
                // The new list made just above is replaced by the result of ReadAll. If ReadAll
                // returns null, Count throws and the catch reports it.
                FillLst = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (FillLst.Count > 0)
                {
                    for (int i = 0; i < FillLst.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(FillLst[i].Unit__UM_Unit.ToString(), FillLst[i].UnitID__UM_Id));
                    }
                    // Only the Text property is set, using the first item's ToString.
                    // SelectedIndex is not changed.
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when a supplier is picked. It loads the account row and copies the agent,
        /// transport, city and credit days into the form. Only a SelId greater than 0 is handled,
        /// so 0 or a negative id leaves the form as it is.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long sCustCode = alstCustomer.SelId;
                if (sCustCode > 0)
                {
                    DataTable AccountDt = new DataTable();
                    string Discount = "";
                    // AccountDt is filled through the ref parameter. If no row comes back, the
                    // fields keep their current values and Discount stays "".
                    Program.ObjAccountDL.ReadAccountNew_DataTable(sCustCode, ref AccountDt);

                    if (AccountDt.Rows.Count > 0)
                    {
                        // Int32.Parse throws on an empty or non-numeric agent id. In that case the
                        // agent, transport, city and credit-day fields are not filled and the
                        // discount step is skipped.
                        alstAgent.SelId = Int32.Parse(AccountDt.Rows[0]["AD_AgentId1"].ToString());
                        alstAgent.SelText = AccountDt.Rows[0]["SubAgent"].ToString();
                        txtTransport.Text = AccountDt.Rows[0]["AD_Transport"].ToString();
                        txtCity.Text = AccountDt.Rows[0]["AD_City"].ToString();
                        txtpymtdays.Text = AccountDt.Rows[0]["AD_CreditDays"].ToString();
                        Discount = AccountDt.Rows[0]["AD_Discount"].ToString();
                    }

                    // The flag is read from the company INI file with "F" as the fallback, and
                    // only the exact value "T" turns the discount copy on.
                    string SuppDiscoutFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (SuppDiscoutFlag == "T")
                    {
                        // Writes the discount into column 34 of the row SetChargesPerc later packs
                        // as the sixth charge. If no account row was found, Discount is "" and
                        // this clears that cell, which SetChargesPerc then reads as amount 0 with
                        // operator "#".
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Discount;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the agent list to the right of and slightly above gbWork at a fixed 300 by 350
        /// size. It loads the accounts in the supplier-agent group each time the list opens.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the design list on each opening from FillList(1), using each keyword's value as
        /// the text and its id as the item id.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> FillKeyWord = new List<ABM6_Item.Keyword>();
                FillKeyWord = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> tblList = new List<Weldano.AmisysItem>();
                for (int i = 0; i < FillKeyWord.Count; i++)
                {
                    tblList.Add(new Weldano.AmisysItem(FillKeyWord[i].KeyValue__Z_KeyValue, FillKeyWord[i].Id__Z_Id));
                }
                alstDesign.Items = tblList;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from SetAddItemNew that it does not handle itself is shown and
                // logged here, so the click never lets an exception escape.
                SetAddItemNew();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Copies the purchase invoice grid's fixed footer rows (charges, taxes, subtotals, round-off and
 * bill amount) into the shared ObjInvoice object, and runs the form's load step, supplier, agent
 * and design pick lists, the add button and entry validation. SetChargesAndTotal locates each
 * footer row by its offset from the grid's last row and calls SetChargesPerc once per charge or
 * tax row to turn that row's cells into one comma-joined string. Picking a supplier can write a
 * discount into column 34 of the row that SetChargesPerc later parses for Charges06. Each method
 * catches its own exceptions, builds the shared LogMessage, shows it and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using IxveRix.DataLayer;
using IxveRix.Defination;
using ClassLibrary1;
using Weldano;
using System.Reflection;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMATNew : Form
    {
        /// <summary>
        /// Reads the last 33 grid rows in a fixed order: Rows.Count - 33 holds TotalAmt01, then
        /// five charges, a subtotal, five taxes, a subtotal, five charges, a subtotal, five taxes,
        /// a subtotal, five charges, TotalAmt06, round-off and finally the bill amount in the last
        /// row. With 40 rows, TotalAmt01 is row 7 and BillAmt is row 39. Descriptions come from
        /// column 3 and amounts from column 35, so adding or removing a footer row shifts every
        /// offset here.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
         
                // An empty total cell is stored as 0 rather than converted.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Each charge row gives three fields: the column 3 text, the packed string from
                // SetChargesPerc for the same row, and the column 35 amount, which falls back to 0
                // when the cell is null.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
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

                // This subtotal is converted directly, so its cell must hold a number; a null or
                // non-numeric value throws and ends the copy in the catch block.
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
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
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
                // From Tax04 onward, amounts are converted without a null fallback, so these cells
                // must be filled before this method runs.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());


                // Third subtotal row, sitting between taxes 1-5 and charges 6-10.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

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

                // Fourth subtotal, after charges 6-10 and before taxes 6-10.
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

                // Fifth subtotal, after taxes 6-10 and before charges 11-15.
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

                // The last three rows are fixed: TotalAmt06, then round-off, then the bill amount
                // in the grid's final row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // An exception stops the copy part way, so fields assigned before the failing row
                // keep their new values while later ones keep whatever they held before.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Packs one grid row into "description,base,value,type text,sign". The description comes
        /// from column 31, the base amount from column 5, the type text from column 2, and the
        /// value and sign from the entry in column 34. A trailing *, x, X, % or = on that entry
        /// becomes the sign; any other entry gets the sign "#". Returns "" when any step throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is converted with ToString directly, so a null there throws and the
                // method returns "".
                string ChargesDesc = dataGridView1[31, intRow].Value.ToString();
                double BaseAmount; // Base Amount
                // A null or empty base cell counts as 0.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    BaseAmount = 0;
                }
                else
                {
                    BaseAmount = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                
                double ChargesVal;
                string ChargesType;

                // A null entry becomes an empty string, which takes the final branch below and
                // yields value 0 with sign "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    ChargesType = "";
                    ChargesVal = 0;

                }
                else
                {
                    ChargesType = dataGridView1[34, intRow].Value.ToString();


                }

                string sign;
                string ChargesTypeTxt;
                ChargesTypeTxt = dataGridView1[2, intRow].Value.ToString();
                // ChargesVal is reset here, so the value set in the null branch above has no
                // effect on the result.
                sign = " "; ChargesVal = 0;

                // Only entries of two or more characters are checked for a sign suffix. "18%"
                // gives sign "%" and value 18, and "2x" gives sign "x" and value 2.
                if (ChargesType.Length > 1)
                {
                    string lastChar;
                    lastChar = ChargesType.Substring(ChargesType.Length - 1, 1);

                    // The non-short-circuit | evaluates every comparison; with plain string
                    // equality this yields the same result as ||.
                    if (lastChar == "*" | lastChar == "x" | lastChar == "X" | lastChar == "%" | lastChar == "=")
                    {

                        sign = lastChar;
                        ChargesVal = double.Parse(ChargesType.Substring(0, ChargesType.Length - 1));
                    }
                    else
                    {
                        // No recognised suffix, so the whole entry is parsed: "250" gives value
                        // 250 and sign "#". A non-numeric entry such as "ab" throws and the method
                        // returns "".
                        sign = "#";
                        ChargesVal = double.Parse(ChargesType.ToString());
                    }

                }
                else if (ChargesType.Length == 1)
                {
                    // A single character is parsed as a number with sign "#", so "5" gives 5,
                    // while a lone "%" fails to parse and the method returns "".
                    ChargesVal = double.Parse(ChargesType);
                    sign = "#";
                }
                else
                {
                    // Empty entry: value 0, sign "#".
                    ChargesVal = 0;
                    sign = "#";
                }

                string str;
                // For description "Freight", base 1000, entry "18%" and type text "P", the result
                // is "Freight,1000,18,P,%". The numbers are formatted with the current culture, so
                // a culture that uses a comma as the decimal mark adds extra commas to the string.
                str = ChargesDesc + "," + BaseAmount + "," + ChargesVal + "," + ChargesTypeTxt + "," + sign + "";
                return str;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The empty string is returned to the caller, which stores it as that row's Perc
                // field.
                return "";
            }
        }
        /// <summary>
        /// Logs the start, applies the theme to every control, applies the current user's rights to
        /// the form, then logs the end.
        /// </summary>
        private void frmPurchaseMATNew_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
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
        
        #region "Customer List"
        /// <summary>
        /// Prepares the supplier pop-up before it opens: it is placed 120 and 90 pixels from
        /// gbWork's corner and given the company and the supplier group number, which limits the
        /// list to that group.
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
        /// Runs after a supplier is picked. A SelId of 0 or less is ignored. Otherwise the account
        /// is read, and its agent, transport, city and credit days fill the matching controls.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long CustomerId = alstCustomer.SelId;
                if (CustomerId > 0)
                {
                    ABM6_Account.Account data = new ABM6_Account.Account();
                    data = Program.ObjAccountDL.ReadAccountNew(CustomerId);

                    // The agent id is converted through its string form, so a value that does not
                    // parse as an int throws and the remaining fields are left unfilled.
                    alstAgent.SelId = int.Parse(data.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = data.AccDetails.AgentName1;

                    txtTransport.Text = data.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = data.AccDetails.City__AD_City;

                    txtpymtdays.Text = data.AccDetails.creditDays__AD_CreditDays.ToString();
                    double suppliedDiscount = data.AccDetails.Discount__AD_Discount;

                    string ReadData;
                    // The company INI flag defaults to "F", so the supplier discount is copied
                    // only when the key is set to "T".
                    ReadData = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");
                    if (ReadData == "T")
                    {
                        // Rows.Count - 20 is the Charges06 row read by SetChargesAndTotal, and
                        // column 34 is the entry SetChargesPerc parses. A discount of 5 or 2.5 has
                        // no suffix there, so it is packed with sign "#".
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = suppliedDiscount;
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
        #endregion

        #region "Agent List"
        /// <summary>
        /// Places the agent pop-up 650 pixels right of and 10 pixels above gbWork, sizes it to 300
        /// by 350, and loads the accounts in the supplier-agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try {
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
        #endregion

        /// <summary>
        /// Builds the design pop-up list from keyword list 1, pairing each keyword's text with its
        /// Id. The list is rebuilt each time it is shown, so keyword changes appear on the next
        /// open.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> Iuom = new List<ABM6_Item.Keyword>();
                
                Iuom = Program.ObjKeywordDL.FillList(1);

                List<Weldano.AmisysItem> lstItm = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Iuom.Count; i++)
                {
                    lstItm.Add(new Weldano.AmisysItem(Iuom[i].KeyValue__Z_KeyValue, Iuom[i].Id__Z_Id));
                }
                alstDesign.Items = lstItm;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Delegates to SetAddItemNew; any exception it raises is shown and logged here.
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
        /// <summary>
        /// Runs every check without stopping at the first failure, so several warnings can appear
        /// in a row and focus ends on the last failing control. Returns false if any check fails or
        /// anything throws.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool pblnResult = true;
                long id = alstCustomer.SelId;

                string PurchaseInvNo = txtPurchaseInvNo.Text.ToString();

                // Only an empty supplier text fails; the duplicate checks below still run with
                // whatever SelId holds.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    pblnResult = false;
                }
                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    pblnResult = false;                
                }


                // Looks up an existing purchase with the same supplier, supplier reference and
                // prefix, passing ItemId as the last argument.
                bool Result = ObjPurchaseDL.IsDuplicate_Record(id, PurchaseInvNo, txtPrefix.Text.ToString(), ItemId);
                if (Result == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    pblnResult = false;
                    
                }

                // The invoice number must parse as an int; an empty or non-numeric value throws,
                // the error is shown, and validation returns false.
                int InvNum= Convert.ToInt32(txtInvNo.Text.ToString());
               bool ResultInvoiceNum = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNum, GvId);
                if (ResultInvoiceNum == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    pblnResult = false;

                }

                // True only when every check above passed.
                return pblnResult;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception counts as failed validation, so the entry is not accepted.
                return false;
            }
        }


    }
}

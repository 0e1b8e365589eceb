/*
 * Copies the invoice grid's fixed footer of charges, taxes, subtotals, round-off and bill amount
 * into ObjInvoice, and handles the form's lookup lists and the adding of item rows.
 * SetChargesAndTotal reads the last 33 grid rows by their distance from the end. For each charge
 * or tax row it calls SetChargesPerc, which packs that row's percentage settings into one
 * comma-separated string. Choosing a customer fills agent, transport, city and credit days, and
 * can write the customer's discount into the grid. Adding an item goes either through
 * SetAddItemNew or, for a direct dyeing sale, through a modal pending-roll dialog whose chosen
 * rows Fillgv_FromPendingRoll inserts into the grid. Every method here except Set_Existing_Value
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Voucher;
using ABM6_Attendence;
using Weldano;
using Microsoft.Office.Interop;
using System.Data.SqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMILEVIANew : Form
    {
        #region SetChargesAndTotal Function
        /// <summary>
        /// The grid's last 33 rows form a footer in a fixed order, addressed as Rows.Count minus an
        /// offset: 33 is the first subtotal, 32 to 28 charges 1 to 5, 27 the second subtotal, 26 to
        /// 22 taxes 1 to 5, 21 the third subtotal, 20 to 16 charges 6 to 10, 15 the fourth
        /// subtotal, 14 to 10 taxes 6 to 10, 9 the fifth subtotal, 8 to 4 charges 11 to 15, 3 the
        /// sixth subtotal, 2 the round-off and 1 the bill amount. Column 3 holds each row's
        /// description and column 35 its amount. With 40 rows, the first subtotal is row 7 and the
        /// bill amount is row 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // A grid with fewer than 33 rows gives a negative index here, which throws into
                // the catch before any field is set.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Descriptions call ToString on the cell value directly, so each footer row needs
                // a non-null column 3 value.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field receives the packed string from SetChargesPerc, not a
                // number; if that call fails it returns an empty string and this method carries
                // on.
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
                

                // From here on most amount cells are read without a null check. A null Value
                // throws and the catch reports it; fields assigned before that point keep their
                // new values, and the later ones keep whatever they held before.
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

                
                // The sixth charge row, Rows.Count - 20, is the row whose column 34
                // alstCustomer_SelIndexChanged fills with the customer's discount, so that
                // discount reaches ObjInvoice through the packed string built here.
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

                // The last three rows give the closing subtotal, the round-off and the bill
                // amount, and the bill amount is always taken from the grid's final row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // The log line joins the form name, this method's name from reflection, the
                // exception message and its source; the same text is shown to the user and written
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SetChargesPerc Function
        /// <summary>
        /// Packs one grid row's charge settings into the text D,A,P,F,M. D is column 31, A is the
        /// column 5 amount (0 when that cell is null or empty), P is the percentage number from
        /// column 34, F is column 2 and M is a mode character. Returns an empty string when any
        /// step throws, after showing and logging the error.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 and column 2 are read with ToString straight away, so a null in either
                // ends in the catch and the empty result.
                string strDisp = dataGridView1[31, intRow].Value.ToString();
                double txtAmount;
                double txtPerc1;

                // An empty or null amount cell counts as 0; any other text must parse as a number.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    txtAmount = 0;
                }
                else
                {
                    txtAmount = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                #region Discount Perc
                string strPerc;
                // A null percentage cell is treated as an empty string, which falls into the last
                // branch below and gives 0 with mode #.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPerc = "";
                    txtPerc1 = 0;
                }
                else
                {
                    strPerc = dataGridView1[34, intRow].Value.ToString();
                }
                string txtPercent;
                string frm = dataGridView1[2, intRow].Value.ToString();
                txtPercent = " ";
                txtPerc1 = 0;
                string Secured;
                // With two or more characters, the last one decides the mode. One of *, x, X, % or
                // = is kept as the mode and the rest is parsed, so "5%" gives 5 and %, and "2.5x"
                // gives 2.5 and x. Anything else is parsed whole with mode #, so "12.5" gives 12.5
                // and #.
                if (strPerc.Length > 1)
                {
                    Secured = strPerc.Substring(strPerc.Length - 1, 1);
                    if ((Secured == "*") | (Secured == "x") | (Secured == "X") | (Secured == "%") | (Secured == "="))
                    {
                        txtPercent = Secured;
                        // A suffix with no number before it, such as "%%", makes double.Parse
                        // throw, and the method returns an empty string.
                        txtPerc1 = double.Parse(strPerc.Substring(0, strPerc.Length - 1));
                    }
                    else
                    {
                        txtPercent = "#";
                        txtPerc1 = double.Parse(strPerc.ToString());
                    }
                }
                else if (strPerc.Length == 1)
                {
                    // A single character is always parsed as a number, so a lone "%" throws
                    // instead of being read as a mode.
                    txtPerc1 = double.Parse(strPerc);
                    txtPercent = "#";
                }
                else
                {
                    // Empty text gives 0 with mode #.
                    txtPerc1 = 0;
                    txtPercent = "#";
                }
                #endregion

                // Numbers are joined in their default string form. For column 31 D, amount 150,
                // percentage text "5%" and column 2 G, the result is "D,150,5,G,%".
                string strSet = strDisp + "," + txtAmount + "," + txtPerc1 + "," + frm + "," + txtPercent;
                return strSet;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        #endregion

        #region Form Functions

        #region Form_Load
        /// <summary>
        /// At form load it logs the start, applies the form theme, passes the form and
        /// Program.LstUserRights to UserStatus, then logs the end.
        /// </summary>
        private void frmInvoiceMILEVIANew_Load(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region AlstCustomer Show List
        /// <summary>
        /// Prepares the customer lookup: places it 120 right of and 90 below the gbWork group box's
        /// top-left corner, and gives it the company object and the customer group number to list.
        /// </summary>
        void alstCustomer_ShowList()
        {
            try
            {
                this.alstCustomer.X_Axis = this.gbWork.Location.X + 120; this.alstCustomer.Y_Axis = this.gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                this.alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region AlstCustomer SelIndexChanged
        /// <summary>
        /// When a customer is chosen, reads that account and copies its first agent, transport,
        /// city and credit days onto the form. A SelId of 0 or below does nothing.
        /// </summary>
        void alstCustomer_SelIndexChanged()
        {
            try
            {
                long SelTranNo = alstCustomer.SelId;
                if (SelTranNo > 0)
                {
                    ABM6_Account.Account AccountDesc = new ABM6_Account.Account();
                    AccountDesc = Program.ObjAccountDL.ReadAccountNew(SelTranNo);
                    alstAgent.SelId = int.Parse(AccountDesc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = AccountDesc.AccDetails.AgentName1;
                    txtTransport.Text = AccountDesc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = AccountDesc.AccDetails.City__AD_City;
                    txtpymtdays.Text = AccountDesc.AccDetails.creditDays__AD_CreditDays.ToString();

                    double SuppDiscount = AccountDesc.AccDetails.Discount__AD_Discount;
                    // The company INI setting SuppDiscoutFlag in section SalesInvoiceNew defaults
                    // to F when absent; only the exact text T copies the discount.
                    string strretval = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SuppDiscoutFlag", "F");
                    if (strretval == "T")
                    {
                        // Writes into column 34 of the sixth charge row, which is the cell
                        // SetChargesPerc reads as the percentage. A plain number such as 5 is then
                        // read with mode #.
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = SuppDiscount;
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

        #region alstAgent ShowList
        /// <summary>
        /// Places the agent lookup 650 right of and 10 above gbWork's corner at 300 by 350, and
        /// reloads its items with the agent group's accounts each time it is shown.
        /// </summary>
        void alstAgent_ShowList()
        {
            try
            {
                this.alstAgent.X_Axis = this.gbWork.Location.X + 650;
                this.alstAgent.Y_Axis = this.gbWork.Location.Y - 10;
                this.alstAgent.W_Width = 300;
                this.alstAgent.H_Height = 350;
                this.alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstDesign ShowList
        /// <summary>
        /// Rebuilds the design lookup from the keyword list FillList returns for 1, passing each
        /// keyword's value and id to a new list item; the old items are replaced every time.
        /// </summary>
        void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> lst = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    lst.Add(new Weldano.AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].Id__Z_Id));
                }
                alstDesign.Items = lst;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnAdd_Click
        /// <summary>
        /// Adds the selected item. With no item selected it shows a message, focuses the item
        /// lookup and stops. An ordinary sale goes to SetAddItemNew; a direct dyeing sale opens the
        /// pending-roll dialog modally and inserts the rolls it returns.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstItem.Focus();
                    return;
                }
                if (chkDirectDyeingsale.Checked==false)
                {
                    SetAddItemNew();
                }
                else
                {
                    ABM_6.Forms.Process.frmPendinRollMILEVIA ObjPending = new Forms.Process.frmPendinRollMILEVIA();
                    ObjPending.ItemId = alstItem.SelId;
                    // GvId is passed only when editing, so for a new invoice the dialog keeps its
                    // own initial value.
                    if (SaveFlag == "Edit") { ObjPending.GvId = GvId; }
                    ObjPending.InvoiceFlag = "I";
                    ObjPending.ItemName = alstItem.SelText;
                    ObjPending.SaveFlag = SaveFlag;
                    ObjPending.InvoiceNo = txtInvNo.Text.ToString();
                    // Must run before the next line: it rebuilds TemplstPendingInvoiceTran from
                    // the grid so the dialog receives the rows already on this invoice.
                    Set_Existing_Value();
                    ObjPending.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;
                    ObjPending.ShowDialog();
                    // Only a CancelFlag of N takes the dialog's list; any other value leaves the
                    // grid and lstPendingInvoiceTran unchanged.
                    if (ObjPending.CancelFlag == "N")
                    {
                        lstPendingInvoiceTran = ObjPending.ObjlstInvoiceTran;
                        Fillgv_FromPendingRoll(lstPendingInvoiceTran);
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
        public void Set_Existing_Value()
        {
            TemplstPendingInvoiceTran = new List<ABM6_Invoice.Defination.JobworkTransaction>();
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    ABM6_Invoice.Defination.JobworkTransaction TemplstPendingInvoice = new ABM6_Invoice.Defination.JobworkTransaction();
                    // Column 9 is read back as Id; Fillgv_FromPendingRoll fills that cell with the
                    // reference id.
                    TemplstPendingInvoice.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                    TemplstPendingInvoice.Id__IT_Id = Convert.ToInt64(dataGridView1[9, i].Value.ToString());
                    TemplstPendingInvoice.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                    TemplstPendingInvoice.ItemName = dataGridView1[5, i].Value.ToString();
                    TemplstPendingInvoice.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                    TemplstPendingInvoice.Extra1__IT_Extra1 = dataGridView1[24, i].Value.ToString();
                   
                    TemplstPendingInvoiceTran.Add(TemplstPendingInvoice);
                }
            }
        }
        /// <summary>
        /// Inserts one grid row per returned pending-roll entry, directly after the rows already
        /// marked I, and rebuilds PurchaseIds as the comma-joined reference ids of the given
        /// entries.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<ABM6_Invoice.Defination.JobworkTransaction> ObjlstInvoiceTran)
        {
            try
            {
                PurchaseIds = "";
                int j = 1;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Rows with a null column 10 are skipped here instead of throwing.
                    if (dataGridView1[10, i].Value != null)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        { j += 1; }
                    }
                }
                for (int i = 0; i < ObjlstInvoiceTran.Count; i++)
                {
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[i].RefId__IT_refId.ToString() + ",";
                    dataGridView1.Rows.Insert(j, 1);
                    // Column 0 numbers the rows of this call from 1.
                    dataGridView1[0, j].Value = i + 1;
                    dataGridView1[1, j].Value = 0;
                    // Item group, group name, item id and item name come from the current item
                    // selection, so every row inserted by one call shares the same item.
                    dataGridView1[2, j].Value = alstItem.SelGroupId;
                    dataGridView1[3, j].Value = alstItem.SelGroup;
                    dataGridView1[4, j].Value = alstItem.SelId;
                    dataGridView1[5, j].Value = alstItem.SelText;
                    dataGridView1[8, j].Value = ObjlstInvoiceTran[i].SrNo__IT_SrNo.ToString();
                    dataGridView1[9, j].Value = ObjlstInvoiceTran[i].RefId__IT_refId.ToString();
                    dataGridView1[10, j].Value = "I";
                    dataGridView1[28,j].Value="1";

                    // The entry's cut goes into column 29, which Set_Existing_Value reads back as
                    // pieces.
                    dataGridView1[29, j].Value = ObjlstInvoiceTran[i].Cut__IT_Cut;
                    dataGridView1[24, j].Value = ObjlstInvoiceTran[i].Extra1__IT_Extra1;
                    dataGridView1[34, j].Value = ObjlstInvoiceTran[i].Rate__IT_Rate;
                    dataGridView1[31, j].Value="K";
                   
                    j++;
                }
                // The trailing comma is cut off, so reference ids 11 and 12 give "11,12"; with no
                // entries the text stays empty.
                if (PurchaseIds.Length > 0)
                { PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}

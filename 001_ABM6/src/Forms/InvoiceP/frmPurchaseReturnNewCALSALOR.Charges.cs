/*
 * Copies the fixed block of summary rows at the bottom of dataGridView1 into ObjInvoice, and wires
 * the form's lookup lists, load step and add-item button. SetChargesAndTotal counts back from the
 * grid's row count to 33 rows of totals, charges, taxes, round-off and bill amount. For each
 * charge or tax row it takes the description from column 3 and the amount from column 35, and
 * calls SetChargesPerc to pack the rate cells into one comma-separated string. Choosing a supplier
 * fills the header fields, may put the supplier discount into one charge row, and lists that
 * supplier's pending references in DataGridView2. btnAdd_Click opens a modal pending-material
 * dialog and refills the grid from its result only when the dialog is confirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Account;
using Weldano;
using ABM6_Item.Defination;
using ABM6_Quote.Defination;
using CrystalDecisions.Shared;
using System.Diagnostics;
using System.Reflection;
using ABM6_reference;
using ClassLibrary1;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewCALSALOR : Form
    {
        #region Setting the values from data grid to Objects by columns

        /// <summary>
        /// Each summary row is found by subtracting an offset from dataGridView1.Rows.Count, so
        /// these rows must always be the last 33 in the grid. Offsets 33, 27, 21, 15, 9 and 3 are
        /// the six subtotals, 2 is round-off and 1 is the bill amount; the rest are five-row groups
        /// of charges and taxes. With 40 rows, Count-33 is index 7 and Count-1 is index 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The first exception stops the method. Fields assigned before it keep their new
            // values and later ones keep whatever ObjInvoice already held.
            try
            {
                #region Setting Charges

                // Only some amount cells are checked for null before conversion. An unchecked
                // empty cell throws, and the catch below reports it.
                if (dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString());


                // Count-32 to Count-28 are charges 1 to 5, read as description from column 3,
                // packed rate from SetChargesPerc and amount from column 35.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 32)].Value.ToString();
                // SetChargesPerc catches its own errors and returns an empty string, so a bad rate
                // cell does not stop this method.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 32)].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 31)].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 31);

                // A null amount cell is stored as 0 instead of being converted.
                if (dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 31)].Value.ToString());




                ObjInvoice.Charges03Desc__IM_Charges03Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 30)].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 30);

                if (dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 30)].Value.ToString());


                ObjInvoice.Charges04Desc__IM_Charges04Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 29)].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 29);

                if (dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 29)].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 28)].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 28);

                if (dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 28)].Value.ToString());


                // Count-27 holds the subtotal after charges 1 to 5.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 27)].Value.ToString());

                #endregion

                #region Setting Tax Charges
                // Count-26 to Count-22 are taxes 1 to 5, laid out in the same columns as the
                // charge rows.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 26)].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 26);

                if (dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 26)].Value.ToString());


                ObjInvoice.Tax02Desc__IM_Tax02Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 25)].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 25);

                if (dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 25)].Value.ToString());


                ObjInvoice.Tax03Des__IM_Tax03Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 24)].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 24);

                if (dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 24)].Value.ToString());


                ObjInvoice.Tax04Desc__IM_Tax04Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 23)].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 23);
                // Taxes 4 and 5 convert column 35 with no null check.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 23)].Value.ToString());


                ObjInvoice.Tax05Desc__IM_Tax05Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 22)].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 22)].Value.ToString());


                // Count-21 holds the subtotal after taxes 1 to 5.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 21)].Value.ToString());
                #endregion

                #region 2nd Roll Charges

                // Count-20 to Count-16 are charges 6 to 10. Count-20 is also the row that
                // alstCustomer_SelIndexChanged may fill with the supplier discount in column 34,
                // so that discount reaches Charges06Perc through SetChargesPerc.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 20)].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 20)].Value.ToString());


                ObjInvoice.Charges07Desc__IM_Charges07Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 19)].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 19)].Value.ToString());


                ObjInvoice.Charges08Desc__IM_Charges08Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 18)].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 18)].Value.ToString());


                ObjInvoice.Charges09Desc__IM_Charges09Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 17)].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 17)].Value.ToString());


                ObjInvoice.Charges10Desc__IM_Charges10Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 16)].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 16)].Value.ToString());


                // Count-15 holds the subtotal after charges 6 to 10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 15)].Value.ToString());


                // Count-14 to Count-10 are taxes 6 to 10. Their description properties start with
                // a lowercase "tax" on ObjInvoice.
                ObjInvoice.tax06Desc__IM_Tax06Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 14)].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 14);

                ObjInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 14)].Value.ToString());


                ObjInvoice.tax07Desc__IM_Tax07Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 13)].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 13)].Value.ToString());


                ObjInvoice.tax08Desc__IM_Tax08Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 12)].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 12)].Value.ToString());


                ObjInvoice.tax09Desc__IM_Tax09Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 11)].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 11)].Value.ToString());


                ObjInvoice.tax10Desc__IM_Tax10Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 10)].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 10)].Value.ToString());

                // Count-9 holds the subtotal after taxes 6 to 10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 9)].Value.ToString());
                #endregion

                #region 3rd Roll

                // Count-8 to Count-4 are charges 11 to 15, the last charge group before the final
                // totals.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 8)].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 8)].Value.ToString());


                ObjInvoice.Charges12Desc__IM_Charges12Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 7)].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 7)].Value.ToString());


                ObjInvoice.Charges13Desc__IM_Charges13Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 6)].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 6)].Value.ToString());


                ObjInvoice.Charges14Desc__IM_Charges14Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 5)].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 5)].Value.ToString());


                ObjInvoice.Charges15Desc__IM_Charges15Desc = this.dataGridView1[3, (this.dataGridView1.Rows.Count - 4)].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 4)].Value.ToString());


                // The last three rows are, in order, the subtotal after charges 11 to 15, the
                // round-off amount and the final bill amount.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 3)].Value.ToString());

                ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 2)].Value.ToString());

                ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(this.dataGridView1[35, (this.dataGridView1.Rows.Count - 1)].Value.ToString());

                #endregion
            }
            catch (Exception ex)
            {
                // Every catch in this form builds the same message from the form name, the current
                // method name obtained through reflection, and the exception's message and source.
                // It shows the message in a box and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs one summary row's rate data into "ChargesNo,PerOnTotal,Amount,Description,Flag".
        /// ChargesNo comes from column 31, PerOnTotal from column 5, Description from column 2, and
        /// Amount and Flag from the text in column 34. The parts are joined without escaping, so a
        /// comma inside ChargesNo or Description adds an extra separator.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // str starts as a single space but is always replaced from column 34 before it is
                // parsed.
                string ChargesNo, Description, ChargesFlag, str = " ";
                double PerOnTotal, intPerAmt = 0;

                ChargesNo = dataGridView1[31, intRow].Value.ToString();

                // An empty or null column 5 becomes 0, so the packed string always has a number in
                // its second field.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                    PerOnTotal = 0;
                else
                    PerOnTotal = System.Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                // A null column 34 becomes an empty string, which the length checks below treat as
                // amount 0 with flag "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    str = "";
                    intPerAmt = 0;
                }
                else
                    str = dataGridView1[34, intRow].Value.ToString();

                Description = dataGridView1[2, intRow].Value.ToString();


                // Text longer than one character may end in an operator character. For example,
                // "18%" gives amount 18 and flag "%", and "2.5x" gives amount 2.5 and flag "x".
                if (str.Length > 1)
                {
                    String strType = str.Substring(str.Length - 1, 1);

                    // Only *, x, X, % and = count as operators. Any other final character leaves
                    // the whole text to be parsed as a number under the "#" flag, so "12.5" gives
                    // amount 12.5 and flag "#".
                    if (strType == "*" | strType == "x" | strType == "X" | strType == "%" | strType == "=")
                    {
                        ChargesFlag = strType;
                        // double.Parse follows the current culture, and text that is not numeric
                        // throws. The catch then returns an empty string for the whole row.
                        intPerAmt = double.Parse(str.Substring(0, str.Length - 1));
                    }
                    else
                    {
                        ChargesFlag = "#";
                        intPerAmt = double.Parse(str.ToString());
                    }
                }
                else if (str.Length == 1)
                {
                    // A single character is always parsed as a number. A lone operator such as "%"
                    // therefore throws and the method returns an empty string.
                    intPerAmt = double.Parse(str);
                    ChargesFlag = "#";

                }
                else
                {
                    intPerAmt = 0;
                    ChargesFlag = "#";
                }

                // The doubles are formatted with the current culture, so a culture that uses a
                // comma as its decimal separator would put an extra comma into the packed string.
                string strReturn = ChargesNo + "," + PerOnTotal + "," + intPerAmt + "," + Description + "," + ChargesFlag;

                return strReturn;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An empty string tells the caller that the row could not be packed.
                // SetChargesAndTotal stores it as the rate without checking.
                return "";
            }
        }

        #endregion

        #region Load Event
        /// <summary>
        /// On load, the form is themed and Program.oGlobal.UserStatus is applied with the current
        /// user's rights list, with a log entry before and after.
        /// </summary>
        private void frmPurchaseReturnNewCALSALOR_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes through WriteFormLog and the end entry through WriteLog.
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
        #endregion

        #region Connect Lists

        /// <summary>
        /// Prepares the supplier lookup before it opens. It places the list at a fixed offset from
        /// the gbWork group box and limits it to accounts in the supplier group of Program.MyCmp2.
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
        /// When a supplier is picked, copies that account's agent, transport, city and credit days
        /// into the form. It may write the supplier discount into the grid, then lists the
        /// supplier's pending references in DataGridView2. The total step at the end runs even when
        /// nothing is selected.
        /// </summary>
        void alstCustomer_SelIndexChanged()
        {
            try
            {
                long Id = alstCustomer.SelId;
                // An Id of 0 or less means no supplier, so the header fields and reference rows
                // are left as they are.
                if (Id > 0)
                {
                    ABM6_Account.Account ObjaccMNew = new ABM6_Account.Account();
                    ObjaccMNew = Program.ObjAccountDL.ReadAccountNew(Id);
                    // The agent id is converted through its string form and int.Parse, so a value
                    // outside the int range throws and is reported by the catch.
                    alstAgent.SelId = int.Parse(ObjaccMNew.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjaccMNew.AccDetails.AgentName1;
                    txtTransport.Text = ObjaccMNew.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = ObjaccMNew.AccDetails.City__AD_City;
                    txtpymtdays.Text = ObjaccMNew.AccDetails.creditDays__AD_CreditDays.ToString();
                    double dDiscount = ObjaccMNew.AccDetails.Discount__AD_Discount;
                    // The discount is copied only when the company INI key
                    // PurchaseInvoiceNew/SuppDiscoutFlag is "T". A missing key reads as "F".
                    string strFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "SuppDiscoutFlag", "F");

                    if (strFlag == "T")
                    {
                        // Writes the discount into column 34 of row Count-20, the row
                        // SetChargesAndTotal reads as charge 6, where SetChargesPerc parses it as
                        // a plain "#" amount.
                        dataGridView1[34, dataGridView1.Rows.Count - 20].Value = dDiscount;
                    }
                    List<referenceM> lstResult = new List<referenceM>();
                    referenceM objref = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Reads the pending references of type "P" for the selected supplier, passing
                    // empty strings for the last two arguments.
                    lstResult = objref.Read_Pending_references_RCPTPYMT_New_July_18((long)alstCustomer.SelId, "P", "", "");
                    int cnt = lstResult.Count;
                    // Set_DataGridView runs before the loop, so every insert below works on the
                    // grid as that call leaves it.
                    Set_DataGridView();
                    for (int i = 0; i < cnt; i++)
                    {
                        // Each reference is inserted just above the grid's current last row, so
                        // that last row stays at the bottom while records build up above it.
                        int m = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(m, 1);
                        DataGridView2[0, m].Value = "P";
                        DataGridViewCheckBoxCell ch = new DataGridViewCheckBoxCell();
                        // Column 1 is given a new checkbox cell set to false, so each reference
                        // starts unticked.
                        DataGridView2.Rows[m].Cells[1] = ch;
                        DataGridView2[1, m].Value = false;
                        DataGridView2[2, m].Value = lstResult[i].Id__R_Id;
                        DataGridView2[3, m].Value = lstResult[i].Type__R_Type;
                        DataGridView2[4, m].Value = lstResult[i].No__R_No;
                        DataGridView2[5, m].Value = "";
                        DataGridView2[6, m].Value = lstResult[i].Date__R_Date;
                        DataGridView2[7, m].Value = "";
                        DataGridView2[8, m].Value = lstResult[i].Amount__R_Amt;
                        DataGridView2[9, m].Value = lstResult[i].TotalAmountRcvd;

                        // Column 10 gets the pending amount, which sits next to the billed amount
                        // in column 8 and the amount received in column 9. Inserted rows are
                        // shaded pink.
                        DataGridView2[10, m].Value = lstResult[i].AmountPending;
                        DataGridView2.Rows[m].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }
                // An empty txtTotal counts as 0. Text that is not numeric throws and is reported
                // by the catch.
                double dtotal = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dtotal = System.Convert.ToDouble(txtTotal.Text.ToString());
                }
                // Once DataGridView2 has more than one row, the form total is written as text into
                // column 11 of rows 1 and 2.
                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = dtotal.ToString();
                    DataGridView2[11, 2].Value = dtotal.ToString();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions the agent lookup relative to gbWork with a fixed 300 by 350 size. It fills the
        /// list with accounts of the supplier-agent group each time the list is shown.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;

                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;

                // The item list is rebuilt from the account data layer each time the list is
                // shown, so it reflects the current accounts.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());




            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the design lookup from keyword list 1. Each keyword becomes an AmisysItem that
        /// pairs its text value with its id.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                // Fill List
                lstKeyword = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> lstItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }
                alstDesign.Items = lstItems;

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
        /// Opens the pending-material dialog for the selected supplier and item, and loads the
        /// confirmed selection into the grid. Both a supplier and an item must be chosen first;
        /// otherwise a message names the missing one and focus moves to that lookup.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                if (alstCustomer.SelId == 0)
                {
                    MessageBox.Show("Select Supplier First");
                    alstCustomer.Focus();
                    return;
                }
                if (alstGrpItem.SelText.ToString() == "")
                {
                    MessageBox.Show("Select First Item");
                    alstGrpItem.Focus();
                    return;
                }

                ABM_6.Forms.Process.frmPendinMaterialBELSAREX ObjfrmPendinMaterial = new ABM_6.Forms.Process.frmPendinMaterialBELSAREX();
                ObjfrmPendinMaterial.ItemId = alstGrpItem.SelId;
                if (SaveFlag == "Edit")
                {
                    // The existing invoice id is passed only when the form is editing, so in any
                    // other mode GvId keeps the dialog's own default.
                    ObjfrmPendinMaterial.GvId = ObjInvoice.Id__IM_Id.ToString();
                }

                ObjfrmPendinMaterial.InvoiceFlag = "I";



                ObjfrmPendinMaterial.ItemName = alstGrpItem.SelText;
                ObjfrmPendinMaterial.SaveFlag = SaveFlag;
                // Set_Existing_Value runs before TemplstPendingInvoiceTran is handed to the
                // dialog, so the dialog receives the list as that call leaves it.
                Set_Existing_Value();
                ObjfrmPendinMaterial.tempObjlstInvoiceTran = TemplstPendingInvoiceTran;

                ObjfrmPendinMaterial.SuppId = alstCustomer.SelId;


                // ShowDialog blocks until the dialog closes, so CancelFlag and ObjlstInvoiceTran
                // are read only after the user finishes there.
                ObjfrmPendinMaterial.ShowDialog();

                // Only a CancelFlag of "N" replaces lstPendingInvoiceTran and refills the grid.
                // Any other value leaves both unchanged.
                if (ObjfrmPendinMaterial.CancelFlag == "N")
                {
                    lstPendingInvoiceTran = ObjfrmPendinMaterial.ObjlstInvoiceTran;
                    Fillgv_FromPendingRoll(lstPendingInvoiceTran);
                }


                // The item lookup is cleared whether or not the dialog was confirmed, so the next
                // add needs a new item choice.
                alstGrpItem.SelText = "";
                alstGrpItem.SelId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

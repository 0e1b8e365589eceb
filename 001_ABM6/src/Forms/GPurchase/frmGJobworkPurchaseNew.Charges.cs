/*
 * Fills the bottom block of dataGridView1 from ObjInvoice, turning each stored comma-separated
 * charge or tax setting back into grid cells, and can pack one grid row's cells into that same
 * comma-separated form. It also looks up GST percentages for the selected HSN entry, using the
 * value in txtRate and the state code in txtGStateCode. It drives a chain of combo boxes: tax
 * type, then invoice type, then the account list, then Get_InvNo. The grid methods address rows by
 * fixed offsets counted back from the last row, so the grid must already hold that block before
 * FillSetChargesAndTotal runs. The grid methods show and log their errors through the shared
 * LogMessage field, while the HSN and combo methods discard theirs without any message.
 */
#region System Defined NameSpaces
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Drawing.Drawing2D;
#endregion

#region Weldano Created NameSpaces
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Challan;
using ABM6_Voucher;
using ABM6_Reports;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix;
using ABM6_Item;
using IxveRix.Defination;
using ABM6_Complaint;
using Weldano;
using ObbeNix;
using SyncModels;
using ABM6_Reference;
using ABM6_Attendence;
using ABM6_Quote.Defination;
#endregion
namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseNew : Form
    {
        #region Winform Designer Fields
        /// <summary>
        /// Bound by fill_comboSales1 to the returned account table, with AM_AccName shown and
        /// AM_AccId as the value; a change of selection calls Get_InvNo.
        /// </summary>
        private ComboBox cmbSales;
        private GroupBox gbWork;
        /// <summary>
        /// Cells are addressed by column index: columns 2, 3, 4, 5, 31, 34 and 55 in the charge and
        /// tax rows, and column 0 in the round-off row. FillSetChargesAndTotal writes the last 33
        /// rows by their offset from Rows.Count, so inserting or removing rows inside that block
        /// shifts every value it writes.
        /// </summary>
        private DataGridView dataGridView1;
        /// <summary>
        /// Read as the rate matched against each HSN range in alstHSNCode_SelIndexChanged; a blank
        /// box counts as 0.
        /// </summary>
        private TextBox txtRate;
        private TextBox txtsgstper;
        private TextBox txtcgstper;
        private TextBox txtIgstPer;
        private ObbeNixHSN alstHSNCode;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        /// <summary>
        /// In alstHSNCode_SelIndexChanged, a blank value or one equal to Program.oGlobal.StateCode
        /// selects the CGST and SGST columns, and any other value selects IGST.
        /// </summary>
        private TextBox txtGStateCode;
        /// <summary>
        /// FillSetChargesAndTotal sets its text to "Yes" when the Charges11 amount is above zero
        /// and otherwise leaves it as it was.
        /// </summary>
        private ComboBox cmbtcs;
        #endregion

        #region Local Variables


        /// <summary>
        /// Shared by the catch blocks of SetChargesPerc, FillSetChargesAndTotal and
        /// ReversSetChargesPerc, which build "Err ~ form ~ method() : message Source : source"
        /// here, show it in a message box and write it to the exception log.
        /// </summary>
        string LogMessage;
        #endregion

        #region Downline Functions

        #region RoundOff Functions
        /// <summary>
        /// Packs one grid row into the string "col31,col5,number,col2,operator", which
        /// ReversSetChargesPerc can read back. Column 34 is split into a number and a trailing
        /// operator. A null column 5 becomes 0 and a null column 34 becomes the number 0 with
        /// operator "#". On any exception the method shows and logs the error and returns null, so
        /// callers must handle a null result.
        /// </summary>
        string SetChargesPerc(int intRow)
        {
            try
            {
                string One, Three, Four, st;
                double Two, dblThree;

                // Columns 31 and 2 are not null-checked. A null cell in either throws here or at
                // the column 2 read, and the method returns null through the catch.
                One = dataGridView1[31, intRow].Value.ToString();
                if (dataGridView1[5, intRow].Value == null)
                {
                    Two = 0;
                }
                else
                {
                    Two = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                if ((dataGridView1[34, intRow].Value == null))
                {
                    Three = "";
                }
                else
                {
                    Three = dataGridView1[34, intRow].Value.ToString();
                }
                Four = dataGridView1[2, intRow].Value.ToString();
                string Expr = " ";
                dblThree = 0;
                // Values longer than one character may carry an operator as their last character.
                // A one-character value is parsed whole, and an empty value gives 0. Every path
                // without an operator records "#".
                if (Three.Length > 1)
                {
                    st = Three.Substring(Three.Length - 1, 1);
                    // Only these five trailing characters are split off. For "18%", Expr is "%"
                    // and dblThree is 18. A value such as "18a" goes to the else branch, where
                    // double.Parse throws on the whole text and the method returns null.
                    if (st == "*" | st == "x" | st == "X" | st == "%" | st == "=")
                    {
                        Expr = st;
                        dblThree = double.Parse(Three.Substring(0, Three.Length - 1));
                    }
                    else
                    {
                        Expr = "#";
                        dblThree = double.Parse(Three.ToString());
                    }
                }
                else
                {
                    // A lone character such as "%" also reaches double.Parse, which throws, so the
                    // method returns null rather than recording an operator.
                    if (Three.Length == 1)
                    {
                        dblThree = double.Parse(Three);
                        Expr = "#";
                    }
                    else
                    {
                        dblThree = 0;
                        Expr = "#";
                    }
                }

                // For example, column 31 "A", column 5 "12.5", column 34 "18%" and column 2 "B"
                // give "A,12.5,18,B,%".
                string strRet = One + "," + Two + "," + dblThree + "," + Four + "," + Expr;
                return strRet;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Copies the totals, charges, taxes, round-off and bill amount held in ObjInvoice into the
        /// last 33 grid rows. Row Count-33 is the first subtotal. Then come five charges, a
        /// subtotal, five taxes, a subtotal, five charges, a subtotal, five taxes, a subtotal, five
        /// charges (the first is Charges11), a subtotal, the round-off row and the bill amount in
        /// the last row. The grid must already have at least 33 rows. If a row index is out of
        /// range or a value's ToString throws, the rows after that point are left unfilled and the
        /// error is shown and logged.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {

                // The round-off row's column 0 is cleared only when RndFlag is exactly "F"; any
                // other value, including an empty one, sets it to true.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // Subtotal rows receive only the column 55 amount. They get no account,
                // description or percentage string, unlike the charge and tax rows around them.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01AccId__IM_Charges01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge and tax row follows the same four steps: column 4 gets the account
                // id, column 3 the description, ReversSetChargesPerc unpacks the percentage string
                // into columns 31, 5, 34 and 2, and column 55 gets the amount.
                // ReversSetChargesPerc catches its own errors, so a malformed string leaves that
                // row's percentage cells unchanged and the fill goes on.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02AccId__IM_Charges02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03AccId__IM_Charges03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04AccId__IM_Charges04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05AccId__IM_Charges05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();


                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01AccId__IM_Tax01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02AccId__IM_Tax02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03AccId__IM_Tax03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04AccId__IM_Tax04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05AccId__IM_Tax05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06AccId__IM_Charges06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07AccId__IM_Charges07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();


                dataGridView1[4, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08AccId__IM_Charges08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();


                dataGridView1[4, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09AccId__IM_Charges09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10AccId__IM_Charges10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);

                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06AccId__IM_Tax06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07AccId__IM_Tax07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08AccId__IM_Tax08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09AccId__IM_Tax09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10AccId__IM_Tax10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // The Charges11 setting string is rewritten before it is unpacked. Every "="
                // becomes "%" and every "-" becomes "+", anywhere in the string. The text
                // "Charges_11" becomes "TCS". For example, "X,0,1,Charges_11,=" becomes
                // "X,0,1,TCS,%", so column 34 shows "1%" and column 2 shows "TCS".
                string TCSPercentage = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                TCSPercentage = TCSPercentage.Replace("=", "%");
                TCSPercentage = TCSPercentage.Replace("-", "+");
                TCSPercentage = TCSPercentage.Replace("Charges_11", "TCS");
                // Only a positive amount changes cmbtcs. A zero amount does not set it back from
                // "Yes".
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }
                dataGridView1[4, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11AccId__IM_Charges11AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // The rewritten string is passed here, not the raw Charges11 value, so only this
                // row gets the replacements.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, TCSPercentage);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12AccId__IM_Charges12AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13AccId__IM_Charges13AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14AccId__IM_Charges14AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15AccId__IM_Charges15AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off row gets only its account id and amount. Its column 0 checkbox was
                // set at the start from RndFlag.
                dataGridView1[4, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RndOffAccId__IM_RndOffAccId.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();



                // The last grid row holds the bill amount; like the subtotals, it gets column 55
                // only.
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reverses SetChargesPerc. It splits strPerc at its first four commas: the first field
        /// goes to column 31, the second is parsed as a number for column 5, the third goes to
        /// column 34, and the fourth goes to column 2. Everything after the fourth comma is the
        /// operator, which is appended to column 34 unless it is "#". For example, "A,12.5,18,B,%"
        /// sets column 31 to "A", column 5 to "12.5", column 34 to "18%" and column 2 to "B".
        /// </summary>
        void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strOne, strTwo, strThree, strFour, strFive, Expression;
                Expression = "";
                strOne = strPerc;
                // Each step takes the text before the first comma, then keeps the rest by
                // subtracting that field's length plus one for the comma from the remaining
                // length.
                strTwo = strOne.Substring(0, strOne.IndexOf(','));

                strOne = strOne.Substring(strOne.IndexOf(',') + 1, strOne.Length - strTwo.Length - 1);

                strThree = strOne.Substring(0, strOne.IndexOf(','));
                strOne = strOne.Substring(strOne.IndexOf(',') + 1, strOne.Length - strThree.Length - 1);

                // All parsing runs before any cell is written. If this conversion fails, or a
                // comma is missing, no cell of the row changes; the error is only shown and
                // logged.
                double Perc = Convert.ToDouble(strThree);

                strFour = strOne.Substring(0, strOne.IndexOf(','));
                strOne = strOne.Substring(strOne.IndexOf(',') + 1, strOne.Length - strFour.Length - 1);

                // With fewer than four commas, IndexOf returns -1 at one of these steps, Substring
                // throws, and the row keeps its old values.
                strFive = strOne.Substring(0, strOne.IndexOf(','));
                strOne = strOne.Substring(strOne.IndexOf(',') + 1, strOne.Length - strFive.Length - 1);

                // The operator is the whole remainder after the fourth comma, so any extra commas
                // stay inside it.
                Expression = strOne;
                dataGridView1[31, intRow].Value = strTwo;
                // Column 5 gets the parsed number, not the original text, so "12.50" is written as
                // "12.5".
                dataGridView1[5, intRow].Value = Perc.ToString();
                dataGridView1[34, intRow].Value = strFour;
                dataGridView1[2, intRow].Value = strFive;


                // "#" marks a value stored without an operator. Column 34 is written again here,
                // either with the bare number or with the operator appended, as in "18" plus "%"
                // giving "18%".
                if (Expression == "#")
                {
                    dataGridView1[34, intRow].Value = strFour;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strFour + Expression;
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

        #endregion

        #region alstHSNCode


        /// <summary>
        /// Places the HSN list relative to gbWork, 250 pixels right and 150 pixels down from its
        /// location, sizes it to 420 by 350, and hands it Program.MyCmp2.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;

            alstHSNCode.objCmp = Program.MyCmp2;
        }
        /// <summary>
        /// Fills the CGST, SGST and IGST boxes for the selected HSN entry. It reads that entry's
        /// rate rows and picks the one whose range holds the value in txtRate. Exceptions, such as
        /// a non-numeric rate or start rate, are discarded silently, leaving whatever the boxes
        /// held at that moment.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // The boxes are reset first, so they show 0 when nothing is selected (SelId of 0
                // or less) or no rate row matches.
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";

                if (alstHSNCode.SelId > 0)
                {
                    bool AddNewRow = true;
                    // Despite its name, this flag only chooses the tax columns. It is false when
                    // the state code is blank or equals the global state code, which copies CGST
                    // and SGST; otherwise it copies IGST alone.
                    if ((txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode))
                    {
                        AddNewRow = false;
                    }
                    DataTable dtTrns = new DataTable();

                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtTrns, alstHSNCode.SelId);

                    for (int i = 0; i < dtTrns.Rows.Count; i++)
                    {
                        double startsrate = 0; double endsrate = 0; double srate = 0;
                        // The rate is re-read on each pass through the loop. A blank box gives 0,
                        // so with a blank rate only a row starting at 0 or below can match a
                        // range.
                        if (txtRate.Text != "")
                        {
                            srate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        startsrate = double.Parse(dtTrns.Rows[i]["HT_StartRate"].ToString());
                        endsrate = double.Parse(dtTrns.Rows[i]["HT_EndRate"].ToString());

                        // Both range ends are inclusive. The first row whose range holds the rate
                        // wins, and the break stops the search.
                        if (startsrate <= srate && endsrate >= srate)
                        {
                            if (AddNewRow == false)
                            {                               
                                txtcgstper.Text = dtTrns.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtTrns.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtTrns.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else
                        {
                            // A row with an end rate of 0 is treated as open-ended. Its values are
                            // applied, but the loop goes on, so a later matching row, or a later
                            // open-ended row, overwrites them. For example, with rows 0 to 1000 at
                            // 5% and 1000 to 0 at 12%, a rate of 1500 fails both ranges but takes
                            // the 12% row through this branch.
                            if (endsrate == 0)
                            {
                                if (AddNewRow == false)
                                {
                                    // For CGST SGST
                                    txtcgstper.Text = dtTrns.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dtTrns.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dtTrns.Rows[i]["HT_IGST"].ToString();
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {

            }

        }
        #endregion

        #region Event

        /// <summary>
        /// The first link of the chain: a new tax type refills the invoice type list.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// A new invoice type refills the account list, which depends on both the tax type and the
        /// invoice type.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }
        #endregion
        #region ComboBox
        /// <summary>
        /// Loads the tax types into cmbtaxtype and selects the one with Z_Id 10. It must run before
        /// Fill_CmbInvType1, which reads this combo's SelectedValue. An empty table leaves the
        /// combo untouched, and exceptions are discarded silently.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType objTaxType = new TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();
                objTaxType.ReadAllTaxType_DataTable(ref dt, 10);
                if (dt.Rows.Count > 0)
                {
                    // DisplayMember and ValueMember are set before DataSource. That way, any
                    // SelectedIndexChanged raised during binding already sees SelectedValue as the
                    // Z_Id column value, which the next fill parses with int.Parse.
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Loads the invoice types for the tax type selected in cmbtaxtype and selects the one with
        /// Z_ID 2. An empty table leaves cmbInvType bound to its previous list.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                // If cmbtaxtype has no selection, SelectedValue is null and ToString throws; the
                // catch discards the error and cmbInvType is left as it was.
                int TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                InvoiceType objInvoiceType = new InvoiceType(Program.MyCmp2);
                objInvoiceType.Read_InvoiceType_DataTable(TaxTypeId, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Loads the accounts for the selected tax type and invoice type and binds them to
        /// cmbSales. Both combos must already have a selection, or the int.Parse steps throw and
        /// the error is discarded silently.
        /// </summary>
        public void fill_comboSales1()
        {

            try
            {
                int TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable();
                string StrAccount;
                // The two global account values are joined with a comma into one argument, for
                // example "15,16" when they are 15 and 16.
                StrAccount = Program.oGlobal.GSTJobPurchaseAcc.ToString() + "," + Program.oGlobal.GSTJobPurchaseAcc2.ToString();
                int index = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), TaxTypeId, InvoiceTypeId, StrAccount, "G", Program.oGlobal.GSTPurchaseReturnAcc.ToString(), ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // The first item is selected even when no rows came back. If cmbSales was bound
                // before, the old list stays and its first item is selected. If it has no items,
                // this assignment throws and the catch discards the error.
                cmbSales.SelectedIndex = index;
            }
            catch (Exception ex)
            {
            }
        }
        #endregion


    }
}

/*
 * Copies the fixed block of summary rows at the foot of dataGridView1 into ObjInvoice and packs
 * each charge or tax row's settings into a comma-separated string. It also handles the form load,
 * the customer, agent and design pick lists, the add-item button and the check run before saving.
 * SetChargesAndTotal reads the grid by counting back from Rows.Count and calls SetChargesPerc for
 * every charge and tax row. btnAdd_Click sets the shared ItemId field in edit mode, and
 * Validate_Entry passes that field to both duplicate checks. Every method catches its own
 * exceptions, shows the text in a message box and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;

#region USER NAMESPACE
using ABM6_Invoice;
#endregion

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseJobNew : Form
    {
        /// <summary>
        /// Maps the last 33 grid rows, counted back from the end, onto the invoice's totals,
        /// charges, taxes, round-off and bill amount. Column 3 holds the description and column 35
        /// the amount. With 40 rows, TotalAmt01 is row 7 (40 - 33), Charges01 is row 8, and BillAmt
        /// is row 39, the last row. The order is TotalAmt01, Charges 01-05, TotalAmt02, Tax 01-05,
        /// TotalAmt03, Charges 06-10, TotalAmt04, Tax 06-10, TotalAmt05, Charges 11-15, TotalAmt06,
        /// RoundOff and BillAmt. Inserting or removing a summary row shifts every offset.
        /// </summary>
        void SetChargesAndTotal()
        {
            // If the grid has fewer than 33 rows, the index goes negative and the catch below
            // handles it. Fields assigned before a failure keep their new values, and later fields
            // stay unchanged.
            try
            {
                #region NEWGRIDTABLE
                // Only the first subtotal is null-checked and defaults to 0. The other subtotals
                // from TotalAmt02 onward are converted directly.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null) { ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0; }
                else { ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString()); }


                // Charges 01 to 05 use offsets 32 to 28, and each treats an empty amount as 0.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns a packed string, not a number. If it fails it shows its
                // own message and returns an empty string, and this method then continues with the
                // amount.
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


                // A null amount cell here throws on ToString and ends the method through the
                // catch.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());


                // Taxes 01-03 default a null amount to 0, like the first five charges.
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
                // Tax04 and every row after it convert the amount with no null check, so an empty
                // amount cell stops the copy at that row.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());


                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());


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
                // The last two rows hold the round-off adjustment and the final bill amount, which
                // are the grid's own values and are not recomputed here.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                #endregion
            }
            catch (Exception ex)
            {
                // Message format is "Err ~ <form> ~ <method>() : <message> Source : <source>". It
                // is stored in the shared LogMessage field, shown to the user and then written to
                // the exception log. Every other catch in this class uses the same pattern.
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds "addLess,value,rate,transaction,type" for one grid row from columns 31, 5, 34 and
        /// 2. For example, "Add", "1000", "18%" and "T" give "Add,1000,18,T,%". The rate cell may
        /// end in one operator character, which is split off as the type; otherwise the type is
        /// "#". Returns an empty string if any step throws.
        /// </summary>
        string SetChargesPerc(int intRow)
        {
            try
            {
                #region FILL PERCENTAGE , CHARGES AND TRANSACTION WISE
                string strAddLess;


                // Column 31 must be non-null, because ToString on a null cell throws and the
                // method returns an empty string.
                strAddLess = dataGridView1[31, intRow].Value.ToString();
                Double dblValue;
                // An empty or null value cell counts as 0, so a row with no base value still
                // produces a well-formed string.
                if ((dataGridView1[5, intRow].Value == null) || (dataGridView1[5, intRow].Value.ToString() == ""))
                    dblValue = 0;
                else
                    dblValue = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                string strType;


                double dblratesum;
                string strCharges;
                string strTransaction;


                // A null rate cell becomes an empty string, which the final else branch below
                // turns into rate 0 with type "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strCharges = "";
                    dblratesum = 0;
                }
                else
                { strCharges = dataGridView1[34, intRow].Value.ToString(); }


                // The transaction cell in column 2 has no null check and must hold a value.
                strTransaction = dataGridView1[2, intRow].Value.ToString();


                // Each branch below overwrites both values, so these resets only give a starting
                // point.
                strType = " "; dblratesum = 0;
                string strOperator;
                // Only strings of two or more characters can carry a trailing operator. A lone "%"
                // falls to the single-character branch, where parsing fails and the method returns
                // an empty string.
                if (strCharges.Length > 1)
                {
                    strOperator = strCharges.Substring(strCharges.Length - 1, 1);
                    // The non-short-circuit | evaluates every comparison, which gives the same
                    // result here because the comparisons have no side effects. The recognised
                    // suffixes are *, x, X, % and =. For example, "12.5x" gives rate 12.5 with
                    // type "x".
                    if (strOperator == "*" | strOperator == "x" | strOperator == "X" | strOperator == "%" | strOperator == "=")
                    {
                        strType = strOperator; dblratesum = double.Parse(strCharges.Substring(0, strCharges.Length - 1));
                    }
                    else
                    { strType = "#"; dblratesum = double.Parse(strCharges.ToString()); }
                }
                else if (strCharges.Length == 1)
                {
                    dblratesum = double.Parse(strCharges); strType = "#";
                }
                else
                { dblratesum = 0; strType = "#"; }
                // Doubles are turned into text with the current culture. A culture that uses a
                // comma as the decimal separator would add extra commas to this comma-joined
                // string.
                string strValue = strAddLess + "," + dblValue + "," + dblratesum + "," + strTransaction + "," + strType;
                #endregion


                return strValue;
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An empty string signals failure to the caller, which stores it as that row's
                // percentage field.
                return "";
            }
        }


        #region FORM EVENTS


        /// <summary>
        /// Logs a start entry, applies the shared theme to all controls on the form, applies the
        /// current user's rights through UserStatus, then logs an end entry. A failure in the theme
        /// or rights step skips the end log and goes to the catch.
        /// </summary>
        private void frmJobworkPurchaseJobNew_Load(object sender, EventArgs e)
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
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// ALST CUSTOMER
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // The list is placed at fixed offsets from the gbWork group box, so it moves with
                // that box's position on the form.
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                // Suffix picks the account group: "P1" uses WrpGrp1Acc, "P2" uses WrpGrp2Acc, and
                // any other value, including null or empty, uses WrpGrp3Acc.
                if (Suffix == "P1")
                {
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
                }
                else if (Suffix == "P2")
                {
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp2Acc.ToString();
                }
                else
                {
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the chosen customer's account only when a positive id is selected. It then fills
        /// the agent list selection, transport, city and payment-days boxes from the account
        /// details. A zero or negative id leaves these fields unchanged.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                long lngAccid = alstCustomer.SelId;


                if (lngAccid > 0)
                {
                    ABM6_Account.Account objacc = new ABM6_Account.Account();
                    // The empty Account created above is replaced by the one returned from the
                    // data layer.
                    objacc = Program.ObjAccountDL.ReadAccountNew(lngAccid);


                    // int.Parse on the agent id text throws if the id is outside the int range,
                    // and the catch then leaves the remaining boxes unchanged.
                    alstAgent.SelId = int.Parse(objacc.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objacc.AccDetails.AgentName1;
                    txtTransport.Text = objacc.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objacc.AccDetails.City__AD_City;
                    txtpymtdays.Text = objacc.AccDetails.creditDays__AD_CreditDays.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Opens the agent list at a fixed 300 by 350 size, offset from gbWork. It reloads its
        /// items from the supplier-agent account group each time it is shown.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 8;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills the design list from keyword list type 1. Each keyword becomes an AmisysItem made
        /// of its display value and its id, kept in the data layer's order.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> ItemList = new List<ABM6_Item.Keyword>();
                ItemList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < ItemList.Count; i++)
                {
                    Items.Add(new AmisysItem(ItemList[i].KeyValue__Z_KeyValue, ItemList[i].Id__Z_Id));
                }
                alstDesign.Items = Items;
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region GRID EVENTS
        /// <summary>
        /// Adds the entry typed in the grid input boxes as a grid row and then clears those boxes.
        /// New mode passes id 0 to AddItem, and Edit mode passes the id from txtid. Any other
        /// SaveFlag value does nothing.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    // An item must be chosen before anything is added. The check returns early and
                    // puts focus back on the item list.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus(); return;
                    }


                    AddItem(0);
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus(); return;
                    }


                    // Convert.ToInt64 throws on empty or non-numeric txtid text, which ends in the
                    // catch without adding. The parsed id is also kept in the shared ItemId field
                    // that Validate_Entry uses.
                    ItemId = Convert.ToInt64(txtid.Text);
                    string strItemName = alstItem.SelText;
                    long Itemid = alstItem.SelId;
                    AddItem(ItemId);


                    Clear_GridTextBoxes();
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Runs all three checks, even after one fails, so the user may see several warnings in a
        /// row. Focus ends on the box of the last failed check. Returns true only if none failed,
        /// and returns false if any step throws.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                long AccId = alstCustomer.SelId;
                string strPurchaseInvNo = txtPurchaseInvNo.Text.ToString();
                bool bln = true;


                // An empty purchase invoice number sets false but does not stop the duplicate
                // check below, which still runs with the empty text.
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    bln = false;
                }


                // Checks for a duplicate by supplier account, purchase invoice number, prefix and
                // the shared ItemId.
                bool blnDuplicateRecord = ObjPurchaseDL.IsDuplicate_Record(AccId, strPurchaseInvNo.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (blnDuplicateRecord == true)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    bln = false;
                }


                // int.Parse throws on empty or non-numeric invoice-number text, so the catch
                // returns false after showing the error.
                int IntinvNo = int.Parse(txtInvNo.Text.ToString());
                // Checks for a duplicate by prefix, suffix and numeric invoice number, again
                // passing the shared ItemId.
                bool blnDupInvoiceNumRecord = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), IntinvNo, ItemId);
                if (blnDupInvoiceNumRecord == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    bln = false;
                }
                return bln;
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }


        #endregion
    }
}

/*
 * Code-behind for a purchase-return form. SetChargesAndTotal copies the fixed block of charge,
 * tax, subtotal, round-off and bill-amount rows at the bottom of dataGridView1 into ObjInvoice.
 * For each of those rows it calls SetChargesPerc, which packs that row's settings into one
 * comma-separated string. The other methods do form setup: the load handler applies the theme and
 * user rights, Set_DataGridView builds the on-account grid, alstAgent_ShowList fills the agent
 * popup, and btnAdd_Click chooses where focus goes after a new item line is started.
 * Validate_Entry runs the duplicate and required-field checks and returns whether the entry may go
 * ahead.
 */
using System;
using System.Windows.Forms;
using System.Data.Odbc;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZENVATECNew : Form
    {
        /// <summary>
        /// The grid's last 33 rows are read as a footer, counted from the end. Count-33 is the
        /// first total. Then come charges 1–5 (Count-32 to Count-28), a total at Count-27, taxes
        /// 1–5 (Count-26 to Count-22), a total at Count-21, charges 6–10, a total at Count-15,
        /// taxes 6–10, a total at Count-9, charges 11–15, a total at Count-3, round-off at Count-2
        /// and bill amount at Count-1. Column 3 holds each description and column 35 each amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Fields are assigned one after another. An exception part way through, such as a null
            // cell in a row without a null check, or fewer than 33 rows giving a negative index,
            // leaves the earlier ObjInvoice fields updated. The remaining fields keep their old
            // values and the exception is discarded without a message.
            try
            {
                if (dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString());
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value.ToString();
                // The percentage field receives the packed settings string from SetChargesPerc
                // rather than a plain number. It is an empty string if that row could not be
                // parsed.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc((dataGridView1.Rows.Count - 32));
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value.ToString());


                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc((dataGridView1.Rows.Count - 31));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc((dataGridView1.Rows.Count - 30));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc((dataGridView1.Rows.Count - 29));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc =SetChargesPerc((dataGridView1.Rows.Count - 28));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value.ToString());

                // Each subtotal row between the charge and tax groups is read from column 35 only.
                // It gets no description or percentage.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc((dataGridView1.Rows.Count - 26));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc((dataGridView1.Rows.Count - 25));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value.ToString());

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc((dataGridView1.Rows.Count - 24));
                if (dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc((dataGridView1.Rows.Count - 23));
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc((dataGridView1.Rows.Count - 22));
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value.ToString());

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc((dataGridView1.Rows.Count - 20));
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc((dataGridView1.Rows.Count - 19));
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc((dataGridView1.Rows.Count - 18));
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc((dataGridView1.Rows.Count - 17));
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc((dataGridView1.Rows.Count - 16));
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value.ToString());

                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc((dataGridView1.Rows.Count - 14));
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc((dataGridView1.Rows.Count - 13));
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc((dataGridView1.Rows.Count - 12));
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc((dataGridView1.Rows.Count - 11));
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc((dataGridView1.Rows.Count - 10));
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value.ToString());

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value.ToString());

                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc((dataGridView1.Rows.Count - 8));
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc((dataGridView1.Rows.Count - 7));
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc((dataGridView1.Rows.Count - 6));
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc((dataGridView1.Rows.Count - 5));
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc((dataGridView1.Rows.Count - 4));
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value.ToString());

                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value.ToString());
                // The last two footer rows hold the round-off and the final bill amount.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value.ToString());
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Builds "RoundOff,SortOrder,Prec,ItemTotFlag,Type" for one footer row. RoundOff comes
        /// from column 31, SortOrder from column 5, Prec and Type from the expression in column 34,
        /// and the flag from column 2. For example, "0" in column 31, "3" in column 5, "5%" in
        /// column 34 and "N" in column 2 give "0,3,5,N,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is read without a null check, so a null cell there goes straight to
                // the catch block.
                string RoundOff = dataGridView1[31, intRow].Value.ToString();
                double SortOrder; string PercSytax;
                // A null or empty column 5 gives SortOrder 0. Otherwise the text must convert to a
                // double.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                    SortOrder = 0;
                else
                    SortOrder = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                double Prec;
                string Expression;
                // With a null expression cell the expression becomes empty, which falls through to
                // the Prec 0 / "#" branch below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    Expression = "";
                    Prec = 0;
                }
                else
                    Expression = dataGridView1[34, intRow].Value.ToString();
                string strItemTotFlag = dataGridView1[2, intRow].Value.ToString();
                // Prec and PerTypTaxStr are reset here whatever happened above, so only the
                // branches below decide their final values.
                string PerTypTaxStr; PerTypTaxStr = " "; Prec = 0;
                string PerTypTax;
                // The last character of a longer expression is taken as the rate type when it is
                // one of * x X % =. The number is then everything before that character, so
                // "12.5%" gives Prec 12.5 and type "%".
                if (Expression.Length > 1)
                {
                    PerTypTax = Expression.Substring(Expression.Length - 1, 1);
                    if (PerTypTax == "*" | PerTypTax == "x" | PerTypTax == "X" | PerTypTax == "%" | PerTypTax == "=")
                    {
                        PerTypTaxStr = PerTypTax;
                        Prec = double.Parse(Expression.Substring(0, Expression.Length - 1));
                    }
                    else
                    {
                        PerTypTaxStr = "#";
                        Prec = double.Parse(Expression.ToString());
                    }
                }
                else if (Expression.Length == 1)
                {
                    Prec = double.Parse(Expression);
                    PerTypTaxStr = "#";
                }
                else
                {
                    Prec = 0;
                    PerTypTaxStr = "#";
                }
                // The commas are char literals added between strings. SortOrder and Prec are
                // turned into text by the default double-to-string conversion, so 0 appears as
                // "0".
                PercSytax = RoundOff + ',' + SortOrder + ',' + Prec + ',' + strItemTotFlag + ',' + PerTypTaxStr;
                return PercSytax;
            }
            catch (Exception Ex)
            {
                // Every error handler here builds the same message from the form name, the running
                // method's name, the exception message and its source. It shows that message to
                // the user and also writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An empty string is returned on any failure. That empty string is what the caller
                // stores in the invoice's percentage field.
                return "";
            }
        }
        /// <summary>
        /// Logs the start, applies the shared theme and the user's rights to the form's controls,
        /// then logs the end. If a step throws, the end entry is not written and the error is shown
        /// and logged instead.
        /// </summary>
        private void frmPurchaseReturnZENVATECNew_Load(object sender, EventArgs e)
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        ///    on A/c Start
        /// </summary>
        /// 
        public void Set_DataGridView()
        {
            try
            {
                // Rows and columns are cleared first so that the layout call below rebuilds the
                // grid from nothing each time this runs.
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                // The layout identified by "selesReturnBillNew" must create at least four rows and
                // five columns. The lines below write to rows 0 to 3 and up to column 4, and any
                // shortfall ends in the catch block.
                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref this.DataGridView2);

                // Row 0 is made visible while its cells are seeded with 0 and an empty string, and
                // it is hidden again at the end. Rows 1 to 3 stay visible with a zero in column 0
                // and a caption in column 4.
                this.DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                this.DataGridView2.Rows[0].Visible = false;
                // The changed flag is raised only after the grid has been fully seeded, since an
                // exception earlier skips this line.
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the agent list 650 pixels right of and 10 pixels below the gbWork group box's
        /// top-left corner, with a fixed height of 350. It then loads the list with the accounts in
        /// the group held in GrpSupplierAgent.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + 650;
                alstAgent.Y_Axis = this.gbWork.Location.Y + 10;
                alstAgent.W_Width = alstAgent.Width;
                alstAgent.H_Height = 350;
                // The items are fetched again on every call, so the list reflects the accounts as
                // they are when it is shown.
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
        /// Starts a new item line first and then moves focus. The company INI key AddItemFocus in
        /// section PurchaseReturn decides where focus goes, with "Group" used when the key is
        /// absent.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string strGroupIndex = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturn", "AddItemFocus", "Group");
                // "Item" focuses the item list and "Barcode" leaves focus where SetAddItemNew put
                // it. Any other value, including the default "Group", focuses the group combo.
                if (strGroupIndex == "Item")
                { alstItem.Focus(); }
                else if (strGroupIndex == "Barcode")
                { }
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
        /// Returns true only when all three checks pass: a purchase invoice number is entered, the
        /// account and invoice number pair is not a duplicate, and the prefix, suffix and number
        /// combination is not a duplicate.
        /// </summary>
        private Boolean Validate_Entry()
        {
            try
            {
                Int64 intAcID = alstCustomer.SelId; string strInvID = txtPurchaseInvNo.Text.ToString();
                bool blnFill;
                // A failing check clears the flag but does not return early, so the user can see
                // several warnings in one call.
                blnFill = true;

                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus(); blnFill = false;
                }
                // Passing ItemId lets the data layer check this entry against other records using
                // the customer account's SelId, the entered invoice number and the prefix.
                Boolean aa = ObjPurchaseDL.IsDuplicate_Record(intAcID, strInvID.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (aa == true) { MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtInvNo.Focus(); blnFill = false; }

                // An empty or non-numeric invoice number makes Convert.ToInt32 throw. The error is
                // shown and logged, and the method returns false without running the last
                // duplicate check.
                int inInvNum = Convert.ToInt32(txtInvoiceNo.Text.ToString());
                Boolean bb = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), inInvNum, ItemId);
                if (bb == true) { MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtInvoiceNo.Focus(); blnFill = false; }
                return blnFill;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception counts as a failed validation, so the caller never receives true
                // after an error.
                return false;
            }
        }
    }
}

/*
 * Copies the charge, tax and total footer rows at the bottom of dataGridView1 into ObjInvoice, and
 * holds the form's load, grid setup, agent list and entry validation code. SetChargesAndTotal
 * reads those rows in a fixed order and calls SetChargesPerc for each charge or tax row, which
 * packs that row's indicator, percentage, entered value, type and operator into one
 * comma-separated string. The load handler themes the form and applies user rights,
 * Set_DataGridView rebuilds DataGridView2 with seeded rows, and alstAgent_ShowList positions and
 * fills an account list. Validate_Entry runs three checks before an entry is accepted. Every
 * method except SetChargesAndTotal shows and logs its exceptions; SetChargesAndTotal swallows them
 * silently.
 */
#region USING DIRECTIVES

using System;

using System.Windows.Forms;
using ABM_6.Properties;
using Weldano;
using ABM6_Reference.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM_6.Forms.Voucher;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using System.Web.UI.WebControls;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;
using ABM6_Invoice;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Excel;
using ABM6_Complaint.Defination;
using System.Resources;
using SyncModels;
#endregion

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVNTNew : Form
    {
        #region USER DEFINE FUNCTIONS

        /// <summary>
        /// Addresses rows by their distance from the last row, so the number of item rows above the
        /// footer does not matter; column 3 gives descriptions and column 35 amounts. The footer is
        /// 33 rows: subtotal, charges 1-5, subtotal, taxes 1-5, subtotal, charges 6-10, subtotal,
        /// taxes 6-10, subtotal, charges 11-15, subtotal, round-off, bill amount. With 40 rows,
        /// Rows.Count - 33 is row 7 and the bill amount is row 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The catch below is empty, so any exception, such as a null cell on a row without a
            // null check, a non-numeric amount or fewer than 33 rows, stops the copy at that row
            // and leaves the remaining ObjInvoice fields as they were, with nothing shown or
            // logged.
            try
            {
                // First subtotal row; an empty amount cell is stored as 0 instead of being passed
                // to Convert.
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Charges 1 to 5 follow the first subtotal; the amount of charge 1 is read without
                // a null check, so that cell needs a value, while charges 2 to 5 and taxes 1 to 3
                // store an empty amount as 0.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 31);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 30);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 29);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 28);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // Second subtotal, after charges 1 to 5.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value.ToString());

                // Taxes 1 to 5 use the same description, settings and amount columns as the charge
                // rows.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 26);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 25);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 24);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value.ToString());
                }

                // From here to the bill amount, column 35 is converted without a null check, so
                // each of these cells must hold a number for the copy to finish.
                ObjInvoice.Tax04Desc__IM_Tax04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value.ToString());

                // Third subtotal, after taxes 1 to 5.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 6 to 10.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value.ToString());


                ObjInvoice.Charges07Desc__IM_Charges07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value.ToString());

                // Fourth subtotal, after charges 6 to 10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value.ToString());


                // Taxes 6 to 10.
                ObjInvoice.tax06Desc__IM_Tax06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value.ToString());

                // Fifth subtotal, after taxes 6 to 10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges 11 to 15.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value.ToString());

                // Sixth subtotal, then round-off, then the bill amount in the very last grid row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Builds the settings string for one charge or tax row as
        /// indicator,percentage,value,type,sign from columns 31, 5, 34 and 2 of that row. Example:
        /// column 31 holding A, column 5 holding 5, column 34 holding 12.5% and column 2 holding P
        /// give A,5,12.5,P,%. Any exception, such as a null in column 31 or 2 or column 34 text
        /// that does not parse, is shown, logged and returns an empty string, which
        /// SetChargesAndTotal then stores for that row.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string strIndicator = dataGridView1[31, intRow].Value.ToString();

                double dblPer;
                // A null or empty percentage cell counts as 0; any other text must convert to a
                // double.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    dblPer = 0;
                }
                else
                {
                    dblPer = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double dblValue;
                string st;
                // A null column 34 is handled as empty text, which the branches below turn into
                // value 0 with sign #.
                if (dataGridView1[34, intRow].Value == null)
                {
                    st = "";
                    dblValue = 0;
                }
                else
                {
                    st = dataGridView1[34, intRow].Value.ToString();
                }


                string strSign;
                string ChargesType = dataGridView1[2, intRow].Value.ToString();
                strSign = " ";
                // Value and sign are reset here, and each of the three branches below assigns both
                // again.
                dblValue = 0;

                string pretttxt;
                // Text longer than one character may end in an operator: *, x, X, % or =. The
                // operator becomes the sign and the text before it the value, so 3x gives value 3
                // and sign x. Text without such an ending parses whole with sign #, so 250 gives
                // 250 and #.
                if (st.Length > 1)
                {
                    pretttxt = st.Substring(st.Length - 1, 1);
                    if (pretttxt == "*" | pretttxt == "x" | pretttxt == "X" | pretttxt == "%" | pretttxt == "=")
                    {
                        strSign = pretttxt;
                        dblValue = double.Parse(st.Substring(0, st.Length - 1));
                    }
                    else
                    {
                        strSign = "#";
                        dblValue = double.Parse(st.ToString());
                    }
                }
                else if (st.Length == 1)
                {
                    // A single character is parsed as a number, so an operator on its own, such as
                    // %, throws and the method returns an empty string.
                    dblValue = double.Parse(st);
                    strSign = "#";

                }
                else
                {
                    // Empty text means no entered value: 0 with sign #.
                    dblValue = 0;
                    strSign = "#";
                }


                // The two doubles use the default conversion of the current culture, so 12.50
                // appears as 12.5 and 0 as 0.
                string StrValue = strIndicator + "," + dblPer + "," + dblValue  + "," + ChargesType + "," + strSign;
                return StrValue;

            }
            catch (Exception ex)
            {
                // The message names the form and, through reflection, this method; it is shown to
                // the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        #endregion

        #region EVENTS


        /// <summary>
        /// Writes a start entry to the form log, applies the AmiTheme2016 theme to the form,
        /// applies the user's rights from Program.LstUserRights through UserStatus, then writes an
        /// end entry with WriteLog. If theming or rights fail, the end entry is skipped and the
        /// error is shown and logged.
        /// </summary>
        private void frmPurchaseReturnVNTNew_Load(object sender, EventArgs e)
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
        /// Rebuilds DataGridView2 and seeds its fixed rows: row 0 is a hidden placeholder, and rows
        /// 1 to 3 get 0 in column 0 and the labels Total On A/c., On A/c. and Total in column 4.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                // Rows and columns are cleared and the new-row entry turned off before the layout
                // is applied, so the grid holds only what SetGridViewRcptPymt adds.
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();

                DataGridView2.AllowUserToAddRows = false;
                // The grid is passed by ref; the writes below assume the call leaves at least four
                // rows and five columns, otherwise an index throws and the catch reports it.
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);


                // Row 0 is made visible while it is seeded and hidden again at the end, so only
                // rows 1 to 3 show.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";

                DataGridView2.Rows[0].Visible = false;
                // The flag is set only when every step above succeeded; an exception leaves it
                // unchanged.
                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Places the agent list at an offset of 650 and 10 from gbWork's Location, keeps the
        /// list's own width, fixes its height at 350 and fills it with the accounts of the group
        /// number in Program.oGlobal.GrpSupplierAgent, passed as text.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                this.alstAgent.X_Axis = this.gbWork.Location.X + 650;
                this.alstAgent.Y_Axis = this.gbWork.Location.Y + 10;
                this.alstAgent.W_Width = this.alstAgent.Width;
                this.alstAgent.H_Height = 350;
                // Items are fetched from the data layer again on each call rather than kept from
                // an earlier one.
                this.alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region USER DEFINE FUNCTIONS

        /// <summary>
        /// Returns false if any of three checks fails: the purchase invoice number must not be
        /// empty; the customer account from alstCustomer with the purchase invoice number and
        /// prefix must not already exist; and the prefix, suffix and invoice number must not
        /// already exist, both lookups scoped by ItemId. The checks do not stop at the first
        /// failure, so a user can see several warnings, and focus ends on the control of the last
        /// failing check.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                long inAcctId = this.alstCustomer.SelId;
                string strInvNo = this.txtPurchaseInvNo.Text.ToString();
                bool blnValid = true;
                // An empty number still goes on to the duplicate lookup below, as an empty string.
                if (this.txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    blnValid = false;
                }

                bool blnDuplicate = ObjPurchaseDL.IsDuplicate_Record(inAcctId, strInvNo.ToString(), txtPrefix.Text.ToString(), ItemId);

                if (blnDuplicate == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    blnValid = false;
                }
                // txtInvoiceNo must hold a whole number in Int32 range; empty or other text
                // throws, which the catch turns into a shown and logged error and a false result.
                int inInvoiceNum = System.Convert.ToInt32(this.txtInvoiceNo.Text.ToString());
                bool blnInvDuplicate = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(this.txtPrefix.Text.ToString(), this.txtSuffix.Text.ToString(), inInvoiceNum, ItemId);

                if (blnInvDuplicate == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvoiceNo.Focus();
                    blnValid = false;
                }
                // blnValid only ever changes from true to false, so one failed check is enough to
                // reject the entry.
                return blnValid;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the data-layer lookups, rejects the entry.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        #endregion
    }
}

/*
 * Copies the charge, tax and total footer rows of dataGridView1 into ObjInvoice, and turns each
 * charge or tax row's percentage entry into a comma-separated string. It also holds the form's
 * load handler, the setup of the receipt/payment grid DataGridView2, the loading of the agent pick
 * list, the add-item button and pre-save validation. SetChargesAndTotal relies on dataGridView1
 * ending with 33 footer rows in a fixed order, and it calls SetChargesPerc once for each charge
 * and tax row. Most methods show errors in a message box and write them to the exception log
 * through Program.oGlobal.objLog, but SetChargesAndTotal discards them. The methods share form
 * state such as ObjInvoice, ItemId, SaveFlag, LogMessage and blnGridChanged.
 */
using System;
using System.Windows.Forms;
using ABM6_Reports;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;

using ABM6_Utilites;
using ExpandableGridView;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseReturnNew : System.Windows.Forms.Form
    {
        #region "Charges Related Function"
        /// <summary>
        /// Reads the last 33 rows of dataGridView1 by offset from Rows.Count, with descriptions
        /// from column 3 and amounts from column 35. Counting from the end, the rows are: Count-33
        /// TotalAmt01, -32..-28 Charges01-05, -27 TotalAmt02, -26..-22 Tax01-05, -21 TotalAmt03,
        /// -20..-16 Charges06-10, -15 TotalAmt04, -14..-10 Tax06-10, -9 TotalAmt05, -8..-4
        /// Charges11-15, -3 TotalAmt06, -2 round-off and -1 bill amount. For a grid of 40 rows,
        /// TotalAmt01 comes from row 7 and BillAmt from row 39.
        /// </summary>
        void SetChargesAndTotal()
        {
            try
            {
                // A null amount cell becomes 0. This null guard covers only the first subtotal,
                // Charges01-05 and Tax01-03. The later rows call ToString on the cell value
                // directly.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Description cells are never null-checked. A null there throws, the empty catch
                // at the end absorbs it, and every ObjInvoice field after that point keeps the
                // value it had before the call.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Each Perc field receives the encoded string from SetChargesPerc, not a number.
                // If that method fails, it shows its own message and the field gets an empty
                // string.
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
                
                // From this subtotal on, no amount cell is null-checked, so a null amount stops
                // the copy at this row.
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

                // The subtotal rows between the groups supply only an amount. Their description
                // and percentage cells are not read.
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

                // Round-off and bill amount are the final two rows. Any row appended after the
                // footer would shift every offset in this method by one, so each field would read
                // its neighbour's cell.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ee)
            {
            }
        }
        /// <summary>
        /// Returns five values joined by commas for row intRow: the column-31 text, the column-5
        /// number (DblAssVal), the percentage parsed from column 34, the column-2 text and a
        /// one-character type. For example, cells "A", "1000", "18%" and "Freight" give
        /// "A,1000,18,Freight,%". An entry of "250" gives type "#" and "A,1000,250,Freight,#". The
        /// numbers are formatted with the current culture when they are concatenated.
        /// </summary>
        string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are not null-checked. A null in either throws, and the catch
                // block below returns an empty string.
                string StrPercOn = dataGridView1[31, intRow].Value.ToString();
                double DblAssVal;
                // A null or empty column-5 cell counts as 0 instead of failing the conversion.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    DblAssVal = 0;
                }
                else
                {
                    DblAssVal = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double DblChargesPerc;
                string StrPer;
                // A null column-34 cell is treated as an empty entry. It then falls through to the
                // final branch, which gives percentage 0 and type "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    StrPer = "";
                    DblChargesPerc = 0;
                }
                else
                {
                    StrPer = dataGridView1[34, intRow].Value.ToString();
                }
                string StrOnType;
                string StrDesc = dataGridView1[2, intRow].Value.ToString();
                StrOnType = " ";
                // These resets make every path start from percentage 0 and a blank type. They
                // override the value set in the null branch above.
                DblChargesPerc = 0;
                string StrData;
                // For entries longer than one character, a trailing *, x, X, % or = is split off
                // as the type and the rest is parsed. For example, "12.5x" gives 12.5 and type
                // "x". Any other last character means the whole entry is parsed as a plain number
                // with type "#".
                if (StrPer.Length > 1)
                {
                    StrData = StrPer.Substring(StrPer.Length - 1, 1);
                    if (StrData == "*" | StrData == "x" | StrData == "X" | StrData == "%" | StrData == "=")
                    {
                        StrOnType = StrData;
                        DblChargesPerc = double.Parse(StrPer.Substring(0, StrPer.Length - 1));
                    }
                    else
                    {
                        StrOnType = "#";
                        // If the entry ends in a letter other than x or X, double.Parse throws and
                        // the caller gets an empty string.
                        DblChargesPerc = double.Parse(StrPer.ToString());
                    }
                }
                else if (StrPer.Length == 1)
                {
                    // A one-character entry must be a digit. A lone "%" or "x" fails double.Parse
                    // and ends in the catch block, because the suffix check applies only to longer
                    // entries.
                    DblChargesPerc = double.Parse(StrPer);
                    StrOnType = "#";
                }
                else
                {
                    DblChargesPerc = 0;
                    StrOnType = "#";
                }
                string tempSplit = StrPercOn + ',' + DblAssVal + ',' + DblChargesPerc + ',' + StrDesc + ',' + StrOnType;
                return tempSplit;
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An empty string signals failure. SetChargesAndTotal stores it unchanged in the
                // matching Perc field.
                return "";
            }
        }
        #endregion "Charges Related Function"
        #region "Event Implementation Code"
        #region "frmJobworkPurchaseReturnNew_Load"
       
        /// <summary>
        /// When the form loads, writes a start entry to the form log, applies the AmiTheme2016
        /// theme to the form, and applies user rights from Program.LstUserRights. It then writes an
        /// end entry with WriteLog. A failure in any step skips the steps after it and is reported.
        /// </summary>
        private void frmJobworkPurchaseReturnNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        

        #endregion "frmJobworkPurchaseReturnNew_Load"
        #region "Set_DataGridView For Rcpt Pymt Bill "
        /// <summary>
        /// Rebuilds DataGridView2 from scratch. It clears the rows and columns, turns off the
        /// new-row placeholder and lets SetGridViewRcptPymt build the layout for the
        /// "selesReturnBillNew" key. It then writes 0 into column 0 of rows 0 to 3 and labels rows
        /// 1 to 3 in column 4 as "Total On A/c.", "On A/c." and "Total", and sets blnGridChanged.
        /// The layout call must produce at least four rows and five columns; otherwise the indexing
        /// throws and the catch reports it.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                // Row 0 is made visible while its cells are written and is hidden again at the
                // end. It keeps its zero and empty-text values but is not shown.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value ="";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                blnGridChanged = true;
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion "Set_DataGridView For Rcpt Pymt Bill"
        /// <summary>
        /// Places the agent pick list at 600,50 with a size of 375 by 350. It then fills the list
        /// with the accounts of the group number held in Program.oGlobal.GrpSupplierAgent,
        /// converted to a string for the lookup. If the lookup throws, the list keeps its previous
        /// items and the error is reported.
        /// </summary>
        private void alstAgent_ShowList()         
        {
            try
            {
                this.alstAgent.X_Axis = 600;
                this.alstAgent.Y_Axis = 50;
                this.alstAgent.W_Width = 375;
                this.alstAgent.H_Height = 350;

                this.alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Adds the item entered in the item fields to the grid through AddItem, then clears the
        /// entry boxes. In "New" mode the item is added with id 0. In "Edit" mode the id is read
        /// from txtid and also stored in ItemId. Any other SaveFlag value does nothing. An empty
        /// item selection shows a warning and returns focus to the item list without adding
        /// anything.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // Convert.ToInt64("0") always yields 0. In New mode, ItemId is left unchanged
                    // and 0 is passed instead.
                    AddItem(Convert.ToInt64("0"));
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // txtid must hold an integer. Blank or non-numeric text makes Convert.ToInt64
                    // throw, and the catch reports it without adding or clearing anything.
                    ItemId = Convert.ToInt64(txtid.Text);
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
                }
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region "Validate_Entry"
        /// <summary>
        /// Returns true only when all three checks pass. Each check runs even after an earlier one
        /// fails, so one call can show several warnings. Each failing check sets Success to false.
        /// Any exception, such as a non-numeric txtInvoiceNo, is reported and yields false.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                // The supplier id for the first duplicate check comes from the selection in
                // alstWorker.
                Int64 intAccSupId = alstWorker.SelId;
                string StrInvNo = txtPurchaseInvNo.Text.ToString();
                bool Success = true;
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    Success = false;
                }
                // Asks the data layer whether a record exists with the same supplier id, purchase
                // invoice number and prefix. ItemId is passed along as well.
                bool Duplicate = ObjPurchaseDL.IsDuplicate_Record(intAccSupId, StrInvNo.ToString(),txtPrefix.Text.ToString(),ItemId);
                if (Duplicate == true)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    Success = false;
                }
                // Convert.ToInt32 throws on empty or non-numeric text. That skips the remaining
                // check and goes to the catch, which returns false.
                int intInovoiceNum = Convert.ToInt32(txtInvoiceNo.Text.ToString());
                // The second duplicate check keys on prefix, suffix and the numeric invoice
                // number, again passing ItemId. A duplicate moves focus to txtInvoiceNo.
                bool InvoiceNumIsDuplicate = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(),txtSuffix.Text.ToString(),intInovoiceNum,ItemId);
                if (InvoiceNumIsDuplicate == true)
                {
                    System.Windows.Forms.MessageBox.Show("Record is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtInvoiceNo.Focus();
                    Success = false;
                }
                return Success;
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion "Validate_Entry"
        #endregion "End of Event Implementation Code"       
    }
}

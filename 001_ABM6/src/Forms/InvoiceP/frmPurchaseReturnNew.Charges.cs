/*
 * Copies the footer rows of the purchase-return item grid (charges, taxes, running totals,
 * round-off and bill amount) into ObjInvoice, and loads the unit and godown combos, the second
 * grid, the agent list, add-item focus and entry validation for the form. SetChargesAndTotal reads
 * the last 33 rows of dataGridView1 by counting back from Rows.Count, and calls SetChargesPerc for
 * each charge or tax row to pack that row's formula, amount, rate and symbol into one
 * comma-separated string. Every method catches its own exceptions, shows a message built from the
 * form and method name, and writes it to the exception log. So a failure partway through a method
 * leaves the fields set before it assigned and the later ones unchanged.
 */
using System;
using System.Windows.Forms;
using Weldano;
using System.Collections.Generic;
using System.Reflection;
using ABM6_Invoice.DataLayer;
using ABM6_Item;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNew : Form
    {
        /// <summary>
        /// Footer rows sit at fixed offsets from the end of the grid. Count-33 is TotalAmt01;
        /// Count-32..-28 hold charges 1-5; Count-27 is TotalAmt02; Count-26..-22 hold taxes 1-5;
        /// Count-21 is TotalAmt03; Count-20..-16 hold charges 6-10; Count-15 is TotalAmt04;
        /// Count-14..-10 hold taxes 6-10; Count-9 is TotalAmt05; Count-8..-4 hold charges 11-15;
        /// Count-3 is TotalAmt06; Count-2 is round-off; Count-1 is the bill amount. Column 3 holds
        /// the description and column 35 the amount. With 40 rows, TotalAmt01 is row 7 and BillAmt
        /// is row 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // The grid needs at least 33 rows. With fewer, the index goes negative and the
                // indexer throws into the catch before any field is set. Only TotalAmt01,
                // Charges01-05 and Tax01-03 map a null amount cell to 0.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // A null description cell throws a NullReferenceException here, because ToString
                // is called without a null check.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Stores the packed "formula,amount,rate,default,symbol" string, or an empty
                // string if SetChargesPerc hit an error on this row.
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

                // The subtotal rows have no null check, so an empty amount cell here stops the
                // copy and leaves the tax fields and everything after them unassigned.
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

                // The property name Tax03Des__IM_Tax03Desc is spelled differently from the other
                // description properties; it is used as it stands.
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
                // From Tax04 onward no amount cell is null-checked, so each remaining row must
                // hold a value or the rest of the copy is skipped.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // TotalAmt03 is read from Count-21, the row just after the fifth tax, before the
                // second block of charges starts.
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

                // The description properties for taxes 6-10 begin with a lowercase "tax", unlike
                // the Perc and Amt properties next to them.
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

                // TotalAmt05 comes from Count-9 and separates taxes 6-10 from charges 11-15.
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
                // Round-off and the bill amount are the last two rows, Count-2 and Count-1.
                // BillAmt is therefore always the final grid row.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());                
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  SetChargesAndTotal()  :
                // <message> Source : <source>". It is shown to the user and also written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "formula,amount,rate,default,symbol" from row intRow, using column 31 for the
        /// formula, column 5 for the amount, column 34 for the multiplier text and column 2 for the
        /// default. For example, formula F, amount 100, multiplier "18%" and default Y give
        /// "F,100,18,Y,%". The fields are joined with plain commas, so the string can only be split
        /// back into five parts if no field contains a comma.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // A null formula or default cell throws here, and the method returns an empty
                // string from the catch.
                string strFormula = dataGridView1[31, intRow].Value.ToString();
                // A null or empty amount cell counts as 0; any other text must parse as a double.
                double dblAmt = dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "" ? 0 : Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                double dblPerc;
                string strDataGridMultiplier;
                // A null multiplier cell becomes an empty string, which takes the last branch
                // below and gives rate 0 with symbol "#". The dblPerc value set here is
                // overwritten at the reset a few lines down.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strDataGridMultiplier = "";
                    dblPerc = 0;
                }
                else
                {
                    strDataGridMultiplier = dataGridView1[34, intRow].Value.ToString();
                }
                string strSymbol;
                string strDefault = dataGridView1[2, intRow].Value.ToString();
                strSymbol = " ";
                dblPerc = 0.0;
                string strMultiplier;
                // Multi-character text is checked for a trailing operator. "18%" gives symbol "%"
                // and rate 18, "2x" gives "x" and 2, and "12.5" gives "#" and 12.5.
                if (strDataGridMultiplier.Length > 1)
                {
                    strMultiplier = strDataGridMultiplier.Substring(strDataGridMultiplier.Length - 1, 1);
                    // The non-short-circuit | evaluates every comparison, but on bools it gives
                    // the same result as ||.
                    if (strMultiplier == "*" | strMultiplier == "x" | strMultiplier == "X" | strMultiplier == "%" | strMultiplier == "=")
                    {
                        strSymbol = strMultiplier;
                        // Everything before the operator must parse. Text such as "ab%" throws a
                        // FormatException here, which makes the method return an empty string.
                        dblPerc = Convert.ToDouble(strDataGridMultiplier.Substring(0, strDataGridMultiplier.Length - 1));
                    }
                    else
                    {
                        strSymbol = "#";
                        dblPerc = Convert.ToDouble(strDataGridMultiplier.ToString());
                    }
                }
                else if (strDataGridMultiplier.Length == 1)
                {
                    dblPerc = Convert.ToDouble(strDataGridMultiplier);
                    strSymbol = "#";
                }
                else
                {
                    dblPerc = 0.00;
                    strSymbol = "#";
                }
                // Doubles are concatenated with the current culture's formatting, so the amount
                // and rate text follows the machine's number format.
                string strPerc = strFormula + "," + dblAmt + "," + dblPerc + "," + strDefault + "," + strSymbol;
                return strPerc;
            }
            catch (Exception ex)
           {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An empty string tells the caller the row could not be packed; SetChargesAndTotal
                // stores it as the Perc value without checking.
                return "";
            } 
        }

        /// <summary>
        /// On load the form writes a start entry through WriteFormLog, applies the theme, applies
        /// the current user's rights to the form's controls, and then writes an end entry through
        /// WriteLog.
        /// </summary>
        private void frmPurchaseReturnNew_Load(object sender, EventArgs e)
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

        /// <summary>
        /// Fills cmbUnit with one AmisysItem per unit from ObjUnitMasterDL.ReadAll, each carrying
        /// the unit text and its id.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> LstUnitMaster = new List<UnitMaster>();
                LstUnitMaster = Program.ObjUnitMasterDL.ReadAll();
                // Clearing first means repeated calls never add duplicate entries.
                cmbUnit.Items.Clear();

                // With no units the combo stays empty and its Text is left unchanged, because
                // Items[0] is only read when at least one unit exists.
                if (LstUnitMaster.Count > 0)
                {
                    for (int i = 0; i < LstUnitMaster.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(LstUnitMaster[i].Unit__UM_Unit.ToString(), LstUnitMaster[i].UnitID__UM_Id));
                    }
                    // Setting Text to the first item's text shows the first unit by default.
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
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
        /// Fills cmbGoDown with a "----" entry whose id is 0, followed by the godowns from
        /// ComboItemGodown. The combo then shows the globally configured godown if one is set, or
        /// the placeholder if not.
        /// </summary>
        public void Fill_ComboGodown()
        {
            try
            {
                List<GodownMaster> LstGodownMaster = new List<GodownMaster>();
                LstGodownMaster = Program.ObjItemDL.ComboItemGodown();
                cmbGoDown.Items.Clear();
                // The placeholder is added before the list is checked, so Items[0] always exists
                // when the else branch reads it, even if there are no godowns.
                cmbGoDown.Items.Add(new AmisysItem("----", 0));

                if (LstGodownMaster.Count > 0)
                {
                    for (int i = 0; i < LstGodownMaster.Count; i++)
                    {
                        cmbGoDown.Items.Add(new AmisysItem(LstGodownMaster[i].Name__GM_Name.ToString(), LstGodownMaster[i].Id__GM_Id));
                    }
                }

                // A non-empty global godown name is written into Text. A name that matches no
                // entry still sets the text but does not match an item.
                if (Program.oGlobal.Godown != "")
                {
                    cmbGoDown.Text = Program.oGlobal.Godown.ToString();
                }
                else
                {
                    cmbGoDown.Text = cmbGoDown.Items[0].ToString();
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
        /// Rebuilds DataGridView2 from scratch by clearing its rows and columns and then letting
        /// AmiGridView.SetGridViewRcptPymt lay it out under the key "selesReturnBillNew". The
        /// layout must create at least four rows, because rows 0-3 are written directly afterwards;
        /// with fewer rows the indexer throws into the catch.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // Turning off the new-row placeholder keeps the grid to the rows created by the
                // layout call.
                DataGridView2.AllowUserToAddRows = false;                
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                // Row 0 is given a zero id and empty text and is then hidden at the end, leaving
                // the rows labelled "Total On A/c.", "On A/c." and "Total" in column 4 visible.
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
                // Marks the grid as changed once it has been rebuilt and seeded.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent list 650 pixels right of and 10 pixels below the gbWork group box,
        /// keeps its current width, and fixes its height at 350. It then fills the list with the
        /// accounts in the supplier-agent group, whose number is passed as a string.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y + 10;
                alstAgent.W_Width = alstAgent.Width;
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

        /// <summary>
        /// Adds the current item through SetAddItemNew, then moves focus according to the
        /// AddItemFocus key in the PurchaseReturn section of the company INI file, which defaults
        /// to "Group".
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string strAfterAddItem = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni , "PurchaseReturn", "AddItemFocus", "Group");

                // "Item" focuses the item list, and "Barcode" leaves focus wherever SetAddItemNew
                // left it. Any other value, including the default "Group", focuses the group
                // combo.
                if (strAfterAddItem == "Item")
                {
                    alstItem.Focus();
                }
                else if (strAfterAddItem != "Barcode")
                {
                    cmbGroup.Focus();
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
        /// Runs all three checks without stopping at the first failure. Each failed check shows its
        /// own warning, moves focus and clears the flag, so one call can show several messages and
        /// the last focus change wins. Returns true only when all three checks pass.
        /// </summary>
        private Boolean Validate_Entry()
        {
            try
            {
                Int64 lngCode = alstCustomer.SelId;
                String strInvoiceNo = txtPurchaseInvNo.Text.ToString();
                Boolean blnFlag = true;

                // An empty purchase invoice number fails the first check, and focus goes to
                // txtInvNo rather than to txtPurchaseInvNo.
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnFlag = false;
                }

                // Checks for a duplicate using the selected customer id, the purchase invoice
                // number, the prefix and ItemId.
                Boolean blnDuplicate = ObjPurchaseDL.IsDuplicate_Record(lngCode, strInvoiceNo.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (blnDuplicate == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnFlag = false;
                }

                // Convert.ToInt32 throws on empty or non-numeric text. The catch then shows the
                // error and returns false, which also skips the duplicate invoice number check.
                int strNoInvoice = Convert.ToInt32(txtInvoiceNo.Text.ToString());
                // Checks whether the combination of prefix, suffix and numeric invoice number
                // already exists for ItemId.
                Boolean blnInvoiceNum = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString() ,strNoInvoice, ItemId);
                if (blnInvoiceNum == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvoiceNo.Focus();
                    blnFlag = false;
                }
                return blnFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception counts as a failed validation, so the caller sees false rather
                // than an error.
                return false;
            }
        }
    }
}

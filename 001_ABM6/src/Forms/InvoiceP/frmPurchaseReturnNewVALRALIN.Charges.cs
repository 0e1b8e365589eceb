/*
 * Copies the summary rows at the bottom of the invoice grid into the shared invoice object, and
 * handles several other form tasks: form load, setup of the second grid, the agent list popup,
 * adding an item and checking an invoice for duplicates. SetChargesAndTotal reads a fixed block of
 * 33 rows counted back from the end of dataGridView1 and calls SetChargesPerc for each charge or
 * tax row. SetChargesPerc packs that row's tag, percent, parsed amount, description and mode
 * character into one comma-joined string. btnAdd_Click checks the entry fields in a fixed order,
 * then hands off to SetAddItemNew or SetAddItemEdit depending on the SaveFlag and Flag fields.
 * Validate_Entry asks the purchase data layer about duplicates before anything is saved. Most
 * methods share the same error handling: they build LogMessage, show it in a message box and write
 * it to the exception log.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewVALRALIN : Form
    {
        #region Function

        /// <summary>
        /// Row indexes are taken relative to Rows.Count, so the last 33 rows must be the summary
        /// block. With 40 rows, the first index read is 40 - 33 = 7 and the last is 40 - 1 = 39.
        /// With fewer than 33 rows the first index is negative, the indexer throws, and the empty
        /// catch leaves ObjInvoice unchanged.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Assignments run one after another inside a single try. If any cell throws, every
            // field after it keeps its previous value while the fields before it are already
            // overwritten, so ObjInvoice can end up partly refreshed.
            try
            {
                // A null amount cell becomes 0 here. Rows read without a null check call ToString
                // on the Value and throw on an empty cell, which ends the whole method at that
                // point.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else { ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString()); }

                // Column 3 is stored as the description. A null in column 3 throws at ToString
                // before the percent and amount of this row are read.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc property receives SetChargesPerc's comma-joined descriptor string, not
                // a plain number. The same row index is passed so the descriptor and the amount
                // come from the same line.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc((dataGridView1.Rows.Count - 32));
                // The ternary form does the same null-to-zero mapping as the if/else blocks used
                // for the next rows.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc((dataGridView1.Rows.Count - 31));
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else { ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString()); }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc((dataGridView1.Rows.Count - 30));
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else { ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString()); }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc((dataGridView1.Rows.Count - 29));
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else { ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString()); }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc((dataGridView1.Rows.Count - 28));
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else { ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString()); }

                // This total row has no null check, so an empty cell throws here and Tax01 onward
                // are not assigned.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Tax rows follow the same description, descriptor and amount pattern as the
                // charge rows, starting 26 rows from the end.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc((dataGridView1.Rows.Count - 26));
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else { ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString()); }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc((dataGridView1.Rows.Count - 25));
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else { ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString()); }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                // This row's descriptor is assigned to the property spelled Tax03Perc, while the
                // neighbouring rows use the double-named form; the assignment is kept exactly as
                // it is spelled.
                ObjInvoice.Tax03Perc = SetChargesPerc((dataGridView1.Rows.Count - 24));
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else { ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString()); }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc((dataGridView1.Rows.Count - 23));
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc((dataGridView1.Rows.Count - 22));
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // The total rows sit every six rows (Count-33, -27, -21, -15, -9, -3), each after
                // a group of five charge or tax rows.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc((dataGridView1.Rows.Count - 20));
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc((dataGridView1.Rows.Count - 19));
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc((dataGridView1.Rows.Count - 18));
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc((dataGridView1.Rows.Count - 17));
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc((dataGridView1.Rows.Count - 16));
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                // These description setters use a lowercase "tax" prefix, which is different from
                // the Perc and Amt setters on the same rows.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc((dataGridView1.Rows.Count - 14));
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc((dataGridView1.Rows.Count - 13));
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc((dataGridView1.Rows.Count - 12));
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc((dataGridView1.Rows.Count - 11));
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc((dataGridView1.Rows.Count - 10));
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc((dataGridView1.Rows.Count - 8));
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc((dataGridView1.Rows.Count - 7));
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc((dataGridView1.Rows.Count - 6));
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc((dataGridView1.Rows.Count - 5));
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc((dataGridView1.Rows.Count - 4));
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                // The last three rows of the grid are the final total, the round-off and the bill
                // amount, in that order.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                // The second-to-last row is stored as the round-off value.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // The last row of the grid is stored as the bill amount.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Builds "tag,percent,amount,description,mode" from columns 31, 5, 34 and 2 of the given
        /// row. On any exception it shows and logs the error and returns an empty string.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is read without a null check, so an empty tag cell throws and the
                // method returns "".
                string strTag = dataGridView1[31, intRow].Value.ToString();
                double intPercent;
                // A null or empty percent cell gives 0. Non-numeric text throws a FormatException,
                // which the catch handles.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                { intPercent = 0; }
                else
                { intPercent = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()); }
                double dblAmount;
                string strValue;
                // A null amount cell leaves strValue empty, which leads to the zero-amount, "#"
                // branch below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strValue = ""; dblAmount = 0;
                }
                else
                    strValue = dataGridView1[34, intRow].Value.ToString();
                string strMode;

                // Column 2 becomes the description field. The value in column 3 is stored
                // separately by SetChargesAndTotal.
                string strDesc = dataGridView1[2, intRow].Value.ToString();

                // These defaults are overwritten by every branch below, so each path sets its own
                // mode and amount.
                strMode = " ";
                dblAmount = 0;
                // For text of two or more characters, a trailing "*", "x", "X", "%" or "=" is
                // taken off and kept as the mode, and the rest is parsed. For example, "12.5%"
                // gives mode "%" and amount 12.5, and "100=" gives "=" and 100.
                if (strValue.Length > 1)
                {
                    string text = strValue.Substring(strValue.Length - 1, 1);
                    if (text == "*" || text == "x" || text == "X" || text == "%" || text == "=")
                    {
                        strMode = text;
                        dblAmount = double.Parse(strValue.Substring(0, strValue.Length - 1));
                    }
                    else
                    {
                        // Without a recognised suffix the whole text is parsed and the mode is
                        // "#". For example, "250" gives "#" and 250, while "25a" throws.
                        strMode = "#";
                        dblAmount = double.Parse(strValue.ToString());
                    }
                }
                else if (strValue.Length == 1)
                {
                    dblAmount = double.Parse(strValue);
                    strMode = "#";
                }
                else
                {
                    // An empty value gives amount 0 with mode "#".
                    dblAmount = 0;
                    strMode = "#";
                }
                // The numbers are turned into text with string concatenation, so they follow the
                // current culture's formatting. Any comma inside the description also becomes part
                // of the joined string. Example: tag "T1", percent 18, "12.5%" and description
                // "Freight" give "T1,18,12.5,Freight,%".
                string strResult = strTag + "," + intPercent + "," + dblAmount + "," + strDesc + "," + strMode;
                return strResult;
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            // Reached only after the catch, so callers receive "" for any row that could not be
            // read.
            return "";
        }

        /// <summary>
        /// Writes a start log entry, applies the theme to the form, sets the controls according to
        /// the user rights list, then writes an end log entry. If any step throws, the end entry is
        /// skipped and the error is shown.
        /// </summary>
        private void frmPurchaseReturnNewVALRALIN_Load(object sender, EventArgs e)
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
        /// Clears both rows and columns before the shared helper rebuilds the grid by ref, so no
        /// earlier layout or data survives. The writes below assume the helper creates at least
        /// four rows and at least five columns.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // Turning off user-added rows keeps the row count at what the helper created, so
                // the fixed indexes 0 to 3 stay valid.
                DataGridView2.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                // Row 0 is shown while its cells are set and hidden afterwards. It stays in the
                // grid holding 0 and an empty string but is not displayed.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                // Rows 1 to 3 get 0 in column 0 and a fixed caption in column 4.
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                // Set only after seeding succeeds, so an exception during setup leaves
                // blnGridChanged as it was.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent list 650 pixels right of and 10 pixels below gbWork's location, with a
        /// fixed height of 350. It then loads the list with accounts whose group number is the
        /// global supplier-agent group, passed as a string.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       /// <summary>
       /// Checks run in a fixed order and stop at the first failure: item, case number, cut number,
       /// quantity, then rate. Each failure focuses the matching control and returns before
       /// anything is added.
       /// </summary>
       private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtRollNo.Text == "")
                {
                    MessageBox.Show("Please Enter CaseNo", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRollNo.Focus();
                    return;
                }
                if (txtCategory.Text == "")
                {
                    MessageBox.Show("Please Enter Cut No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCategory.Focus();
                    return;
                }
                // Catches blank text or the literal "0". Text such as "0.0" or "-1" passes here
                // and is rejected by the numeric check below.
                if (txtMeterQty.Text.ToString() == "" || txtMeterQty.Text.ToString() == "0")
                {
                    MessageBox.Show("Please enter Qty", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMeterQty.Focus();
                    return;
                }
                if (Convert.ToDouble(txtMeterQty.Text.ToString())<=0)
                {
                    MessageBox.Show("Meters. Must be greater then zero");
                    txtMeterQty.Focus();
                    return;
                }

                // A blank rate is written back as "0", so the zero-rate prompt below also appears
                // for an empty field.
                if (this.txtRate.Text == "")
                {
                    this.txtRate.Text = "0";
                }
                if (Convert.ToDouble(this.txtRate.Text.ToString()) <= 0.0)
                {

                    // Answering Yes lets the item through with a zero or negative rate, and No
                    // returns to the rate box. Non-numeric rate text throws before this prompt is
                    // shown.
                    DialogResult dr = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        this.txtRate.Focus();
                        return;
                    }
                }

                // The row is added only in New or Edit mode. Flag then chooses between
                // SetAddItemNew for "N" and SetAddItemEdit for "E".
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItemNew();
                    }
                    else if (Flag == "E")
                    {
                        SetAddItemEdit();
                    }
                }
                // Runs whenever validation passes, even if neither SaveFlag nor Flag matched and
                // no row was added.
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //----  Validate Entry -------
        private bool Validate_Entry()
        {
            // Returns true only when the purchase invoice number is filled in and both duplicate
            // checks come back false. Any exception returns false after the message is shown, so
            // the caller treats a failure the same as invalid input.
            try
            {
                // The selected customer id and the purchase invoice number make up the key for the
                // first duplicate check.
                long CustomerId = alstCustomer.SelId;
                string pur_InvoiceNumber = txtPurchaseInvNo.Text.ToString();
               
                bool blnGo = true;
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnGo = false;
                    return blnGo;
                }
                bool isduplicateRecord;
                
                    // The first duplicate check uses the customer, the purchase invoice number,
                    // the prefix and ItemId.
                    isduplicateRecord = ObjPurchaseDL.IsDuplicate_Record(CustomerId, pur_InvoiceNumber.ToString(),txtPrefix.Text.ToString(),ItemId);
                    if (isduplicateRecord)
                    {
                        MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtInvNo.Focus();
                        blnGo = false;
                        return blnGo;
                    }

                // A blank or non-integer invoice number throws here, and the catch returns false.
                int InvoiceNum = Convert.ToInt32(txtInvoiceNo.Text.ToString());
              
                    // The second duplicate check uses the prefix, the suffix, the numeric invoice
                    // number and ItemId.
                    isduplicateRecord = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvoiceNum,ItemId);
                    if (isduplicateRecord)
                    {
                        MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtInvoiceNo.Focus();
                        blnGo = false;
                        return blnGo;
                    }
                
                
               
                // blnGo is still true at this point, because every failing check has already
                // returned false.
                return blnGo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }
        #endregion

       
    }
}

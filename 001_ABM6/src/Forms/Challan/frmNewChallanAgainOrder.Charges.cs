/*
 * Copies the grid's summary rows and per-row tax and charge details into ObjChallan, and handles
 * the form's cancel, invoice-number, grid-edit and row-delete events. SetChargesAndTotal reads the
 * last 33 grid rows at fixed offsets from Rows.Count, and SetChargesPerc packs one such row's
 * settings into a comma-separated string. The cell-change handlers call
 * AmiGridView.InvoiceGridCalculate while blnGridChanged is true, then show two last-row values in
 * text boxes. Double-clicking an item row loads it into the entry controls and sets Flag to "E",
 * which blocks row deletion while it stays "E". After a row is deleted, Fill_SequenceNo renumbers
 * the item rows.
 */
#region << using >>
using System;
using System.Linq;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using Weldano;
using System.Reflection;
#endregion

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanAgainOrder : Form
    {
        #region <Events>
        /// <summary>
        /// Expects the grid's bottom 33 rows in a fixed order, counted up from the last row.
        /// Rows.Count-33 is total 1, -32 to -28 charges 1 to 5, -27 total 2, -26 to -22 taxes 1 to
        /// 5, -21 total 3, -20 to -16 charges 6 to 10, -15 total 4, -14 to -10 taxes 6 to 10, -9
        /// total 5, -8 to -4 charges 11 to 15, -3 total 6, -2 round-off and -1 the bill amount.
        /// Column 3 gives each description and column 35 each amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // With fewer than 33 rows this index is negative and the grid throws. The catch
                // then reports the error and nothing is copied.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjChallan.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Description cells have no null check. An empty column 3 cell throws here, and
                // every field after it keeps its earlier value.
                ObjChallan.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns null when it fails, so this field can be set to null
                // while the copy carries on.
                ObjChallan.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Most of the later amounts have no null check, so an empty amount cell there
                // throws and ends the copy. Only the first total, charges 1 to 5 and taxes 1 to 3
                // fall back to 0.
                ObjChallan.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());


                ObjChallan.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjChallan.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);

                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjChallan.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjChallan.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjChallan.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjChallan.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjChallan.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjChallan.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjChallan.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjChallan.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjChallan.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjChallan.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // Totals are read only from column 35. They have no description or SetChargesPerc
                // string.
                ObjChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjChallan.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjChallan.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjChallan.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjChallan.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjChallan.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjChallan.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjChallan.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjChallan.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjChallan.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjChallan.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjChallan.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjChallan.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjChallan.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Each total sits in the row just after the five charge or tax rows above it.
                // Total 3, for example, follows taxes 1 to 5.
                ObjChallan.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                ObjChallan.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjChallan.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjChallan.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjChallan.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjChallan.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjChallan.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjChallan.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjChallan.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjChallan.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjChallan.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjChallan.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjChallan.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjChallan.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjChallan.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjChallan.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjChallan.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                ObjChallan.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjChallan.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjChallan.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjChallan.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjChallan.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjChallan.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjChallan.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjChallan.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjChallan.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjChallan.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjChallan.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjChallan.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjChallan.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjChallan.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjChallan.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjChallan.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                ObjChallan.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjChallan.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjChallan.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjChallan.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjChallan.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjChallan.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjChallan.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjChallan.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjChallan.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjChallan.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjChallan.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjChallan.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjChallan.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjChallan.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjChallan.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                // The last three rows hold total 6, the round-off and the bill amount. The bill
                // amount in the last row is the same cell that the grid-change handlers show in
                // txtTotal.
                ObjChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjChallan.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjChallan.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception exp)
            {
                // Every handler in this file uses the same error path. It builds the form name,
                // the method name from reflection and the exception text into LogMessage, shows it
                // in a message box, and then writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                           exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "rule,calculation,value,drCr,suffix" from columns 31, 5, 34 and 2 of the given
        /// row. For example, rule cell "A", calculation 100, column 34 "5%" and drCr "D" give
        /// "A,100,5,D,%". On any exception it reports the error and returns null.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read without a null check, so an empty cell in either one
                // makes the method return null.
                string chargeRule = dataGridView1[31, intRow].Value.ToString();
                double calculation;
                // An empty calculation cell counts as 0 rather than throwing.
                if (dataGridView1[5, intRow].Value == null)
                {
                    calculation = 0;
                }
                else
                {
                    calculation = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double percValue;
                string percStr;
                // A null column 34 becomes an empty string, which falls through to the last branch
                // below and gives value 0 with suffix "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    percStr = "";
                    percValue = 0;
                }
                else
                {
                    percStr = dataGridView1[34, intRow].Value.ToString();
                }
                string suffix;
                // In this row column 2 is read as text. In item rows, Fill_Controls_From_GridView
                // parses the same column as an integer group id.
                string drCr = dataGridView1[2, intRow].Value.ToString();
                suffix = " ";
                percValue = 0;
                // Each of the three branches sets the suffix, so the " " default is never
                // returned.
                if (percStr.Length > 1)
                {
                    string lastChar =percStr.Substring(percStr.Length - 1, 1);
                    // Only a trailing *, x, X, % or = counts as a marker. It is kept as the suffix
                    // and removed before parsing, so "2.5x" gives value 2.5 with suffix "x".
                    if (lastChar == "*"| lastChar == "x"| lastChar == "X"| lastChar == "%" | lastChar == "=")
                    {
                        suffix = lastChar;
                        // If only a marker and a sign are left, such as "-%", the parse fails and
                        // the method returns null.
                        percValue = double.Parse(percStr.Substring(0, percStr.Length - 1));
                    }
                    else
                    {
                        suffix = "#";
                        // With no marker the whole text must be a number. "12.5" gives 12.5 with
                        // suffix "#", and "12a" throws.
                        percValue = double.Parse(percStr.ToString());
                    }
                }
                else if (percStr.Length == 1)
                {
                    // A single character must be a digit. "5" gives 5 with suffix "#", while a
                    // lone "%" throws and the method returns null.
                    percValue = double.Parse(percStr);
                    suffix = "#";
                }
                else
                {
                    percValue = 0;
                    suffix = "#";
                }

                // The doubles are joined with their default string form, so 12.5 appears as
                // written and 100.0 as "100".
                string gstr = chargeRule + "," + calculation + "," + percValue + "," + drCr + "," + suffix;
                return gstr;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Closes the form only after the user answers Yes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                DialogResult result = MessageBox.Show("Do You want to Close the Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
                // Edit, View and any other SaveFlag all lead to the same Close call.
                if (this.SaveFlag == "Edit" || this.SaveFlag == "View")
                {
                    this.Close();
                }
                else
                {
                    this.Close();
                }


            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                           exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every change to txtInvNo and keeps the invoice number and challan number boxes
        /// in step with it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Int32 intNo = 0;
                // Empty text is treated as 0, so clearing the box still calls GetInvoiceNumber
                // with 0.
                if (txtInvNo.Text.Length > 0)
                {
                    // Text that is not a whole number, or is too large for Int32, throws. The
                    // catch then reports it, and neither box below is updated.
                    intNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(intNo);
                // The challan number shows the parsed value, not the typed text, so "0012" is
                // shown as "12".
                txtChallanNo.Text = intNo.ToString();

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The recalculation runs only while blnGridChanged is true.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");
                    int rowCount = dataGridView1.Rows.Count;
                    // After recalculation, columns 28 and 35 of the last row are copied into txtP
                    // and txtTotal. Column 35 of that row is the cell SetChargesAndTotal stores as
                    // the bill amount.
                    txtP.Text = dataGridView1[28, rowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowCount - 1].Value.ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                           exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region:: Fill Controls From Grid View::

        /// <summary>
        /// Loads the current grid row into the item entry controls, but only for item rows. Rows
        /// with an empty column 10, a column 1 containing 'T', or a column 10 other than "I" leave
        /// the controls and Flag unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow _row = new DataGridViewRow();
                // If no row is current, the index read below throws and the catch reports it.
                _row = dataGridView1.CurrentRow;

                if (dataGridView1[10, _row.Index].Value != null && dataGridView1[10, _row.Index].Value.ToString() != "")
                {
                    // Column 1 is parsed as a long below, so this check screens out marked ids
                    // before the parse is reached.
                    if (!dataGridView1[1, _row.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, _row.Index].Value.ToString() == "I")
                        {
                            IntRow = _row.Index;
                            // IntRow and GvId record which row and id are being edited. Column 4
                            // holds the item id and column 5 the item name.
                            GvId = Convert.ToInt64(dataGridView1[1, _row.Index].Value.ToString());
                            GrpId = int.Parse(dataGridView1[2, _row.Index].Value.ToString());
                            string mstr = dataGridView1[3, _row.Index].Value.ToString();
                            this.cmbGroup.Text = mstr.ToString();
                            int nn = int.Parse(dataGridView1[4, _row.Index].Value.ToString());
                            string tt = dataGridView1[5, _row.Index].Value.ToString();
                            alstItem.SelText =tt.ToString();
                            alstItem.SelId = nn;
                            this.txtDesign.Text = dataGridView1[7, _row.Index].Value.ToString();
                            this.txtItemRemarks.Text = dataGridView1[21, _row.Index].Value.ToString();
                            this.txtTrnasBaleNo.Text= dataGridView1[23, _row.Index].Value.ToString();
                            this.txtPcs.Text = dataGridView1[28, _row.Index].Value.ToString();
                            this.txtCut.Text = dataGridView1[29, _row.Index].Value.ToString();
                            this.txtRate.Text= dataGridView1[34, _row.Index].Value.ToString();
                            // Flag "E" marks an edit in progress, and
                            // dataGridView1_UserDeletingRow refuses every deletion while it is
                            // set.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Starts an edit of the double-clicked row by loading it into the entry controls.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption changes before the row is checked, so it reads "Edit" even
                // when Fill_Controls_From_GridView skips a row that is not an item row.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();                   
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region <Methods>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Repeats the dataGridView1_CurrentCellChanged logic for cell value changes. It also
        /// recalculates only while blnGridChanged is true and refreshes txtP and txtTotal from the
        /// last row.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");
                    int rowCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowCount - 1].Value.ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                           exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only item rows (column 10 = "I") may be deleted, and only after the user confirms.
        /// Setting the row visible again after cancelling keeps a row the grid would otherwise have
        /// hidden. The row checked is e.Row, the row being deleted.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Deletion is refused while a double-clicked row is loaded for editing, so the row
                // being edited cannot be removed from under the controls.
                if (Flag == "E" )
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                string frm = "";
                int rowIndex = e.Row.Index;
                // This reads column 10 of e.Row's index, the row being deleted, which may differ
                // from the current row.
                if (dataGridView1[10, rowIndex].Value.ToString() == "I")
                {
                    frm = "T";
                }
                if (frm == "T")
                {
                    // The logged name comes from the current cell, not from e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                           exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }

        /// <summary>
        /// Asks the user to confirm deleting e.Row. Yes lets the deletion go ahead and recalculates
        /// when blnGridChanged is true. No cancels it and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // This handler runs during UserDeletingRow, before the grid removes the
                        // row.
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F");
                        }

                        break;
                    case DialogResult.No:
                        // Cancelling stops the grid from removing the row. Making it visible again
                        // keeps the row shown.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                           exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Writes each item row's own grid index into column 0, so the numbers follow grid
        /// positions. For example, items at rows 0, 1 and 3 get 0, 1 and 3, not 0, 1 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    // A null column 10 in any row throws here, so rows after it keep their old
                    // numbers.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }

                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                    exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        #endregion

        /// <summary>
        /// Runs after the grid has removed a row, so Fill_SequenceNo sees the shifted indices. If
        /// row 1 is deleted, the old row 2 becomes index 1 and gets 1.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                           exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

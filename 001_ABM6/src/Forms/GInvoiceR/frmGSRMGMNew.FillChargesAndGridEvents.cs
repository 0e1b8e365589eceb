/*
 * Fills and reacts to two invoice grids on the form. FillSetChargesAndTotal copies the invoice
 * object's totals, charge lines, tax lines, round-off and bill amount into fixed rows counted back
 * from the end of dataGridView1, and it passes each line's packed percentage string to
 * ReversSetChargesPerc, which unpacks it into other columns of the same row. The receipt grid
 * DataGridView2 is driven by three handlers: CellEnter decides which cells may be edited,
 * CellClick ticks a row and sizes its amount, and txtTotal_TextChanged rewrites the top total
 * rows. All three share the blnGridChanged flag, which decides whether CellValueChanged
 * recalculates the grid. The remaining handlers pick GST percentages for an HSN selection by rate
 * band, filter key presses, forward combo selection changes and silence some grid data errors.
 */
#region USING DIRECTIVES
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
#endregion

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMNew : Form
    {

        #region FILL SET CHARGES AND TOTAL

        /// <summary>
        /// Writes the footer block of dataGridView1, with every row addressed from the end.
        /// Count-33 holds TotalAmt01, followed by five charge rows and a total, five tax rows and a
        /// total, five charges and a total, five taxes and a total, then five charges, with
        /// TotalAmt06 at Count-3, round-off at Count-2 and the bill amount in the last row. Amounts
        /// go to column 55 and descriptions to column 3. In a 50-row grid, Charges01 lands on row
        /// 18 and the bill amount on row 49. With fewer than 33 rows a negative index throws and
        /// the catch stops the fill.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Column 0 of the round-off row is a check cell; it is cleared only when RndFlag
                // is exactly "F", and any other value ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // Each charge or tax line takes three writes in this order: the description, then
                // ReversSetChargesPerc for the packed columns of that row, then the amount. Total
                // rows get only the amount. A null property makes ToString throw, which skips
                // every later row.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // Offsets are taken from Rows.Count, which includes the new-row placeholder when
                // the grid allows adding rows, so that setting shifts every footer row by one.
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception exc)
            {
                // Like every catch in this file, this one shows and logs the error and then
                // returns normally, so cells written before the failure stay written and the
                // caller sees no exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message.ToString() + " Source : " + exc.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        #region REVERS SET CHARGES REC

        /// <summary>
        /// Unpacks one row's packed percentage string into that row. Field 1 goes to column 31,
        /// field 2 is parsed as a number and written to column 5, and field 4 goes to column 2.
        /// Column 34 ends up with field 3 followed by field 5, or field 3 alone when field 5 is
        /// "#". For "12,3,-,A,7" the row gets "12", "3", "A" and "-7". Every field is parsed before
        /// the first cell write, so a malformed string leaves the row unchanged.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strValue = "";

                // The packed string holds the five comma-separated fields SetChargesPerc writes:
                // column index, quantity, sign, display text and a trailing display value; each
                // step cuts the leading field off strValue, so a string with fewer than four
                // commas makes IndexOf return -1 and Substring throw, which lands in the catch
                // below.
                strValue = strPerc;

                string strColIndex = strValue.Substring(0, strValue.IndexOf(','));
                // A Substring starting after the first comma with length Length minus field length
                // minus 1 is exactly the rest of the string; for "12,3,-,A,7" strValue becomes
                // "3,-,A,7".
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - (strColIndex.Length) - 1);
                string strCalcType = strValue.Substring(0, strValue.IndexOf(','));

                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - (strCalcType.Length) - 1);

                double qty = Convert.ToDouble(strCalcType);

                string strSign = strValue.Substring(0, strValue.IndexOf(','));
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - (strSign.Length) - 1);
                string strOdspInPerc = strValue.Substring(0, strValue.IndexOf(','));
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - (strOdspInPerc.Length) - 1);

                string strDispPercOrValue;
                // Everything after the fourth comma is kept whole, so commas inside the last field
                // survive.
                strDispPercOrValue = strValue;

                dataGridView1[31, intRow].Value = strColIndex;
                dataGridView1[5, intRow].Value = qty.ToString();

                dataGridView1[34, intRow].Value = strSign;

                dataGridView1[2, intRow].Value = strOdspInPerc;

                // With "#" nothing is appended and column 34 keeps the bare sign; otherwise the
                // two are concatenated, e.g. "-" and "7" give "-7".
                if (strDispPercOrValue == "#")
                {
                    dataGridView1[34, intRow].Value = strSign;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strSign + strDispPercOrValue;
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message.ToString() + " Source : " + exc.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region alstHSNCode_ShowList
        /// <summary>
        /// Only sets where the HSN list appears (250 pixels right of and 150 below gbWork's
        /// location), its 420 by 350 size, and Program.MyCmp2 as objCmp; it opens nothing itself.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }
        #endregion

        #region alstHSNCode_SelIndexChanged

        /// <summary>
        /// Picks GST percentages for the selected HSN code from its rate bands. All three boxes are
        /// zeroed first, so a selection of 0 or less, or a rate outside every band, leaves zeros.
        /// Only one set is ever filled: CGST and SGST when txtGStateCode is empty or equals
        /// Program.oGlobal.StateCode, and IGST otherwise.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    bool chkflag = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        chkflag = false;
                    }
                    System.Data.DataTable dt = new System.Data.DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double dblstartRate = 0;
                        double dblendRate = 0;
                        double dblRate = 0;
                        if (txtRate.Text != "")
                        {
                            // An empty rate counts as 0. Non-numeric text throws on the first
                            // pass, before any box is set, so all three stay "0".
                            dblRate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        dblstartRate = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        dblendRate = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());
                        // Both bounds are inclusive, so rate 1000 matches a band of 0 to 1000, and
                        // the first matching band wins through break.
                        if (dblstartRate <= dblRate && dblendRate >= dblRate)
                        {
                            if (!chkflag)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else
                        {
                            // A band ending at 0 that did not match is applied whatever its start
                            // rate, but without break, so a later matching band overwrites it.
                            // With bands 1001..0 then 0..1000, rate 500 ends with the second
                            // band's values and rate 1500 with the first band's.
                            if (dblendRate == 0)
                            {
                                if (!chkflag)
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message.ToString() + " Source : " + exc.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtDiscper_KeyPress

        /// <summary>
        /// Limits the discount box to digits, backspace (code 8) and the marks '.', '=' and '%';
        /// which marks are allowed depends on the whole current text, not the caret or selection.
        /// The '.' test comes first, so once a dot is present both '=' and '%' are still accepted.
        /// With '=' or '%' present and no dot, only a dot is accepted. For "10=" a '%' is refused;
        /// for "1.5" an '=' is accepted. Setting Handled to true drops the key, which also drops
        /// control keys other than backspace.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains('.'))
            {
                if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 08 || e.KeyChar == '=' || e.KeyChar == '%'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 08 || e.KeyChar == '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 08 || e.KeyChar == '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 08 || e.KeyChar == '.' || e.KeyChar == '=' || e.KeyChar == '%'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        #endregion

        #region txtcgstper_KeyPress

        /// <summary>
        /// The CGST, SGST and IGST boxes all go through the same KeyPressValidation, so a change
        /// there affects all three.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e);
        }
        #endregion
        #region txtsgstper_KeyPress

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }
        #endregion
        #region txtIgstPer_KeyPress

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }
        #endregion


        #region cmbtaxtype_SelectedIndexChanged

        /// <summary>
        /// These three selection handlers each forward to one method. SelectedIndexChanged also
        /// fires when code sets the selection, so those methods run during programmatic changes
        /// too.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        #endregion

        #region cmbInvType_SelectedIndexChanged

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        #endregion

        #region cmbSales_SelectedIndexChanged

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        #endregion

        #region DataGridView2_CellEnter

        /// <summary>
        /// Sets ReadOnly on the whole of DataGridView2 each time a cell is entered, so editability
        /// follows the current cell. In rows 3 up to the one before the last, columns 11 up to the
        /// second-to-last are editable. Every other cell is read-only, including the check column
        /// 1, which CellClick toggles in code instead.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Uses CurrentCell rather than e; with no current cell this throws into the catch
                // and ReadOnly keeps its previous value.
                DataGridViewCell CurrCell = DataGridView2.CurrentCell;
                int RwIndex = DataGridView2.Rows.Count;
                int ColIndex = CurrCell.ColumnIndex;
                int RowIndex = CurrCell.RowIndex;
                // The first three rows and the last row hold the net, advance and receipt totals
                // and are never edited, so the receipt grid is set read-only here.
                if (RowIndex / 3 == 0 || (DataGridView2.Rows.Count - 1 == RowIndex && RowIndex != 0) || RowIndex == 0 || DataGridView2.Rows.Count - 1 == RowIndex)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                // Column 11 is the first editable one; in a 21-column grid, column 20 is the last
                // and stays read-only.
                if (ColIndex > 10 && ColIndex != DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = false;
                }
                else
                {
                    DataGridView2.ReadOnly = true;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message.ToString() + " Source : " + exc.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region DataGridView2_CellValueChanged

        /// <summary>
        /// Recalculates only while blnGridChanged is true; CellClick and txtTotal_TextChanged clear
        /// the flag around their own resets so those writes do not each run RcptPymtGridCalculate.
        /// Afterwards the last row's column 11 is copied into txtRecAmt, the receipt figure that
        /// txtTotal_TextChanged compares with the total.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    // A null receipt total leaves txtRecAmt unchanged.
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message.ToString() + " Source : " + exc.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DataGridView2_CellClick

        /// <summary>
        /// Handles clicks on column 1 of a detail row, meaning rows 3 up to the one before the
        /// last. It reads four values: the net amount from row 1, the available amount from row 2
        /// and the receipt total from the last row, all in column 11, plus the clicked row's
        /// balance from column 20.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strGridAlready = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        // Setting the flag here means every later write in this handler, including
                        // the amount written at the end, recalculates the grid through
                        // CellValueChanged.
                        blnGridChanged = true;
                        double dblNetAmt = 0;
                        double dblAdvAmt = 0;
                        double dblBalAmt = 0;
                        double dblReceiptAmt = 0;
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            dblNetAmt = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dblAdvAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dblBalAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            dblReceiptAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // If receipts already exceed the net amount, the row is zeroed and
                        // unticked with recalculation off, and then one recalculation runs through
                        // a direct call. For example, with net 1000 and receipts 1200, any click
                        // on a detail row clears it.
                        if (dblReceiptAmt > dblNetAmt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // The check value may be "0"/"1" or a boolean, and the string tests come
                        // first because Convert.ToBoolean rejects "0" and "1". A null value throws
                        // into the catch. An unticked row is ticked only when row 2's amount is
                        // non-zero; otherwise the click is ignored.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (dblAdvAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            strGridAlready = "T";
                        }
                        else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (dblAdvAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            strGridAlready = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strGridAlready = "F";
                            } 
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                strGridAlready = "F";
                            }
                        }
                        // A ticked row takes the smaller of row 2's amount and its own balance:
                        // 500 against a balance of 300 gives 300, and 200 against 300 gives 200.
                        // An unticked row gets the integer 0, not the string "0".
                        if (strGridAlready == "T")
                        {
                            if (dblAdvAmt >= dblBalAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = dblBalAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dblAdvAmt.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message.ToString() + " Source : " + exc.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtTotal_TextChanged

        /// <summary>
        /// Keeps column 11 of rows 1 and 2 equal to the number in txtTotal. For example, with total
        /// 800 and receipts 1000, the "I" rows are cleared and 800 is written twice; a total of
        /// 1200 just writes 1200.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblNetAmt = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    // Text that does not parse, such as a lone '-' while typing, throws into the
                    // catch and shows the message box.
                    dblNetAmt = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double dblRcptAmt = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dblRcptAmt = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                // If receipts exceed the total but are not positive, which can only happen when
                // the total is negative, nothing is written.
                if (dblRcptAmt > dblNetAmt)
                {
                    if (dblRcptAmt > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            blnGridChanged = false;
                            // Scans rows 1 to Count-2, skipping row 0 and the last row. A null
                            // column 0 in that range throws after earlier rows were cleared, and
                            // blnGridChanged stays false until CellClick sets it again.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            // The flag is turned back on before the two writes, so they trigger a
                            // recalculation through CellValueChanged.
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = dblNetAmt.ToString();
                            DataGridView2[11, 2].Value = dblNetAmt.ToString();
                        }
                    }
                }
                else
                {
                    // The flag is not touched here, so whether these writes recalculate depends on
                    // its current value.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblNetAmt.ToString();
                        DataGridView2[11, 2].Value = dblNetAmt.ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + exc.Message.ToString() + " Source : " + exc.Source.ToString();
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        #region dataGridView1_DataError

        /// <summary>
        /// Silences three grid data errors, matched on their exact message text, and only when the
        /// cell's stored value is null. Any other message, or a non-null value, leaves the event
        /// arguments as the grid supplied them. The Boolean case returns at once; the other two
        /// fall through to the next test, which cannot also match.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                var value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                var value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                var value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }

            }
        }
        #endregion

        /// <summary>
        /// When disposing is true, the form's components container is disposed before the base Form
        /// cleanup; when it is false, only the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

/*
 * Copies the challan grid's footer rows (charges, taxes, subtotals, round-off and bill amount)
 * into ObjChallan, and handles the form's grid, invoice-number and cancel events. The footer is
 * found by counting back from the last grid row. Item rows are told apart by column 10 holding
 * "I". Recalculation is done by AmiGridView.InvoiceGridCalculate, and the last row's columns 28
 * and 35 are then shown in txtP and txtTotal. The shared Flag field ties editing to deleting:
 * double-clicking an item row sets Flag to "E", and any row delete is refused while Flag is "E".
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Weldano;
using System.Reflection;
using ABM6_Item.DataLayer;
using ABM6_Challan;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanMat : Form
    {
        /// <summary>
        /// Reads the last 33 grid rows as a fixed footer: a total, five charges, a subtotal, five
        /// taxes, a subtotal, five charges, a subtotal, five taxes, a subtotal, four charges, a
        /// subtotal, round-off and bill amount. Column 3 holds each description and column 35 each
        /// amount. For example, with 40 rows the footer starts at row 7 (40 - 33) and the bill
        /// amount is row 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The assignments run in order inside one try. If one throws, the fields after it keep
            // whatever values they held before this call, and the catch only reports the error.
            try
            {
                // A null amount cell is stored as 0 only for the first total, charges 1-5 and
                // taxes 1-3. For every other row a null amount cell throws on ToString and ends
                // the method through the catch.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                { ObjChallan.TotalAmt01__IM_TotalAmt01 = 0; }
                else
                { ObjChallan.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString()); }

                // Description cells have no null check, so an empty description cell on any footer
                // row throws here.
                ObjChallan.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc packs the row's basis, percent, rate amount and sign into one
                // comma-separated string for the same row index.
                ObjChallan.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjChallan.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjChallan.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjChallan.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                { ObjChallan.Charges02Amt__IM_Charges02Amt = 0; }
                else
                { ObjChallan.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString()); }

                ObjChallan.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjChallan.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                { ObjChallan.Charges03Amt__IM_Charges03Amt = 0; }
                else
                { ObjChallan.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString()); }

                ObjChallan.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjChallan.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                { ObjChallan.Charges04Amt__IM_Charges04Amt = 0; }
                else
                { ObjChallan.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString()); }

                ObjChallan.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjChallan.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                { ObjChallan.Charges05Amt__IM_Charges05Amt = 0; }
                else
                { ObjChallan.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString()); }

                // Each block of five rows is followed by a subtotal row at offsets 27, 21, 15, 9
                // and 3 from the end, and these are read without a null check.
                ObjChallan.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                ObjChallan.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjChallan.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                { ObjChallan.Tax01Amt__IM_Tax01Amt = 0; }
                else
                { ObjChallan.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString()); }

                ObjChallan.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjChallan.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                { ObjChallan.Tax02Amt__IM_Tax02Amt = 0; }
                else
                { ObjChallan.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString()); }

                ObjChallan.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjChallan.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                { ObjChallan.Tax03Amt__IM_Tax03Amt = 0; }
                else
                { ObjChallan.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString()); }

                ObjChallan.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjChallan.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 onward no amount cell is null-checked.
                ObjChallan.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjChallan.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjChallan.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjChallan.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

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

                ObjChallan.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The last two rows are round-off and bill amount. The grid event handlers also
                // read the last row's column 35 into txtTotal.
                ObjChallan.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                ObjChallan.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }


            catch (Exception ex)
            {
                // Builds "Err ~ form ~ method() : message Source : source", shows it and writes it
                // to the exception log. Every handler in this file uses the same pattern and then
                // returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "CalOn,CalPerc,CalAmt,signType,CalSign" for one footer row from columns 31, 5, 34
        /// and 2, splitting a trailing operator off the rate text in column 34. Returns null if any
        /// step throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is copied as is. A null cell throws, and the method returns null.
                string CalOn = dataGridView1[31, intRow].Value.ToString();
                double CalPerc;
                // On footer rows, column 5 is read as a percent, while on item rows
                // Fill_Controls_From_GridView reads the same column as the item name.
                if (dataGridView1[5, intRow].Value == null)
                { CalPerc = 0; }
                else
                { CalPerc = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()); }

                double CalAmt;
                string rate;
                // A null rate cell becomes an empty string, which the length checks below send to
                // the zero-amount branch.
                if (dataGridView1[34, intRow].Value == null)
                {
                    rate = "";
                    CalAmt = 0;
                }
                else
                {
                    rate = dataGridView1[34, intRow].Value.ToString();
                }
                string CalSign; string signType;
                signType = dataGridView1[2, intRow].Value.ToString();
                // CalAmt and CalSign are reset here on every path, so the value set in the null
                // branch above has no effect.
                CalSign = " "; CalAmt = 0;
                // With two or more characters, the last character is checked against *, x, X, %
                // and =. For example, "5%" gives CalSign "%" and CalAmt 5.
                if (rate.Length > 1)
                {
                    string olsig = "0";

                    olsig = rate.Substring(rate.Length - 1, 1);
                    if (olsig == "*" | olsig == "x" | olsig == "X" | olsig == "%" | olsig == "=")
                    {
                        CalSign = olsig;
                        CalAmt = double.Parse(rate.Substring(0, rate.Length - 1));
                    }
                    else
                    {
                        CalSign = "#";
                        CalAmt = double.Parse(rate.ToString());
                    }
                }
                else if (rate.Length == 1)
                {
                    CalAmt = double.Parse(rate);
                    CalSign = "#";
                }
                else
                {
                    CalAmt = 0;
                    CalSign = "#";
                }
                // Numbers are joined using the current culture's default formatting. For example,
                // CalOn "A", percent 0, rate "5%", signType "+" gives "A,0,5,+,%".
                string strRate = CalOn + "," + CalPerc + "," + CalAmt + "," + signType + "," + CalSign;
                return strRate;
            }



            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The caller stores this null straight into the matching Perc property.
                return null;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Choosing No leaves the form open with nothing changed.
                DialogResult result1 = MessageBox.Show("Do You want to Close the Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result1 == DialogResult.No)
                {
                    return;
                }
                // Both branches close the form, so SaveFlag does not change what Cancel does.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();

                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text is looked up as number 0.
                int i = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // Non-numeric or out-of-range text throws, and the catch shows a message box
                    // on that keystroke.
                    i = Convert.ToInt32(txtInvNo.Text);
                }
                // The bale number is a copy of the invoice number returned by ObjChallanDL, and
                // the challan number shows the typed integer.
                txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(i);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = i.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation and the total display run only while blnGridChanged is true.
                if (blnGridChanged)
                {
                    // Recalculates the whole grid, then shows the last row's column 28 in txtP and
                    // column 35 in txtTotal.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int I = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, I - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, I - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // For Charges And TaxG Row
                if (dataGridView1[10, dr.Index].Value != null)
                {
                    // The row is loaded only when column 10 is non-empty, column 1 contains no
                    // 'T', and column 10 equals "I". Any other row leaves the controls untouched.
                    if (dataGridView1[10, dr.Index].Value.ToString() != "")
                    {
                        var chars = dataGridView1[1, dr.Index].Value.ToString();
                        // Skipping rows whose column 1 contains 'T' keeps such values away from
                        // Convert.ToInt64 below.
                        var containsQ = chars.Contains('T');
                        if (containsQ == false)
                        {
                            if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                            {
                                // IntRow, GvId and GrpId keep the edited row's position and ids in
                                // fields for later use.
                                IntRow = dr.Index;
                                GvId = Convert.ToInt64(dataGridView1[1, dr.Index].Value.ToString());
                                GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                                string Grp;
                                Grp = dataGridView1[3, dr.Index].Value.ToString();
                                cmbGroup.Text = Grp.ToString();

                                int IntItemId;
                                // On item rows, column 4 holds the item id and column 5 the item
                                // name that are pushed into alstItem.
                                IntItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                                string ItemName;
                                ItemName = dataGridView1[5, dr.Index].Value.ToString();
                                alstItem.SelText = ItemName.ToString();
                                alstItem.SelId = IntItemId;
                                txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                                txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                                txtTrnasBaleNo.Text = dataGridView1[23, dr.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                                txtCut.Text = dataGridView1[29, dr.Index].Value.ToString();
                                txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                                // Writes whatever LogMessage currently holds, which is the last
                                // message assigned anywhere on the form.
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                                // Flag "E" makes dataGridView1_UserDeletingRow refuse every delete
                                // while this edit is open.
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The Add button is relabelled "Edit" even when the double-clicked row is not an
                // item row and no controls are filled.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // Same recalculation and total display as dataGridView1_CurrentCellChanged,
                    // triggered by any cell value change while blnGridChanged is true.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int I = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, I - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, I - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only item rows (column 10 = "I") can be deleted. Any other row is cancelled and kept
        /// visible, which protects the footer rows that SetChargesAndTotal addresses by their
        /// offset from the end. The row checked is e.Row, the row being deleted.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // Flag is set to "E" by Fill_Controls_From_GridView, so a row opened for editing
                // blocks deletes of any row.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long d;
                d = dataGridView1.Rows.Count;
                string Empty;
                int Row = 0;

                // The row being deleted is taken from e.Row, not from the current row.
                Row = e.Row.Index;
                Empty = "";
                // A null column 10 on the row being deleted throws here. The catch sets
                // e.Cancel, so the delete is cancelled there.
                if (dataGridView1[10, Row].Value.ToString() == "I")
                {
                    Empty = "T";
                }

                if (Empty == "T")
                {
                    // The log shows the current cell's formatted text, which may belong to a
                    // different row or column than e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // e is passed on so that answering No in the confirmation can still cancel
                    // this delete.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Cancelling in the catch keeps the row whenever any step above throws.
                e.Cancel = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }

        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The YesNo dialog returns only Yes or No, so exactly one case runs.
                DialogResult result1 = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result1)
                {
                    case DialogResult.Yes:
                         // On Yes, the grid is recalculated and DeleteFlagO set to "T" only when
                         // blnGridChanged is true. Otherwise the delete goes ahead with no
                         // recalculation.
                         if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            DeleteFlagO = "T";
                        }
                         break;
                    case DialogResult.No:
                        // Cancelling and making the row visible again keeps it in the grid.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_SequenceNo()
        {
            try
            {
                long rc;
                int i = 0;
                rc = dataGridView1.Rows.Count;
                // Walks every row, footer rows included, and needs column 10 to be non-null on
                // each. A null stops numbering at that row through the catch.
                for (i = 0; i < rc; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The sequence is the row index, not a running count. For example, item
                        // rows at indexes 0, 1 and 2 get 0, 1 and 2, and an item row after a
                        // non-item row skips a number.
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Runs after the row has been removed, so later rows have moved up one index. For
                // example, deleting row 1 of three item rows renumbers the old row 2 as 1.
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

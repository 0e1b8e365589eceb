/*
 * Copies the invoice footer rows of dataGridView1 into ObjInvoice and fills the related header
 * fields on the form. SetChargesAndTotal walks the last 33 grid rows in a fixed order: quantity
 * and first total, then alternating blocks of five charges or five taxes separated by subtotal
 * rows, then round-off and bill amount. It calls SetChargesPerc for every charge and tax row. The
 * other handlers forward to Get_InvNo, GST_Fuction or Set_strInvoiceNo, open keyword pick lists,
 * record the active list control in Program.FormTypeFlag, and suppress some grid data errors for
 * empty cells.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan.Defination;

using System.Collections.Generic;

using ABM6_Item;
using ABM6_Item.DataLayer;

using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

using ClassLibrary1;
using ABM6_Challan.DataLayer;
using System.Drawing.Imaging;
using System.Media;
using System.Reflection;
using ABM_6.MDI;
using ABM6_Item.Defination;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Web.Script.Serialization;
using System.Web;
using IxveRix.Defination;
using System.IO.Compression;
using System.Data.SqlClient;
#endregion

namespace ABM_6.Forms.Transaction
{
    #region frmMFEntryNew

    public partial class frmMFEntryNew : Form
    {
        /// <summary>
        /// Reads the footer rows by their distance from the end of the grid, so it depends on the
        /// footer being exactly the last 33 rows in this order. For a 50-row grid, row 17 (50 - 33)
        /// holds Pcs, Mtrs and TotalAmt01. Rows 18 to 22 hold Charges01 to 05. Row 23 holds
        /// TotalAmt02. Rows 24 to 28 hold Tax01 to 05, and the pattern continues down to BillAmt in
        /// row 49. In each row, column 3 is the description and column 35 is the amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Pcs and Mtrs are taken from columns 28 and 29 of the first footer row only when
                // the cell is neither null nor empty. Otherwise ObjInvoice keeps whatever value it
                // already had.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "") ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "") ObjInvoice.Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());



                // A null total cell is stored as 0 rather than converted.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0; //total
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString()); //total
                // From here each block of three lines fills one charge: description from column 3,
                // an encoded settings string from SetChargesPerc, and the amount from column 35,
                // with a null amount stored as 0.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString(); //charges
                // The Perc fields take the comma-joined string built by SetChargesPerc, not a
                // number. They are null if that method failed.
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
                // Subtotal rows such as this one sit between the blocks. Only their column 35
                // amount is read.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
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
                // From this row on, amounts are converted without a null check. An empty amount
                // cell here raises an exception and ends the method in the catch block.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // TotalAmt03 follows the Tax01–05 block. The next five rows are Charges06–10, then
                // TotalAmt04 and Tax06–10.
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

                // TotalAmt05 is followed by Charges11–15 and then TotalAmt06 at three rows from
                // the end.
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

                // The last two grid rows hold the round-off and the final bill amount.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());


            }
            catch (Exception ex)
            {
                // On any failure the error is shown and logged. Fields assigned before the failing
                // line keep their new values, so ObjInvoice can be left partly updated.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "AD,rate,value,type,mark" for one footer row. AD comes from column 31, rate from
        /// column 5, value and mark from the formula in column 34, and type from column 2. Example:
        /// AD "A", rate 5, formula "18%" and type "C" give "A,5,18,C,%". The numbers are joined
        /// with the default double-to-string conversion.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read with ToString directly, so a null in either raises and
                // returns null through the catch.
                string strAD = dataGridView1[31, intRow].Value.ToString();
                double dblRate;
                // A missing rate is treated as 0.
                if (dataGridView1[5, intRow].Value == null)
                    dblRate = 0;
                else
                    dblRate = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                double ggg;
                string Formual;
                // A null formula becomes an empty string, which the length checks below turn into
                // value 0 with mark "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    Formual = "";
                    ggg = 0;
                }
                else
                    Formual = dataGridView1[34, intRow].Value.ToString();
                string Chk, ChargesType;
                ChargesType = dataGridView1[2, intRow].Value.ToString();
                Chk = " ";
                ggg = 0;

                // The mark is reset to a space and the value to 0 just above, and every branch
                // below sets both again.
                if (Formual.Length > 1)
                {
                    // When the last character is one of * x X % =, that character becomes the mark
                    // and the text before it is parsed. For example, "2.5*" gives value 2.5 with
                    // mark "*".
                    var lastChar = Formual.Substring(Formual.Length - 1, 1);

                    if (lastChar == "*" || lastChar == "x" || lastChar == "X" || lastChar == "%" || lastChar == "=")
                    {
                        Chk = lastChar;

                        ggg = double.Parse(Formual.Substring(0, Formual.Length - 1));
                    }
                    else
                    {
                        // A formula with no recognised trailing symbol is parsed whole and marked
                        // "#", so "250" gives 250 with mark "#".
                        Chk = "#";
                        ggg = double.Parse(Formual.ToString());
                    }
                }
                else if (Formual.Length == 1)
                {
                    // A one-character formula is parsed as a number, so it must be a digit. A lone
                    // symbol such as "%" fails to parse, and the catch returns null.
                    ggg = double.Parse(Formual);

                    Chk = "#";
                }
                else
                {
                    ggg = 0;
                    Chk = "#";
                }
                // The parts are joined with commas and no escaping, so a comma inside the AD text
                // or the charge type adds extra fields to the result.
                var j = strAD + "," + dblRate + "," + ggg + "," + ChargesType + "," + Chk;

                return j;
            }
            catch (Exception ex)
            {
                // On failure the message is shown and logged, and null is returned for the caller
                // to store as the Perc value.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void alstHSNCode_ShowList()
        {
            // Places the HSN code list relative to the gbWork group box at a fixed 420 by 350 size
            // and points it at the shared Program.MyCmp2 object.
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the selected sales account refreshes the invoice number through Get_InvNo.
            Get_InvNo();
        }

        /// <summary>
        /// Loads the accounts for the current branch into cmbSales, showing BM_AccName and keeping
        /// BM_AccId as the value.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dtInfo = new DataTable();
                // dtInfo is passed by ref and filled by the data layer for
                // Program.oGlobal.BranchId.
                ObjBranchDL.ReadAll_DataTable(ref dtInfo, Program.oGlobal.BranchId);
                if (dtInfo.Rows.Count > 0)
                {
                    // The combo is bound only when at least one row came back. With zero rows the
                    // earlier binding, if any, stays in place.
                    cmbSales.DisplayMember = "BM_AccName";
                    cmbSales.ValueMember = "BM_AccId";
                    cmbSales.DataSource = dtInfo;
                }
                // Any exception here, including one from Items[0] on an empty list, is caught and
                // dropped with no message or log.
                cmbSales.Text = cmbSales.Items[0].ToString();
            }
            catch (Exception)
            {
            }
        }
        private void txtRate_TextChanged(object sender, EventArgs e)
        {

            // Any edit to the rate recomputes GST through GST_Fuction.
            GST_Fuction();
        }

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            // Entering each list control stores a short code in the static Program.FormTypeFlag:
            // "HC" for HSN codes, "I" for items, and "C" for customers.
            Program.FormTypeFlag = "HC";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }

        /// <summary>
        /// Suppresses three grid formatting errors, but only when the offending cell's value is
        /// null. Errors are matched by their exact message text, so any other wording or a non-null
        /// value leaves ThrowException unchanged.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            object ff;
            // Wrong-type formatted values on an empty cell are not rethrown. The code then still
            // reaches the checkbox test below, which cannot match the same message.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                ff = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (ff == null)
                    e.ThrowException = false;
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                // For an invalid Boolean on an empty cell the handler suppresses the error and
                // returns at once.
                ff = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (ff == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            // Checkbox cells given a value of the wrong type are quietly accepted when the cell
            // holds null.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {

                ff = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (ff == null)
                    e.ThrowException = false;
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the registered selection recomputes GST in the same way as a rate edit.
            GST_Fuction();
        }

        private void alstTransport_SelIndexChanged()
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke in the prefix box rebuilds the displayed invoice number.
            Set_strInvoiceNo();
        }

        /// <summary>
        /// Builds the display invoice number in txtStrInvNo from a template stored in the company
        /// INI file.
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string Strings;
                // The template is read from section "MFEntryNew", key "strInvoiceFormat". It falls
                // back to "PFX-INVOICENO-SFX" when the key is absent.
                Strings = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "MFEntryNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");

                // Placeholders are replaced in order: PFX with the prefix, INVOICENO with
                // txtInvoiceNo, and INVNO with txtInvNo. Replacing INVOICENO before INVNO matters
                // because INVOICENO does not contain INVNO, so both placeholders can appear in one
                // template.
                Strings = Strings.Replace("PFX", txtPrefix.Text.ToString());
                Strings = Strings.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                Strings = Strings.Replace("INVNO", txtInvNo.Text.ToString());
                // With an empty suffix the "-SFX" text is removed together with its dash. For
                // example, prefix "GT", invoice number "105" and no suffix give "GT-105", while
                // suffix "A" gives "GT-105-A". A template that has SFX without a leading dash
                // keeps the literal "SFX" when the suffix is empty.
                if (txtSuffix.Text.Length > 0)
                    Strings = Strings.Replace("SFX", txtSuffix.Text.ToString());
                else
                    Strings = Strings.Replace("-SFX", "");
                txtStrInvNo.Text = Strings;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the remarks box, Tab included, opens the keyword pick list for group
        /// 15 and copies the chosen text back into the box.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            AmisysItem selx;
            frmList frmL = new frmList();
            frmL.strKeyCode = "Remarks";
            frmL.intKeyNo = 15;
            // Letter keys A to Z (key values 65 to 90) seed the list's search text with the key
            // name, so typing "B" opens the list filtered from "B".
            if (e.KeyValue >= 65 && e.KeyValue <= 90) frmL.InputText = e.KeyCode.ToString();
            List<Keyword> mylist = new List<Keyword>();
            // Each keyword's value and group number become one AmisysItem in the list.
            mylist = Program.ObjKeywordDL.FillList(frmL.intKeyNo);
            List<AmisysItem> items = new List<AmisysItem>();
            for (int i = 0; i < mylist.Count; i++)
            {
                items.Add(new AmisysItem(mylist[i].KeyValue__Z_KeyValue, mylist[i].GrpNo__Z_GrpNo));
            }
            frmL.Myitems = items;
            frmL.X_Axis = txtItemRemarks.Location.X + 130;
            frmL.Y_Axis = txtItemRemarks.Location.Y;
            frmL.W_Width = 320;
            frmL.H_Height = 350;
            // Passing Enter through lets the list react to the Enter key differently from a typed
            // letter.
            if (e.KeyCode == Keys.Return) frmL.EnterKeyPressed = true;
            else frmL.EnterKeyPressed = false;
            frmL.ShowDialog();
            selx = frmL.SelItem;
            frmL.Dispose();
            txtItemRemarks.Text = selx.Text;
            // After the modal list closes, a Tab is sent so focus moves on to the next control.
            SendKeys.Send("{TAB}");
        }

        private void txtTruckType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Tab returns at once, so leaving the truck type box does not open the list.
                if (e.KeyCode == Keys.Tab) return;
                AmisysItem selx;
                frmList frmL = new frmList();
                frmL.strKeyCode = "TruckType";
                // Truck types come from keyword group 68. The list is placed relative to gbWork
                // rather than to the text box.
                frmL.intKeyNo = 68;
                if (e.KeyValue >= 65 && e.KeyValue <= 90) frmL.InputText = e.KeyCode.ToString();
                List<Keyword> mylist = new List<Keyword>();
                mylist = Program.ObjKeywordDL.FillList(frmL.intKeyNo);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < mylist.Count; i++)
                {
                    items.Add(new AmisysItem(mylist[i].KeyValue__Z_KeyValue, mylist[i].GrpNo__Z_GrpNo));
                }
                frmL.Myitems = items;
                frmL.X_Axis = gbWork.Location.X + 180;
                frmL.Y_Axis = gbWork.Location.Y - 75;
                frmL.W_Width = 300;
                frmL.H_Height = 350;
                frmL.ShowDialog();
                selx = frmL.SelItem;
                // The selected text replaces the box contents, then a Tab moves focus on. Any
                // exception is shown and logged.
                txtTruckType.Text = selx.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void cmbLRno_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void alstconsignor_ShowList()
        {
            // Positions the consignor list relative to gbWork and limits it to the customer and
            // supplier groups.
            alstconsignor.X_Axis = gbWork.Location.X + 125;
            alstconsignor.Y_Axis = gbWork.Location.Y + 90;
            alstconsignor.objCmp = Program.MyCmp2;
            // GrpNo is a comma-joined pair of group ids. For example, groups 7 and 9 give "7,9".
            string GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();
            alstconsignor.GrpNo = GrpNo;
        }

        private void alstconsignor_SelIndexChanged()
        {
            // Choosing a consignor copies its id and text into the customer list, so both controls
            // show the same account.
            alstcustomerNew.SelId = alstconsignor.SelId;
            alstcustomerNew.SelText = alstconsignor.SelText;
        }

        private void txtBillAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The bill amount box is passed by ref to the shared KeyPressValidation routine, which
            // checks each typed character.
            KeyPressValidation(ref txtBillAmt, e);
        }
    }
    #endregion
}

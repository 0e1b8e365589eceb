/*
 * Copies the stored invoice's charges, taxes and totals into fixed rows at the bottom of
 * dataGridView1, and handles several of the form's grid, button and text-box events.
 * FillSetChargesAndTotal reads ObjInvoice and writes descriptions and amounts into rows counted
 * back from the end of the grid. It passes each packed charge or tax string to
 * ReversSetChargesPerc, which splits it into four more cells of the same row. The grid events
 * either recalculate the grid and copy its total into txtTotal, or load an item row into cmbGroup
 * and alstItem while setting IntRow, GrpId and Flag. Each non-empty method catches any exception,
 * shows it in a message box and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;

using Weldano;
using ABM6_Invoice.Defination;

using ObbeNix;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTNew : Form
    {
        /// <summary>
        /// Lays out the last 33 rows as gross amount, charges 1-5, subtotal 2, taxes 1-5, subtotal
        /// 3, charges 6-10, subtotal 4, taxes 6-10, subtotal 5, charges 11-15, subtotal 6, round
        /// off and bill amount. For example, with 40 rows the gross amount goes to row 7 (40 - 33),
        /// charge 1 to row 8 and the bill amount to row 39. Column 3 takes descriptions and column
        /// 55 takes amounts.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // One try covers every row, so a failure stops all rows after it from being filled,
            // while rows already written keep their new values. Failures include a grid with fewer
            // than 33 rows (a negative index) or a null invoice property hitting ToString.
            try
            {

                //***** Set Checkbox  *****
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    // The round-off checkbox sits in column 0 of the same row that later receives
                    // RoundOff. Only the exact value "F" clears it; any other value, including an
                    // empty string, ticks it.
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                //***** Set Gross Amt  *****
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                //****** Set Charges *****
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own exceptions, so a malformed packed string
                // shows a message for that row only, and filling still continues with this row's
                // amount and the rows after it.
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

                //***** Set Amount 2 *****
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                //****** Set Tax *****
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // Tax rows use the same packed format and unpacking as charge rows.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                //***** Set Amount 3 *****
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                //***** Set Charges *****
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                // Charges 6-10 follow subtotal 3 and precede subtotal 4, with the same three
                // writes per row as charges 1-5.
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

                //***** Set Amount 4 *****
                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                //****** Set Tax *****
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                // Taxes 6-10 sit between subtotal 4 and subtotal 5.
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

                //***** Set Amount 5 *****
                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                //***** Set Charges *****
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // Charges 11-15 sit between subtotal 5 and subtotal 6, ending just above the
                // round-off row.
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

                //***** Set Amount 6 *****
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                //***** Set Round Off *****
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                //***** Set Bill Amt *****
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception exc)
            {
                // Builds the log text from the form name, the running method's name found by
                // reflection, the exception message and its source. It shows the text in a modal
                // box, then writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unpacks the five comma-separated fields SetChargesPerc writes into the cells of row
        /// intRow. For example "A,18.50,%,7,#" gives Field1 "A", Field2 "18.50", Field3 "%",
        /// Field6 "7" and Field5 "#". Everything after the fourth comma, extra commas included,
        /// becomes Field5.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            // All parsing finishes before any cell is written, so a string that fails to parse
            // leaves every cell of the row unchanged.
            try
            {
                string STRTemp, Field1, Field2, Field3;

                STRTemp = strPerc;

                // With no comma left, IndexOf returns -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException. A string with fewer than four commas therefore ends
                // in the catch below.
                Field1 = STRTemp.Substring(0, STRTemp.IndexOf(','));
                // The length argument is the remaining length after dropping the field and its
                // comma, so the whole rest of the string is kept. For "A,18.50,%,7,#" (13 chars)
                // this is Substring(2, 11) = "18.50,%,7,#".
                STRTemp = STRTemp.Substring(STRTemp.IndexOf(',') + 1, STRTemp.Length - Field1.Length - 1);

                Field2 = STRTemp.Substring(0, STRTemp.IndexOf(','));
                // With "18.50,%,7,#" (11 chars) this is Substring(6, 5), leaving "%,7,#".
                STRTemp = STRTemp.Substring(STRTemp.IndexOf(',') + 1, STRTemp.Length - (Field2.Length) - 1);

                double Amt = Convert.ToDouble(Field2);

                Field3 = STRTemp.Substring(0, STRTemp.IndexOf(','));
                STRTemp = STRTemp.Substring(STRTemp.IndexOf(',') + 1, STRTemp.Length - Field3.Length - 1);

                string Field5;
                // Fourth field, taken from "7,#" as "7", leaving "#" after Substring(2, 1).
                string Field6 = STRTemp.Substring(0, STRTemp.IndexOf(','));
                STRTemp = STRTemp.Substring(STRTemp.IndexOf(',') + 1, STRTemp.Length - Field6.Length - 1);

                // Field5 is empty when the string ends with a comma. "A,1,%,7," leaves
                // Substring(2, 0) = "", so column 34 then gets just "%".
                Field5 = STRTemp;


                // Column 31 takes the first field, column 5 the parsed number, and column 2 the
                // fourth field.
                dataGridView1[31, intRow].Value = Field1;
                // Amt.ToString also follows the current culture, so the decimal separator written
                // here depends on the machine settings.
                dataGridView1[5, intRow].Value = Amt.ToString();

                //***** Logic for Percentage and "#" *****
                dataGridView1[34, intRow].Value = Field3;
                dataGridView1[2, intRow].Value = Field6;

                // The marker "#" keeps column 34 as the third field alone. Any other fifth field
                // is appended, for example "A,18.50,%,7,X" gives "%X".
                if (Field5 == "#")
                {
                    dataGridView1[34, intRow].Value = Field3;
                }
                else
                {
                    dataGridView1[34, intRow].Value = Field3 + "" + Field5;

                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation is asked only when the CloseWindowProbing key under Common in
                // Program.oGlobal.CompanyIni reads as "T". Otherwise the form closes without
                // asking.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult Result1 = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Any answer other than No falls through to closing the form. No returns at
                    // once and leaves the form open.
                    if (Result1 != DialogResult.No)
                    {

                    }
                    else
                    {
                        return;
                    }

                }

                // Both branches call Close, so the form closes the same way whatever mode SaveFlag
                // holds.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every edit of txtInvNo, so non-numeric text makes Convert.ToInt32 throw
        /// FormatException. The error box then appears for each such keystroke, and the three
        /// target boxes keep their old text.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text keeps InvNo at 0, and GetInvoiceNumber is still called with 0.
                int InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
                // The bale number always mirrors the formatted invoice number text.
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // The challan box gets the parsed integer, not the raw text, so "007" is shown as
                // "7". This write also raises txtChallanNo_TextChanged.
                txtChallanNo.Text = InvNo.ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only while blnGridChanged is true, and this handler leaves that flag
        /// unchanged.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The grid is passed by reference to the library's GST calculation, which runs
                    // before the total is read so txtTotal shows the recalculated figure.
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    int iRow = dataGridView1.Rows.Count;
                    // The total comes from column 35 of the last row. An empty cell there throws
                    // NullReferenceException, which the catch reports.
                    txtTotal.Text = dataGridView1[35, iRow - 1].Value.ToString();

                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current row into the group and item selectors only when column 10 holds "I"
        /// and column 1 has no 'T'. Other rows are ignored silently.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The newly created row is immediately replaced by CurrentRow. With no current
                // row, the Index access throws NullReferenceException and the catch reports it.
                DataGridViewRow CurrRow = new DataGridViewRow();
                CurrRow = this.dataGridView1.CurrentRow;

                // Column 10 is checked for null and empty first, but column 1 has no null check,
                // so an empty column 1 throws.
                if (dataGridView1[10, CurrRow.Index].Value != null && dataGridView1[10, CurrRow.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, CurrRow.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, CurrRow.Index].Value.ToString() == "I")
                        {
                            // IntRow is set before any parsing. If int.Parse fails on column 2,
                            // IntRow has already changed while the group fields have not.
                            IntRow = CurrRow.Index;
                            GrpId = int.Parse(dataGridView1[2, CurrRow.Index].Value.ToString());
                            String SelGroup = dataGridView1[3, CurrRow.Index].Value.ToString();

                            cmbGroup.Text = SelGroup.ToString();
                            alstItem.SelGroup = SelGroup.ToString();
                            alstItem.SelGroupId = GrpId;

                            // A parse failure here leaves the group already loaded into cmbGroup
                            // and alstItem but the item selection and Flag unchanged.
                            int SelID = int.Parse(dataGridView1[4, CurrRow.Index].Value.ToString());
                            String SelText = dataGridView1[5, CurrRow.Index].Value.ToString();

                            alstItem.SelText = SelText.ToString();
                            alstItem.SelId = SelID;

                            // Flag "E" is set only after both group and item were loaded without
                            // error.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Fill_Controls_From_GridView wraps its whole body in its own catch, so its
                // failures are reported there rather than by this handler's catch.
                Fill_Controls_From_GridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also raised when txtInvNo_TextChanged writes the challan number. The handler takes no
        /// action, so that write triggers nothing further.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }


    }
}

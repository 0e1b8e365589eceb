/*
 * Copies the invoice footer rows of dataGridView1 into ObjInvoice and handles the grid and button
 * events of the invoice form. The footer is addressed by offsets from the grid's row count.
 * SetChargesAndTotal relies on a fixed block of 33 trailing rows, taking each description from
 * column 3 and each amount from column 35, and asks SetChargesPerc to pack each charge or tax
 * row's settings into one comma-separated string. Item rows are marked by "I" in column 10: an
 * edit loads such a row into the entry controls and sets Flag to "E", which blocks row deletion
 * while it holds, and deletion and cell changes pass the grid to
 * Weldano.AmiGridView.InvoiceGridCalculate before totals are refreshed. Every handler catches its
 * own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Sql;

using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ClassLibrary1;
using ABM6_Reports.DataLayer;
using Microsoft.VisualBasic;
using System.Diagnostics;
using IxveRix.DataLayer;
using IxveRix.Defination;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSYRELORNew : Form
    {
        /// <summary>
        /// Reads the footer from the bottom of the grid in this order: row Count-33 (pieces,
        /// metres, first total), five charge rows, a total row, five tax rows, a total, five
        /// charges, a total, five taxes, a total, five charges, a total, then round-off and the
        /// bill amount on the last row. With 40 rows, for example, the first row read is 7 and the
        /// bill amount comes from row 39. Fewer than 33 rows gives a negative index, which throws
        /// into the catch.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Pieces and metres are assigned only when the cell holds text; a null or empty
                // cell leaves ObjInvoice with whatever value it already had.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Descriptions are never null-checked, and amount checks cover only the first
                // total, charges 2 to 5 and taxes 1 to 3. A null cell anywhere else throws, so
                // every assignment after it is skipped and those ObjInvoice fields keep their
                // earlier values.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Each Perc field receives the packed string built by SetChargesPerc, not a
                // number; if that call fails it shows its own error and returns null, which is
                // stored while this method carries on.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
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
                // Row Count-27 lies between the first charge block and the first tax block and
                // feeds TotalAmt02; each later TotalAmt row likewise follows a block of five rows.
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
                // Round-off and bill amount, like the totals above, are taken as the grid cells
                // hold them; nothing is recalculated in this method.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // Each catch in this form builds the same text from the form name, the method
                // running the catch (from MethodInfo.GetCurrentMethod), the exception message and
                // its source, then shows it and writes it to the exception log; the method then
                // returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Packs one footer row as "column31,column5,operand,column2,operator". The operand comes
        /// from column 34: a trailing *, x, X, % or = is split off as the operator, and anything
        /// else gives operator "#". For example, "18%" gives operand 18 with "%", "250" gives 250
        /// with "#", and an empty cell gives 0 with "#". With column 31 "P", column 5 "12.5",
        /// column 2 "3" and column 34 "18%", the result is "P,12.5,18,3,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // A null or empty column 5 contributes 0; the conditional yields a double either
                // way, and it is turned into text with the current culture's number format when
                // concatenated.
                string strValue = dataGridView1[31, intRow].Value.ToString() + "," + ((dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "") ? 0 : Convert.ToDouble(dataGridView1[5, intRow].Value.ToString())) + ",";
                string strOpr;
                double dblOprVal;
                // A null or empty operand becomes the empty string, so the Length tests below need
                // no null check.
                if (dataGridView1[34, intRow].Value == null || dataGridView1[34, intRow].Value.ToString() == "")
                {
                    strOpr = "";
                    dblOprVal = 0;
                }
                else
                {
                    strOpr = dataGridView1[34, intRow].Value.ToString();
                }
                string strOprChr, strChargeType;
                strChargeType = dataGridView1[2, intRow].Value.ToString();
                strOprChr = " ";
                // These defaults replace the values set just above, and every branch below assigns
                // both again.
                dblOprVal = 0;
                // With two or more characters the last one may be an operator. A one-character
                // value is always parsed as a number, so a lone "%" throws and the method returns
                // null.
                if (strOpr.Length > 1)
                {
                    string strChar = strOpr.Substring(strOpr.Length - 1, 1);
                    if (strChar == "*" | strChar == "x" | strChar == "X" | strChar == "%" | strChar == "=")
                    {
                        strOprChr = strChar;
                        // Everything before the operator is parsed, so "2.5x" gives 2.5 with "x";
                        // text such as "abc*" throws into the catch.
                        dblOprVal = double.Parse(strOpr.Substring(0, strOpr.Length - 1));
                    }
                    else
                    {
                        // A value without a recognised operator character is parsed whole; "120"
                        // gives 120 with "#".
                        strOprChr = "#";
                        dblOprVal = double.Parse(strOpr.ToString());
                    }
                }
                else if (strOpr.Length == 1)
                {
                    dblOprVal = double.Parse(strOpr);
                    strOprChr = "#";
                }
                else
                {
                    dblOprVal = 0;
                    strOprChr = "#";
                }
                strValue = strValue + dblOprVal + "," + strChargeType + "," + strOprChr;

                return strValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers store this null directly in the matching Perc field of ObjInvoice.
                return null;
            }
        }
        /// <summary>
        /// The question is asked only when INIAccess.INIRead returns "T" for CloseWindowProbing in
        /// the Common section of the company INI file. Only a No answer keeps the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dlgMsg = MessageBox.Show("Do You want to Close the Sales Return ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgMsg != DialogResult.No)
                    { }
                    else
                        return;
                }
                // Both branches call Close, so the form closes the same way whatever SaveFlag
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every edit of the box. Empty text counts as 0, and a non-numeric entry throws in
        /// Convert.ToInt32, showing the error box for that keystroke. The parsed number is passed
        /// to GetInvoiceNumber for the invoice number and is also written back as text to the
        /// challan box, so input "0042" shows "42" there.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intStatusCode = 0;

                if (txtInvNo.Text.Length > 0)
                {
                    intStatusCode = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intStatusCode);                
                txtChallanNo.Text = intStatusCode.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only while blnGridChanged is true, then shows columns 28 and 35 of the last
        /// grid row. Column 35 of that row is the cell SetChargesAndTotal reads as the bill amount.
        /// CellValueChanged runs the same code, so the two handlers need to be kept in step.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref, so the call may assign a different grid to
                    // dataGridView1; the row count is read only after it returns.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");                                       
                    int rc = dataGridView1.Rows.Count;
                    // An empty grid makes rc - 1 equal -1 and throws, as does a null value in
                    // either cell.
                    txtP.Text = dataGridView1[28, rc - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rc - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current row into the entry controls only when column 10 is "I" and column 1
        /// contains no 'T' character; any other row leaves the controls and Flag untouched. IntRow
        /// records which row was loaded, and Flag "E" is the value UserDeletingRow checks before it
        /// refuses a deletion.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // CurrentRow replaces the new row at once; when no row is current, currentrow is
                // null and reading its Index throws into the catch.
                DataGridViewRow currentrow = new DataGridViewRow();
                currentrow = dataGridView1.CurrentRow;
                if (dataGridView1[10, currentrow.Index].Value != null && dataGridView1[10, currentrow.Index].Value.ToString() != "")
                {
                    // Contains('T') is a case-sensitive character test, so a lowercase 't' in
                    // column 1 does not exclude the row.
                    if (!(dataGridView1[1, currentrow.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, currentrow.Index].Value.ToString() == "I")
                        {
                            IntRow = currentrow.Index;
                            // On item rows, column 2 holds the group id and is parsed with
                            // int.Parse, so non-integer text throws. On footer rows SetChargesPerc
                            // reads the same column as the charge type.
                            GrpId = int.Parse(dataGridView1[2, currentrow.Index].Value.ToString());
                            string GroupName = dataGridView1[3, currentrow.Index].Value.ToString();
                            cmbGroup.Text = GroupName.ToString();
                            alstItem.SelGroup = GroupName.ToString();
                            alstItem.SelGroupId = GrpId;
                            int Iname = int.Parse(dataGridView1[4, currentrow.Index].Value.ToString());                            
                            // Column 5 holds the item name on item rows, while SetChargesPerc
                            // parses the same column as a number on footer rows.
                            string itemname = dataGridView1[5, currentrow.Index].Value.ToString();                              
                            alstItem.SelText = itemname.ToString();
                            alstItem.SelId = Iname;
                            string Code1 = (dataGridView1[7, currentrow.Index].Value.ToString());
                            // Column 7 fills the design box, 21 and 23 the two remarks boxes, 26
                            // the cut, 28 the pieces and 34 the rate. Column 34 is also the column
                            // SetChargesPerc splits into operand and operator on footer rows.
                            txtPcs.Text = (dataGridView1[28, currentrow.Index].Value.ToString());
                            txtDesign.Text = (dataGridView1[7, currentrow.Index].Value.ToString());
                            txtItemRemarks.Text = (dataGridView1[21, currentrow.Index].Value.ToString());
                            txtRemarks2.Text = (dataGridView1[23, currentrow.Index].Value.ToString());
                            txtPcs.Text = (dataGridView1[28, currentrow.Index].Value.ToString());
                            txtCut.Text = (dataGridView1[26, currentrow.Index].Value.ToString());
                            txtRate.Text = (dataGridView1[34, currentrow.Index].Value.ToString());
                            txtRate.Text = (dataGridView1[34, currentrow.Index].Value.ToString());
                            //setting the flag for editing the row
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The button text changes to "Edit" before the row is checked, so double-clicking a
        /// non-item row still relabels the button while Flag stays as it was.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty, so the challan text that txtInvNo_TextChanged writes triggers nothing further
        /// here.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same recalculation and refresh as CurrentCellChanged. Both are gated by blnGridChanged,
        /// so while it is false the grid can be filled without starting a calculation.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int rc = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rc - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rc - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Allows a user deletion only for item rows (column 10 "I") and only while no edit is
        /// pending. Any other row is cancelled and kept visible, so the user cannot remove footer
        /// rows. The End message is logged only when the item path runs.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // Flag "E" is set by Fill_Controls_From_GridView once an item row has been loaded
                // for editing.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long rc = dataGridView1.Rows.Count;
                string ItemRow = "";
                // The row is the one being deleted, e.Row.
                int chell = e.Row.Index;
                // A null column 10 on that row throws, and the error is shown.
                if (dataGridView1[10, chell].Value.ToString() == "I")
                {
                    ItemRow = "T";
                }
                if (ItemRow == "T")
                {
                    // The log uses the formatted value of the grid's current cell, which need not
                    // lie on e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Cancelling and showing the row again keeps every non-item row in the grid.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Has an empty body, so calling it has no effect.
        /// </summary>
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }
        /// <summary>
        /// Asks for confirmation from inside the deleting event. On Yes the row is still in the
        /// grid, because WinForms removes it only after UserDeletingRow returns uncancelled, so
        /// InvoiceGridCalculate and alstCustomer_SelIndexChanged run with it present. On No the
        /// deletion is cancelled and the row is shown again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                           Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            alstCustomer_SelIndexChanged();
                        }
                        break;
                    case DialogResult.No:
                        // Setting e.Cancel stops the pending removal; the test that follows is
                        // always true right after this assignment.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        };
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's own zero-based grid index into column 0, so the numbers follow
        /// grid position and skip over non-item rows: with item rows at 0, 1 and 3 the numbers are
        /// 0, 1 and 3. A null column 10 throws and stops the numbering at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long gridcount = dataGridView1.Rows.Count;
                for (int i = 0; i < gridcount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Copies the summary block at the foot of the invoice grid into ObjInvoice and handles the grid,
 * invoice-number and cancel events of the sales return form. SetChargesAndTotal reads the last 33
 * grid rows at fixed offsets from Rows.Count. For each charge and tax row it calls SetChargesPerc,
 * which packs that row's cells into one comma-separated string. Grid edits and moves of the
 * current cell rerun AmiGridView.InvoiceGridCalculate when blnGridChanged is set, then copy the
 * last row's totals into txtP and txtTotal. Double-clicking an item row loads it into the entry
 * controls and sets Flag to "E", which blocks row deletion; otherwise only item rows can be
 * deleted, and only after a confirmation.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;

using ABM6_Invoice;
using Weldano;
using ABM6_Reference;
using ObbeNix;
using ABM6_Item;
using ABM6_Challan;
using LorraTor;
using System.Reflection;
using MySql.Data.MySqlClient;



namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNewVALRALIN : Form
    {

        #region General Procedures

        /// <summary>
        /// Reads the summary block at fixed offsets below the last grid row and stores each value
        /// into ObjInvoice, so the grid must have at least 33 rows. With 40 rows, the totals row is
        /// row 7 (40 - 33) and the bill amount row is row 39. Column 3 gives each description and
        /// column 35 each amount, and SetChargesPerc builds the percentage text for each charge and
        /// tax row. If a cell read fails, the catch reports it. Fields set before that cell keep
        /// their new values, and later fields keep their old ones.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // The totals row sits 33 rows above the end, with pieces in column 28 and meters
                // in column 29. Each is copied only when its cell has text, so an empty cell
                // leaves the previous value in ObjInvoice untouched.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Some amount cells are checked for null here; the others are read with
                // Convert.ToDouble on the cell value, which gives 0 for a null cell.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 =0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Descriptions are read with Convert.ToString, so a null description cell gives
                // an empty string.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 32].Value);
                // Rows Count-32 to Count-28 are the first five charge rows, and each gives a
                // description, a percentage string and an amount.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value);
                ObjInvoice.Charges02Desc__IM_Charges02Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 31].Value);
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 30].Value);
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 29].Value);
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 28].Value);
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Count-27 is the subtotal after the first five charges, and rows Count-26 to
                // Count-22 are the first five tax rows.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value);
                ObjInvoice.Tax01Desc__IM_Tax01Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 26].Value);
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 25].Value);
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 24].Value);
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 23].Value);
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value);
                ObjInvoice.Tax05Desc__IM_Tax05Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 22].Value);
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value);
                // The same pattern repeats: subtotal at Count-21, charges 6 to 10 at Count-20 to
                // Count-16, subtotal at Count-15, taxes 6 to 10 at Count-14 to Count-10, subtotal
                // at Count-9, charges 11 to 15 at Count-8 to Count-4, and a last subtotal at
                // Count-3.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value);
                ObjInvoice.Charges06Desc__IM_Charges06Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 20].Value);
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value);
                ObjInvoice.Charges07Desc__IM_Charges07Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 19].Value);
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value);
                ObjInvoice.Charges08Desc__IM_Charges08Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 18].Value);
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value);
                ObjInvoice.Charges09Desc__IM_Charges09Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 17].Value);
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value);
                ObjInvoice.Charges10Desc__IM_Charges10Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 16].Value);
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value);
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value);
                ObjInvoice.tax06Desc__IM_Tax06Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 14].Value);
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value);
                ObjInvoice.tax07Desc__IM_Tax07Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 13].Value);
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value);
                ObjInvoice.tax08Desc__IM_Tax08Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 12].Value);
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value);
                ObjInvoice.tax09Desc__IM_Tax09Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 11].Value);
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value);
                ObjInvoice.tax10Desc__IM_Tax10Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 10].Value);
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value);
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value);
                ObjInvoice.Charges11Desc__IM_Charges11Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 8].Value);
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value);
                ObjInvoice.Charges12Desc__IM_Charges12Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 7].Value);
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value);
                ObjInvoice.Charges13Desc__IM_Charges13Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 6].Value);
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value);
                ObjInvoice.Charges14Desc__IM_Charges14Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 5].Value);
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value);
                ObjInvoice.Charges15Desc__IM_Charges15Desc = Convert.ToString(dataGridView1[3, dataGridView1.Rows.Count - 4].Value);
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value);
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value);
                // The second-last row holds the round-off. The last row holds the bill amount, the
                // same row whose column 35 the grid handlers copy into txtTotal.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value);
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value);
            }
            catch (Exception ec)
            {
                // The error text joins the form name, the current method name, the exception
                // message and its source; it is shown in a message box and also written with
                // WriteExceptionLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
         }

        /// <summary>
        /// Packs one charge or tax row into "description,amount,percent,multiplier,method" text,
        /// taken from columns 31, 5, 34 and 2. The method is the last character of the column-34
        /// text when that character is *, x, X, % or =, and "#" otherwise. For example, column 31
        /// "A", column 5 "100", column 34 "18%" and column 2 "1" give "A,100,18,1,%". Any failed
        /// cell read or parse is reported and the method returns null, which then becomes the
        /// stored Perc value.
        /// </summary>
        private string SetChargesPerc(int intRow)
        { 
            try
            {
                // Columns 31 and 2 are read with Value.ToString(), so a null in either cell
                // throws, and the method returns null.
                string strDesc = dataGridView1[31, intRow].Value.ToString();
                double dblAmt = 0;
                // A null or empty amount cell counts as 0.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    dblAmt = 0;
                }
                else
                { 
                    dblAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double  dblPerc = 0;
                string strEvalPercent;
                if (dataGridView1[34, intRow].Value == null || dataGridView1[34, intRow].Value.ToString() == "")
                {
                    strEvalPercent = "";
                    dblPerc = 0;
                }
                else
                {
                    strEvalPercent = dataGridView1[34, intRow].Value.ToString();
                }
                string mChargesMethod;
                string sMult = dataGridView1[2, intRow].Value.ToString();
                //' + , * , x , % ,
                mChargesMethod = " ";
                dblPerc = 0;
                string sLastChar;
                // Text of two or more characters may end in a method symbol: "5x" gives method "x"
                // and percent 5. "12.5" ends in a digit, so it is parsed whole and gets method
                // "#". A value such as "abc" fails double.Parse and ends in the catch.
                if (strEvalPercent.Length > 1)
                {
                    sLastChar = strEvalPercent.Substring(strEvalPercent.Length - 1, 1);
                    if (sLastChar == "*" | sLastChar == "x" | sLastChar == "X" | sLastChar == "%" | sLastChar == "=")
                    {
                        mChargesMethod = sLastChar;
                        dblPerc = double.Parse(strEvalPercent.Substring(0, strEvalPercent.Length - 1));
                    }
                    else
                    {
                        mChargesMethod = "#";
                        dblPerc = double.Parse(strEvalPercent.ToString());
                    }
                }
                else if (strEvalPercent.Length == 1)
                {
                    // A single character is parsed as a number, so "5" gives percent 5. A lone
                    // symbol such as "%" fails to parse and ends in the catch.
                    dblPerc = double.Parse(strEvalPercent);
                    mChargesMethod = "#";
                }
                else
                {
                    // An empty or null column-34 cell gives percent 0 with method "#".
                    dblPerc = 0;
                    mChargesMethod = "#";
                }
                // dblAmt and dblPerc are turned into text with the current culture's number
                // format. strDesc is joined as it stands, so a comma inside the description, or a
                // culture whose decimal mark is a comma, adds separators to the packed string.
                string sPercent = strDesc + "," + dblAmt + "," + dblPerc + "," + sMult + "," + mChargesMethod ;
                return sPercent;
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Closes the form, first asking for confirmation when the company INI file's Common
        /// section has CloseWindowProbing set to "T". "T" is also the value used when the key is
        /// absent, so the prompt appears by default. Answering No returns and leaves the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result1 = MessageBox.Show("Do You want to Close the Sales Return ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    
                    if (result1 == DialogResult.No)
                        return;                    
                }
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Runs on every change to txtInvNo. Empty text gives 0, which is still passed to
        /// ObjInvoiceDL.GetInvoiceNumber, and the result fills txtInvoiceNo. Non-numeric text makes
        /// Convert.ToInt32 throw, and the error is shown for that keystroke.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber((long)InvNo);
                // txtChallanNo gets the parsed integer rather than the typed text, so "007"
                // becomes "7".
                txtChallanNo.Text = InvNo.ToString();
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This procedure will fill all control with there calculated value
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is set. Afterwards the last grid
                // row, the bill amount row, gives column 28 for txtP and column 35 for txtTotal,
                // and a null in either cell throws and is reported.
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int NewCnt = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, NewCnt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, NewCnt - 1].Value.ToString();
                }
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This procedure fills the controls from the current grid row
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. When no row is current,
                // dgr is null, and reading its Index throws into the catch.
                DataGridViewRow dgr = new DataGridViewRow();

                dgr = dataGridView1.CurrentRow;
                // Only rows whose column 10 is "I" and whose column 1 does not contain "T" are
                // loaded. Any other row leaves the controls, IntRow and Flag as they were.
                if (dataGridView1[10, dgr.Index].Value != null && dataGridView1[10, dgr.Index].Value.ToString() != "")
                {

                    if (!(dataGridView1[1, dgr.Index].Value.ToString().Contains("T")))
                    {

                        if (dataGridView1[10, dgr.Index].Value.ToString() == "I")
                        {
                            IntRow = dgr.Index;
                            // GrpId is parsed as an integer from column 2 before any control is
                            // touched. The item id from column 4 is parsed only after cmbGroup has
                            // been set, so non-numeric text there leaves the group filled and the
                            // item unset.
                            GrpId = int.Parse(dataGridView1[2, dgr.Index].Value.ToString());
                            string asel_text = dataGridView1[3, dgr.Index].Value.ToString();
                            cmbGroup.Text = asel_text.ToString();


                            alstItem.SelGroup = asel_text.ToString();
                            alstItem.SelGroupId = GrpId;

                            int intId = int.Parse(dataGridView1[4, dgr.Index].Value.ToString());
                            string StrText = dataGridView1[5, dgr.Index].Value.ToString();
                            alstItem.SelText = StrText.ToString();
                            alstItem.SelId = intId;

                            // Category, godown, roll number and box come from columns 6, 7, 8 and
                            // 11 and are copied only when present, so an empty cell keeps whatever
                            // text that control already shows.
                            if (dataGridView1[6, dgr.Index].Value != null && dataGridView1[6, dgr.Index].Value.ToString() != "")
                            {
                                txtCategory.Text = dataGridView1[6, dgr.Index].Value.ToString();
                            }
                            if (dataGridView1[7, dgr.Index].Value != null && dataGridView1[7, dgr.Index].Value.ToString() != "")
                            {
                                cmbGodwon.Text = dataGridView1[7, dgr.Index].Value.ToString();
                            }

                            if (dataGridView1[8, dgr.Index].Value != null && dataGridView1[8, dgr.Index].Value.ToString() != "")
                            {
                                txtRollNo.Text = dataGridView1[8, dgr.Index].Value.ToString();
                            }
                            if (dataGridView1[11, dgr.Index].Value != null && dataGridView1[11, dgr.Index].Value.ToString() != "")
                            {
                                txtBox.Text = dataGridView1[11, dgr.Index].Value.ToString();
                            }
                            // Meter quantity (column 29) and rate (column 34) are copied without a
                            // check. A null in either throws after the earlier controls are filled
                            // and before Flag is set.
                            txtMeterQty.Text = dataGridView1[29, dgr.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, dgr.Index].Value.ToString();
                            // Flag "E" marks a loaded row under edit, and
                            // dataGridView1_UserDeletingRow refuses every deletion while Flag
                            // holds this value.
                            Flag = "E";

                        }
                    }
                }
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This procedure fill select row information to controls
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The caption changes to "Edit" before the row is checked, so it changes even when
                // the double-clicked row is not an item row and nothing gets loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();

            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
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

        /// <summary>
        /// Runs the same recalculation as dataGridView1_CurrentCellChanged after each cell value
        /// change. This event also fires when code writes cells, so blnGridChanged decides whether
        /// such writes trigger a recalculation and a refresh of txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int NewCnt = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, NewCnt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, NewCnt - 1].Value.ToString();
                }
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles a user deleting a grid row, which fires before the grid removes it. Setting
        /// e.Cancel keeps the row, and e.Row.Visible is set back to true with it. Deletion is
        /// refused while Flag is "E" and for any row whose column 10 is not "I". Item rows go on to
        /// Delete_RowFrom_ItemGridView for confirmation, and only that path reaches the End log
        /// line.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The start and end lines go to the ordinary log through WriteLog, not the
                // exception log.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long cnt = dataGridView1.Rows.Count;
                string ItemIssuTran = "";
                // The row checked is the row being deleted, e.Row.
                int intRow = e.Row.Index;
                // Only rows with "I" in column 10 can be deleted. A null in that cell is treated
                // as a non-item row.
                if (Convert.ToString(dataGridView1[10, intRow].Value) == "I")
                {
                    ItemIssuTran = "T";
                }

                

                if (ItemIssuTran == "T")
                {

                    // The logged name is the formatted text of the grid's current cell at the time
                    // of deletion.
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
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }
       

        /// <summary>
        /// Asks the user to confirm deleting an item row. On Yes, if blnGridChanged is set, the
        /// grid is recalculated and alstCustomer_SelIndexChanged runs; because this is called from
        /// UserDeletingRow, both run while the row is still in the grid. On No, the deletion is
        /// cancelled and the row stays visible. If an exception reaches the catch, e.Cancel stays
        /// unset and the grid goes on to remove the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {

                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            alstCustomer_SelIndexChanged();
                        }
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        e.Cancel = true;
                        if(e.Cancel)
                        {
                            e.Row.Visible = true;
                        }

                        break;
                }
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ec.Message + " Source : " + ec.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
    }
}

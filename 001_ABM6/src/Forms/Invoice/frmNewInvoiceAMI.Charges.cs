/*
 * Copies the footer block of the invoice grid into ObjInvoice and handles several form events.
 * SetChargesAndTotal reads the last 33 grid rows at fixed offsets from the end. For each charge
 * and tax row it takes the description from column 3, the amount from column 35 and a packed
 * percentage string built by SetChargesPerc. When the current cell changes after an edit, the grid
 * is recalculated through AmiGridView.InvoiceGridCalculate and the pieces and total from the last
 * row are shown in text boxes. A double-click loads an item row back into the entry controls and
 * switches the form to edit mode, while typing an invoice number fills the invoice, bale and
 * challan numbers; each method catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using System.Reflection;
using ABM6_Item;
using ABM6_Item.Defination;
using System.Data.OleDb;
using System.Data.Odbc;
using CrystalDecisions.CrystalReports.Engine;
using System.Data.SqlClient;
using ClassLibrary1;
using ABM6_Utilites;
using Newtonsoft.Json;
using MySql.Data.MySqlClient;
using Weldano;
using Microsoft.Office.Interop.Excel;
using System.Linq;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceAMI : Form
    {
        /// <summary>
        /// Assumes the grid ends with a fixed 33-row footer in this order: TotalAmt01,
        /// Charges01-05, TotalAmt02, Tax01-05, TotalAmt03, Charges06-10, TotalAmt04, Tax06-10,
        /// TotalAmt05, Charges11-15, TotalAmt06, round-off and bill amount. Each row is addressed
        /// as Rows.Count minus a fixed offset, so adding or removing a footer row shifts every
        /// offset. For example, with 45 rows TotalAmt01 is read from row 12 and BillAmt from row
        /// 44; rows before index 12 are not read here.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // With fewer than 33 rows the row index goes negative, the grid indexer throws,
                // and the catch block reports it before any field is set.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    // Column 35 holds the amount; it is read as text and converted, so an empty or
                    // non-numeric string throws rather than becoming 0.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Column 3 holds the charge description; a null description throws here and stops
                // the copy.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field stores the packed string from SetChargesPerc, not a number,
                // and it is null if that method hit an error.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null)
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                }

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

                // TotalAmt02 has no null check, so a null amount in this subtotal row throws and
                // every later field keeps its previous value.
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
                // From Tax04 on, charge and tax amounts are converted without a null check, so
                // each of these rows must carry an amount.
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

                // The round-off row is second from the end, between the last subtotal and the bill
                // amount.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                // The last grid row holds the bill amount, the same cell that
                // dataGridView1_CurrentCellChanged shows in txtTotal.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception exc)
            {
                // On any failure, the fields assigned before the failing row keep their new values
                // and the rest keep their old ones. No exception reaches the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Packs five values of one grid row into a comma-separated string: the column 31 text, the
        /// tax rate from column 5 (0 when empty), the number parsed from column 34, the column 2
        /// text and an operator mark. The operator mark is the trailing character of column 34 when
        /// it is one of *, x, X, % or =, otherwise "#". Example: column 31 "10", column 5 "5",
        /// column 34 "15%" and column 2 "3" give "10,5,15,3,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // ActualPerc = I think actual calculation percentage, e.g - 10 or -10 or 15 or +21
                string strActualPerc = dataGridView1[31, intRow].Value.ToString();

                // TaxRate = Item Tax Rate.
                double dblTaxRate;
                // A null column 5 gives a tax rate of 0; a non-numeric value throws and the method
                // returns null.
                if (dataGridView1[5, intRow].Value == null)
                {
                    // When Row is Additional charges Row, then tax Rate will be zero
                    dblTaxRate = 0;
                }
                else
                {
                    // when row is Item Row, then Tax Rate will have Item Tax Rate
                    dblTaxRate = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblCalculationPerc;
                string strCaclculationOperator;
                if (dataGridView1[34, intRow].Value == null)
                {
                    // no Operator and Percentage pressent then, Operator will be "" and Value will be 0
                    strCaclculationOperator = "";
                    dblCalculationPerc = 0;
                }
                else
                {
                    // Operator and Percentage are available
                    strCaclculationOperator = dataGridView1[34, intRow].Value.ToString();
                }

                // CalculationDesc = Description of Charges, e.g - "Parcel Charges"
                string strCalculationDesc;
                // Column 2 is read with ToString, so a null value here throws and the method
                // returns null.
                string strTransactor = dataGridView1[2, intRow].Value.ToString();
                strCalculationDesc = " ";
                // Both results are reset here, which overwrites whatever the null branch above
                // assigned, so only the branches below decide the values.
                dblCalculationPerc = 0.0;
                // Only values of two or more characters can carry an operator, since one character
                // must remain for the number.
                if (strCaclculationOperator.Length > 1)
                {
                    // strCaclculationOperator.Length > 1 means Opertor is available along with percentage, e.g - "+15"
                    string strOperator = strCaclculationOperator.Substring(strCaclculationOperator.Length - 1, 1);
                    if (strOperator == "*" | strOperator == "x" | strOperator == "X" | strOperator == "%" | strOperator == "=")
                    {
                        // if Found any of the above operator, e.g - "*15"
                        strCalculationDesc = strOperator; // actual oprator will stored
                        // The number is everything before the trailing operator; text such as "a*"
                        // fails to parse, throws, and makes the method return null.
                        dblCalculationPerc = double.Parse(strCaclculationOperator.Substring(0, strCaclculationOperator.Length - 1)); // actual percentage will be stored
                    }
                    else
                    {
                        // If any oeprator is not found, then it will consider positive
                        strCalculationDesc = "#";
                        // With no recognised trailing operator the whole text is parsed, so "+15"
                        // gives 15 and "-10" gives -10, both marked "#".
                        dblCalculationPerc = double.Parse(strCaclculationOperator.ToString());
                    }
                }
                else if (strCaclculationOperator.Length == 1)
                {
                    // If opertor length is 1, then it will consider positive and added to dblCalculationPerc
                    dblCalculationPerc = double.Parse(strCaclculationOperator);
                    // Reaching this point means the single character parsed as a digit, e.g. "5"
                    // gives 5; a lone "*" would have thrown on the parse above.
                    strCalculationDesc = "#";
                }
                else
                {
                    // Else case it will consider positive
                    dblCalculationPerc = 0;
                    // Reached when column 34 was null or empty, giving 0 with the "#" mark.
                    strCalculationDesc = "#";
                }
                // Concat all information
                string strCharges;
                // The fields are joined in this fixed order with plain commas and no escaping, so
                // a comma inside the column 31 or column 2 text adds an extra field to the string.
                strCharges = strActualPerc + "," + dblTaxRate + "," + dblCalculationPerc + "," + strTransactor + "," + strCalculationDesc;
                return strCharges;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets SetChargesAndTotal carry on, and the affected Perc field is
                // stored as null.
                return null;

            }
            // It will return a single string contation Operator, Tax Rate and Operator based percentage,
            // It will called while Saving
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // When trying to Close Invoice Window.
            try
            {
                // The confirmation prompt appears only when the company INI key
                // Common/CloseWindowProbing reads "T"; answering No leaves the form open.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult btnpressed = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (btnpressed == DialogResult.No)
                    {
                        return;
                    }
                }
                // Edit, View and new invoices all end in Close; no save or discard step runs in
                // this handler.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    // When Flag is not "New"
                    Close();
                    return;
                }
                else
                {
                    // when Flag is "New"
                    Close();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int inv_no = 0;
                // An empty box counts as invoice 0. Non-numeric text makes Convert.ToInt32 throw,
                // which is reported and leaves the three boxes unchanged.
                if (txtInvNo.Text.Length > 0)
                {
                    inv_no = Convert.ToInt32(txtInvNo.Text);
                }
                // The string returned for this number fills both the invoice and bale boxes, while
                // the challan number gets the plain integer, e.g. input "0042" gives challan "42".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber((long)inv_no);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = inv_no.ToString();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is true, so moving between cells of
                // an unchanged grid does no work.
                if (blnGridChanged == true)
                {

                    // The grid is passed by ref with mode "F". The totals are read only after this
                    // call, so the displayed values reflect the recalculation.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int i = dataGridView1.Rows.Count;
                    // The last row is the bill amount row; its column 28 goes to txtP and its
                    // column 35, the bill amount, goes to txtTotal.
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current row into the entry controls only when column 10 is "I" and column 1
        /// contains no 'T'. Any other row leaves the controls as they are. On success it sets
        /// IntRow to the row index and Flag to "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // The new row is replaced at once by CurrentRow. With no current row, dr is null
                // and the next line throws into the catch block.
                dr = dataGridView1.CurrentRow;

                // A null or empty column 10 means the row has no type marker, and the row is
                // skipped.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            IntRow = dr.Index;
                            // Group and item ids are parsed from columns 2 and 4, so non-numeric
                            // text there throws and leaves the controls partly filled.
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string strGroup = dataGridView1[3, dr.Index].Value.ToString();
                            // The group text goes to both cmbGroup and alstItem, along with its
                            // id, and the item text and id from columns 5 and 4 follow to
                            // alstItem.
                            cmbGroup.Text = strGroup.ToString();
                            alstItem.SelGroup = strGroup.ToString();
                            alstItem.SelGroupId = GrpId;
                            int itemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string itemdesc = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = itemdesc.ToString();
                            alstItem.SelId = itemId;
                            txtBrand.Text = dataGridView1[6, dr.Index].Value.ToString();
                            txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                            txtSrNo.Text = dataGridView1[8, dr.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            txtCut.Text = dataGridView1[29, dr.Index].Value.ToString();
                            // Column 31 "P" selects PCS; every other value, including empty text,
                            // selects MTRS.
                            if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            txtRate.Text = dataGridView1[33, dr.Index].Value.ToString();
                            // Flag "E" marks the entry controls as holding an existing row, whose
                            // index is kept in IntRow.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The caption becomes "Edit" before the row is checked, so it changes even when
                // the double-clicked row is not an item row and no controls are filled.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler; loading the transport list triggers nothing here.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler; the challan number set by txtInvNo_TextChanged triggers no further work.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

    }

}

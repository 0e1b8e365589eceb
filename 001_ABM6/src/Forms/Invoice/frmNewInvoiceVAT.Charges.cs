/*
 * Copies the fixed summary block at the bottom of dataGridView1 into ObjInvoice, and handles the
 * form's cancel, invoice-number, grid-navigation and double-click events. SetChargesAndTotal finds
 * the last 33 grid rows by their distance from Rows.Count. For each charge and tax row it calls
 * SetChargesPerc, which packs that row's type, amount, percentage and symbol into one
 * comma-separated string. Double-clicking a grid row goes through Fill_Controls_From_GridView,
 * which copies an item row back into the entry controls and sets Flag to "E". Each method catches
 * its own exceptions, shows the formatted message and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MySql.Data.MySqlClient;
using System.Linq;

using ClassLibrary1;
using Weldano;
using ObbeNix;

using ABM6_Invoice.Defination;
using System.Reflection;


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceVAT : System.Windows.Forms.Form
    {
        /// <summary>
        /// Maps the 33-row footer by distance from the end: Count-33 TotalAmt01, Count-32 to -28
        /// Charges01-05, -27 TotalAmt02, -26 to -22 Tax01-05, -21 TotalAmt03, -20 to -16
        /// Charges06-10, -15 TotalAmt04, -14 to -10 Tax06-10, -9 TotalAmt05, -8 to -4 Charges11-15,
        /// -3 TotalAmt06, -2 RoundOff, -1 BillAmt. In a 40-row grid the footer starts at index 7
        /// and BillAmt comes from index 39. Column 3 supplies descriptions and column 35 amounts.
        /// Adding or removing a footer row shifts every offset.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Any exception stops the copy at that point. Fields assigned before it keep their new
            // values, and later fields keep whatever ObjInvoice already held. A grid with fewer
            // than 33 rows gives a negative row index and lands in the catch at once.
            try
            {
                // Only TotalAmt01, Charges01-05 and Tax01-03 treat a null amount cell as 0. The
                // rows from Tax04 onward call ToString on the cell directly, so a null there
                // throws into the catch.
                if (dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // Descriptions are read without a null check, so an empty description cell in any
                // footer row also ends the copy through the catch.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc fields receive the packed text from SetChargesPerc rather than a
                // number, and they receive null when that method fails.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null)
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                else
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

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

                // Subtotal row between the first charge group and the first tax group; unlike
                // TotalAmt01 it has no null guard.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // First tax group, five rows from Count-26 to Count-22, read in the same way as
                // the charges.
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
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Subtotal row after the first tax group.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Second charge group, Count-20 to Count-16.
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

                // Subtotal row after the second charge group.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Second tax group, Count-14 to Count-10.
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

                // Subtotal row after the second tax group.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Third charge group, Count-8 to Count-4.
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

                // Subtotal row after the third charge group.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The last two rows hold the round-off and the final bill amount; BillAmt is
                // always read from the grid's very last row.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception er)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <error> Source :
                // <source>". It is shown to the user first and then written to the log, and every
                // method here repeats this layout.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Returns "type,amount,perc,def,symbol" built from one grid row: column 31 gives the type,
        /// column 5 the amount, column 34 the percentage text and column 2 the definition. The
        /// symbol is the last character of column 34 when it is *, x, X, % or =, and "#" otherwise.
        /// Example: 250 in column 5 and "18%" in column 34 give
        /// "&lt;col31&gt;,250,18,&lt;col2&gt;,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string ParticularsType;
                // Type and definition (column 2 below) are read with ToString and no null check,
                // so a null in either cell sends the method to the catch and null is returned.
                ParticularsType = dataGridView1[31, intRow].Value.ToString();
                double Amount;
                // A missing amount is written as 0 in the packed string.
                if (dataGridView1[5, intRow].Value == null)
                    Amount = 0;
                else
                    Amount = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double Perc;
                string PercTyp;
                // A null percentage cell becomes an empty string, which falls through to the final
                // else branch and yields percentage 0 with symbol "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    PercTyp = "";
                    Perc = 0;
                }
                else
                {
                    PercTyp = dataGridView1[34, intRow].Value.ToString();
                }
                string PercSysbol;
                string PercDef;
                PercDef = dataGridView1[2, intRow].Value.ToString();
                // Defaults set before parsing; every branch below replaces both values.
                PercSysbol = " ";
                Perc = 0;

                // Text longer than one character may carry a trailing operator. "12.5" ends in
                // '5', so it is parsed whole as 12.5 with symbol "#"; "5x" gives 5 with symbol
                // "x".
                if (PercTyp.Length > 1)
                {
                    string Sysbol;
                    Sysbol = PercTyp.Substring(PercTyp.Length - 1, 1);
                    if (Sysbol == "*" | Sysbol == "x" | Sysbol == "X" | Sysbol == "%" | Sysbol == "=")
                    {
                        PercSysbol = Sysbol;
                        // double.Parse follows the current culture and throws on text that is not
                        // a number, such as "abc%", so the method returns null through the catch.
                        Perc = double.Parse(PercTyp.Substring(0, PercTyp.Length - 1));
                    }
                    else
                    {
                        PercSysbol = "#";
                        Perc = double.Parse(PercTyp.ToString());
                    }
                }
                else if (PercTyp.Length == 1)
                {
                    Perc = double.Parse(PercTyp);
                    PercSysbol = "#";
                }
                else
                {
                    Perc = 0;
                    PercSysbol = "#";
                }
                string PerValue;
                // Amount and Perc become text through string concatenation, which drops trailing
                // zeros: 250.0 is written as 250.
                PerValue = ParticularsType + "," + Amount + "," + Perc + "," + PercDef + "," + PercSysbol;

                return PerValue;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // SetChargesAndTotal stores this null directly in the invoice's Perc field.
                return null;
            }

        }

        /// <summary>
        /// Asks for confirmation only when the Common/CloseWindowProbing read from the company INI
        /// returns "T"; otherwise the form closes straight away.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Yes falls through to closing the form; No returns and leaves the invoice
                    // open.
                    if (result != DialogResult.No)
                    {

                    }
                    else
                        return;
                }

                // Edit, View and new invoices all end by closing the form, so SaveFlag does not
                // change the outcome here.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps three boxes in step with the typed invoice number. txtInvoiceNo and txtBaleNo get
        /// the text returned by ObjInvoiceDL.GetInvoiceNumber, and txtChallanNo gets the plain
        /// integer.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int iInvoiceNo = 0;
                // Empty text maps to 0, which is still passed to GetInvoiceNumber.
                if (txtInvNo.Text.Length > 0)
                {
                    // Input that is not a number, or is too large for an int, throws here, so all
                    // three boxes keep their previous values.
                    iInvoiceNo = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(iInvoiceNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // Example: typing "0042" gives iInvoiceNo 42, and txtChallanNo shows "42" with the
                // leading zeros dropped.
                txtChallanNo.Text = iInvoiceNo.ToString();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid on each cell move while blnGridChanged is set, then shows the last
        /// row's column 28 in txtP and its column 35 in txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The grid is passed by ref with the "F" argument. The values read next come
                    // from its last row, the same row SetChargesAndTotal reads as BillAmt.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int iRow = dataGridView1.Rows.Count;
                    // Column 28 is the same column Fill_Controls_From_GridView loads into txtPcs
                    // for item rows.
                    txtP.Text = dataGridView1[28, iRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, iRow - 1].Value.ToString();
                }
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row into the entry controls for editing, but only for item rows:
        /// column 10 must hold exactly "I" and column 1 must not contain 'T'. Columns are shared
        /// across row kinds. In footer rows column 5 is an amount and column 2 a definition, while
        /// here they are the ledger text and the group id.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row is replaced at once. With no current row, CurrentRow is null, and
                // reading Index throws into the catch.
                DataGridViewRow CurrentRow = new DataGridViewRow();
                CurrentRow = dataGridView1.CurrentRow;

                // The null check guards the ToString calls below, and rows with an empty marker in
                // column 10 are skipped as well.
                if (dataGridView1[10, CurrentRow.Index].Value != null)
                {
                    if (dataGridView1[10, CurrentRow.Index].Value.ToString() != "")
                    {
                        // Every character of column 1 is checked, so a 'T' anywhere in it skips
                        // the row.
                        if (!dataGridView1[1, CurrentRow.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, CurrentRow.Index].Value.ToString() == "I")
                            {
                                // IntRow records which grid row is being edited, and Flag "E" at
                                // the end marks edit mode; both are form fields that stay set
                                // after this method returns.
                                IntRow = CurrentRow.Index;
                                // int.Parse throws on a group id or ledger id that is not a
                                // number, which leaves the controls partly filled.
                                GrpId = int.Parse(dataGridView1[2, CurrentRow.Index].Value.ToString());
                                string iGrpName = dataGridView1[3, CurrentRow.Index].Value.ToString();
                                cmbGroup.Text = iGrpName.ToString();
                                alstItem.SelGroup = iGrpName.ToString();
                                alstItem.SelGroupId = GrpId;

                                int iLedId = int.Parse(dataGridView1[4, CurrentRow.Index].Value.ToString());
                                string iLedText = dataGridView1[5, CurrentRow.Index].Value.ToString();
                                alstItem.SelText = iLedText.ToString();
                                alstItem.SelId = iLedId;
                                txtDesign.Text = dataGridView1[7, CurrentRow.Index].Value.ToString();
                                txtItemRemarks.Text = dataGridView1[21, CurrentRow.Index].Value.ToString();
                                txtSRate.Text = dataGridView1[22, CurrentRow.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[28, CurrentRow.Index].Value.ToString();
                                // "P" in column 31 selects PCS; every other value, including an
                                // empty one, selects MTRS.
                                if (dataGridView1[31, CurrentRow.Index].Value.ToString() == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }
                                txtRate.Text = dataGridView1[34, CurrentRow.Index].Value.ToString();
                                Flag = "E";
                            }
                        }
                    }
                }

            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button text changes to "Edit" before the row is checked, so it reads "Edit"
                // even when the double-clicked row is not an item row and nothing is loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}

/*
 * Copies the fixed summary rows at the bottom of the invoice grid into ObjInvoice, and handles the
 * grid and button events that drive invoice entry. The last 33 grid rows are read by their offset
 * from Rows.Count: column 3 holds the label, column 35 the amount, and columns 31, 5, 34 and 2
 * feed the rate string that SetChargesPerc builds. Grid edits trigger
 * AmiGridView.InvoiceGridCalculate, and the last row's pieces and amount are then shown in txtP
 * and txtTotal. Double-clicking an item row loads its cells back into the entry controls. Each
 * non-empty method catches any exception, shows the same formatted message and writes it to the
 * exception log.
 */
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIONew : Form
    {
        /// <summary>
        /// Reads the summary block by counting back from the end of the grid: Rows.Count-33 is the
        /// first total and Rows.Count-1 is the bill amount, so item rows can vary in number above
        /// it. For example, with 40 rows, row 7 gives TotalAmt01, row 8 gives Charges01 and row 39
        /// gives BillAmt. The grid must hold at least 33 rows, or the first index throws. Any
        /// exception stops the copy partway: fields assigned before the failing row keep their new
        /// values and later fields keep whatever they held before.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // One try covers all the assignments, so a single bad cell ends the whole copy and not
            // just its own row.
            try
            {
                // Set Total Amount
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // Column 3 must hold a value on each summary row, because its ToString result is
                // stored directly. A null cell throws here and skips every field below.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();             // Desc01
                // Stores the comma-joined string from SetChargesPerc, or null if that method
                // caught an error on this row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);// Perc01
                // The conditional expression treats a null amount cell as 0, the same way the
                // if/else blocks below do.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();             // Desc02
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);// Perc02
                // Charges 02 through Tax03 map a null amount to 0. From Tax04 onward, a null
                // amount cell throws instead.
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();             // Desc03
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);// Perc03
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();             // Desc04
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);// Perc04
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();             // Desc05
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);// Perc05
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());

                //Amt After Charges
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // The first tax block starts one row after the subtotal that follows the first
                // five charges, at Rows.Count-27.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();              // desc
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26); // Perc01
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();              // desc
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25); // Perc
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());

                // The property name Tax03Des__IM_Tax03Desc differs in spelling from the other
                // description properties and is used as it stands.
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();                     // desc
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);        //Perc
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();              // desc
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23); // Perc
                // This amount has no null check, so the grid calculation must have filled column
                // 35 on this row.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();              // desc
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22); // Perc
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                //Amt After Tax
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // The second group of charges (06–10) follows the subtotal after taxes at
                // Rows.Count-21. It uses the same three-column pattern, with no null handling on
                // the amount.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();               // Desc
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);      // Perc
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();             // Desc
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);      // Perc
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();             // Desc
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);      // Perc
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();             // Desc
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);      // Perc
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();             // Desc
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);      // Perc
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                //Amt After Charges01
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // The second tax group (06–10) is read into properties whose description names
                // begin with lowercase "tax". It follows the subtotal at Rows.Count-15.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();                   // desc
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);      // Perc
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();                   // desc
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);      // Perc
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();                   // desc
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);      //  Perc
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();                   // desc
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);      // Perc
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();                   // desc
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);      // Perc
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                //Amt after Tax Charges01
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // The third group of charges (11–15) sits between the subtotal at Rows.Count-9 and
                // the subtotal at Rows.Count-3.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();              // desc
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);      //  Perc
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();              // desc
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);      // Perc
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();              // desc
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);      // Perc
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();                 // desc
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);      // Perc
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();              // desc
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);      // Perc
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                //Amt After Charges02
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The round-off sits in the second-to-last row.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // The bill amount comes from the last row's column 35.
                // dataGridView1_CurrentCellChanged shows this same cell in txtTotal.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form Name> ~  <method>()  :   <exception
                // message> Source : <source>". The method name comes from reflection, so it stays
                // correct if this block is copied into another method.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Packs one summary row into the string "Desc,LineAmt,Amt,AcCode,ACFlag". For example, if
        /// column 31 is "X", column 5 is 1000, column 34 is "5%" and column 2 is "12", the result
        /// is "X,1000,5,12,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            // Returns null on any failure. SetChargesAndTotal then stores null as that row's
            // percentage.
            try
            {
                string Desc;
                double LineAmt, Amt;
                string s, ACFlag, V, AcCode;
                // Desc is taken from column 31, not from the column 3 label that
                // SetChargesAndTotal stores. A null cell here throws.
                Desc = dataGridView1[31, intRow].Value.ToString();
                // A null column 5 becomes a line amount of 0. Any other value must convert to
                // double.
                if (dataGridView1[5, intRow].Value == null)
                    LineAmt = 0;
                else
                    LineAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                // A null rate cell becomes an empty string, which leads to Amt 0 with flag "#"
                // below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    s = "";
                    Amt = 0;
                }
                else
                    s = dataGridView1[34, intRow].Value.ToString();


                // Column 2 must not be null, because ToString is called on it directly.
                AcCode = dataGridView1[2, intRow].Value.ToString();
                // Each branch below overwrites this default, so " " only appears if the string is
                // never returned.
                ACFlag = " ";
                Amt = 0;
                // A rate string longer than one character may end in a marker. If the last
                // character is *, x, X, % or =, it is split off as the flag and the rest is
                // parsed: "12.5%" gives Amt 12.5 and flag "%". Otherwise the whole string is
                // parsed and the flag is "#": "250" gives 250 and "#".
                if (s.Length > 1)
                {
                    V = s.Substring(s.Length - 1, 1);
                    if (V == "*" | V == "x" | V == "X" | V == "%" | V == "=")
                    {
                        ACFlag = V;
                        // The part before the marker must be numeric. "abc%" throws
                        // FormatException, and null is returned.
                        Amt = double.Parse(s.Substring(0, s.Length - 1));
                    }

                    else
                    {
                        ACFlag = "#";
                        Amt = double.Parse(s.ToString());
                    }
                }
                else if (s.Length == 1)
                {
                    // A single character is parsed as a whole number with flag "#". A lone marker
                    // such as "%" cannot parse, so it throws and null is returned.
                    Amt = double.Parse(s);
                    ACFlag = "#";
                }
                else
                {
                    // An empty rate string yields Amt 0 and flag "#".
                    Amt = 0;
                    ACFlag = "#";
                }

                string PercVar;
                // LineAmt and Amt are turned into text using the current culture's number format
                // when they are concatenated.
                PercVar = Desc + "," + LineAmt + "," + Amt + "," + AcCode + "," + ACFlag;

                return PercVar;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets SetChargesAndTotal carry on to the next assignment instead
                // of stopping.
                return null;
            }
        }
        /// <summary>
        /// The close confirmation depends on the CloseWindowProbing key in the Common section of
        /// the company INI file. If the key is missing, the default "T" applies and the question is
        /// asked. Any other value closes the form at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result1 = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                    {
                        // Answering No leaves the form open and skips Close.
                        return;
                    }
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every text change. Empty text maps to invoice 0, and text that is not an integer
        /// makes Convert.ToInt32 throw, which shows the error box for that keystroke.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int I = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    I = Convert.ToInt32(txtInvNo.Text);
                }

                // The formatted invoice number comes from GetInvoiceNumber on
                // Program.ObjInvoiceDL. The bale number copies that formatted text, while the
                // challan number gets the plain integer. For example, typing "0045" sets
                // txtChallanNo to "45".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(I);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = I.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recalculates and refreshes the totals only while blnGridChanged is true. The flag is not
        /// cleared here, so every later cell move repeats the calculation until other code resets
        /// it.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The bale count is passed on only when txtNoOfBales has text. Non-numeric
                    // text makes int.Parse throw, and the calculation is skipped.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }

                    // Edit mode passes EditDirectFlag to the calculation, and any other SaveFlag
                    // value passes DirectFlag. The grid is passed by ref.
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }

                    //Add Pcs and Total Amt
                    int RowCount = dataGridView1.Rows.Count;
                    // The last row holds the grid totals: column 28 is shown as the piece count
                    // and column 35 as the total amount. Both cells must be non-null after the
                    // calculation.
                    txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current grid row into the item-entry controls only when column 10 is "I" and
        /// column 1 does not contain 'T'. Other rows leave the controls untouched. On a load it
        /// records the row index in IntRow and sets Flag to "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                //to find whcr the selection of control is in list or gridview
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell. The index read below then
                // throws and is caught.
                dr = dataGridView1.CurrentRow;
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    // Column 1 must be non-null on any row whose column 10 is filled, because
                    // ToString is called on it before the type checks.
                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            IntRow = dr.Index;
                            // Column 2 holds the group id and must parse as an int. Column 3 holds
                            // the group text, which is pushed to both cmbGroup and alstItem.
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string text = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = text.ToString();
                            alstItem.SelGroup = text.ToString();
                            alstItem.SelGroupId = GrpId;
                            // Column 4 holds the item id and column 5 the item text. In summary
                            // rows, SetChargesPerc reads column 5 as a line amount.
                            int id = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string itemtext = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = itemtext.ToString();
                            alstItem.SelId = id;
                            txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                            txtTrnasBaleNo.Text = dataGridView1[23, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            txtCut.Text = dataGridView1[29, dr.Index].Value.ToString();
                            // Column 31 equal to "P" selects PCS. Any other value, including an
                            // empty string, selects MTRS.
                            if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            // Column 34 is the rate text. In summary rows, SetChargesPerc parses
                            // this same column for a trailing marker.
                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The button caption becomes "Edit" before the row check. Double-clicking a row that is
        /// not an item row therefore changes the caption without loading any controls.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Empty handler; raising it has no effect.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty handler; txtChallanNo is set from txtInvNo_TextChanged, but changes to it trigger
        /// nothing here.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}

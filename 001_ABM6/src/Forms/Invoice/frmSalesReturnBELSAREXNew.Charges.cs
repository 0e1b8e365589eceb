/*
 * Copies the fixed summary block at the bottom of the invoice grid into ObjInvoice, and handles
 * the form's cancel, invoice-number, cell-change and double-click events. SetChargesAndTotal reads
 * every summary row by its offset from the last row and calls SetChargesPerc once per charge or
 * tax row, which packs that row into a comma-separated string. A double-click sets btnAdd to Edit
 * and then calls Fill_Controls_From_GridView, which copies one item row into the edit controls and
 * records its index in IntRow. Every handler with a body works on dataGridView1 and wraps its work
 * in a try/catch that fills LogMessage, shows it and writes it to the exception log.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using System.Data.SqlClient;
using ABM_6;
using Weldano;
using ClassLibrary1;
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnBELSAREXNew : Form
    {
        /// <summary>
        /// Copies the summary block into ObjInvoice, top row first. Each charge or tax row gives
        /// three fields: the description from column 3, the packed string from SetChargesPerc, and
        /// the amount from column 35. Subtotal rows give only their amount. With fewer than 33 rows
        /// the first offset is negative, so the grid indexer throws and the catch reports it before
        /// any field is set.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // The last 33 grid rows are a fixed summary block counted up from the bottom, so
                // every offset below depends on that layout. Row Count-33 holds the item totals,
                // -32 to -28 charges 1 to 5, -27 a subtotal, -26 to -22 taxes 1 to 5, -21 a
                // subtotal, -20 to -16 charges 6 to 10, -15 a subtotal, -14 to -10 taxes 6 to 10,
                // -9 a subtotal, -8 to -4 charges 11 to 15, -3 a subtotal, -2 the round-off and -1
                // the bill amount. Inserting or removing a summary row shifts every mapping here.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // Pieces and metres are written only when the cell holds text. An empty or
                    // null cell leaves whatever value ObjInvoice already had.
                    this.ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    this.ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Column 35 carries the amount on every summary row, column 3 the description, and
                // columns 28 and 29 the pieces and metres.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // From here on, a row with no null check throws on a null cell. The catch then
                // stops the copy, so fields already set keep their new values and later ones keep
                // their old ones.
                this.ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc handles its own errors and returns null after showing its own
                // message box. The Perc field can therefore be set to null while this method
                // carries on to the next row.
                this.ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Only the item totals, charges 1 to 5 and taxes 1 to 3 have this null-to-zero
                // guard on their amount.
                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null)
                {
                    this.ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                }

                this.ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                this.ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                this.ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                this.ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                this.ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                this.ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                this.ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                this.ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // Row Count-27 is the subtotal below charges 1 to 5. Only its amount is stored.
                this.ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Taxes 1 to 5 use the same three-field pattern as the charges, on rows Count-26
                // to Count-22.
                this.ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                this.ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                this.ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                this.ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                this.ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                this.ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt=Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                
                this.ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                this.ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // Taxes 4 and 5 read their amount with no null guard, so an empty amount cell here
                // ends the copy.
                this.ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                this.ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                this.ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                this.ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Row Count-21 is the subtotal below taxes 1 to 5.
                this.ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 6 to 10 sit on rows Count-20 to Count-16. Their amounts have no null
                // guard either.
                this.ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                this.ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                this.ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                this.ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                this.ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                this.ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                this.ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                this.ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                this.ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                this.ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                this.ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                this.ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                this.ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                this.ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                this.ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                // Row Count-15 is the subtotal below charges 6 to 10.
                this.ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Taxes 6 to 10 sit on rows Count-14 to Count-10.
                this.ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                this.ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                this.ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                this.ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                this.ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                this.ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                this.ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                this.ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                this.ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                this.ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                this.ObjInvoice.Tax09Perc__IM_Tax09Perc  =SetChargesPerc(dataGridView1.Rows.Count - 11);
                this.ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                this.ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                this.ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                this.ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                // Row Count-9 is the subtotal below taxes 6 to 10.
                this.ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges 11 to 15 sit on rows Count-8 to Count-4, the last group before the
                // closing rows.
                this.ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                this.ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                this.ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                this.ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                this.ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                this.ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                this.ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                this.ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                this.ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                this.ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                this.ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                this.ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                this.ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                this.ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                this.ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // The last three rows are the final subtotal, the round-off and the bill amount.
                // The bill amount is the bottom row, the same cell
                // dataGridView1_CurrentCellChanged copies into txtTotal.
                this.ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                this.ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                this.ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // Each catch here builds the same "Err ~ form ~ method()" text, shows it and
                // writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user closes
                // the box.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Packs one charge or tax row into "type,itemId,perc,description,suffix", taken from
        /// columns 31, 5, 34, 2 and the last character of column 34. For example "5%" gives perc 5
        /// with suffix "%", "12" gives 12 with "#", and an empty cell gives 0 with "#". Returns
        /// null after logging if any part fails.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            // Takes a grid row index counted from the top. SetChargesAndTotal passes Rows.Count
            // minus the summary offset.
            try
            {
                // An empty type or description cell is read as empty text.
                string StrIndicesType = Convert.ToString(dataGridView1[31, intRow].Value);
                double IntItemId;
                // A null item-id cell gives 0. Any other text must parse as a number or the method
                // returns null. The id is kept as a double, so an id of 7 still prints as "7" in
                // the packed string.
                if (dataGridView1[5, intRow].Value == null)
                {
                    IntItemId = 0;
                }
                else
                {
                    IntItemId = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double Perc;
                string PercStringData;
                // A null cell becomes empty text, which falls through to the last branch below and
                // gives perc 0 with suffix "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    PercStringData = "";
                    Perc = 0;
                }
                else
                {
                    PercStringData = dataGridView1[34, intRow].Value.ToString();
                }
                // PercStringPart is set to a single space here and again two lines down. Every
                // branch below replaces it, so the space never reaches the result.
                string PercStringPart = " ";
                string Description =   Convert.ToString(dataGridView1[2, intRow].Value);
                PercStringPart = " ";
                // This reset overrides the 0 set in the null branch above, so Perc is always
                // decided by the length checks below.
                Perc = 0;
                // Only a value longer than one character can carry a number before its operator;
                // a lone operator such as "%" gives 0 with that operator.
                if (PercStringData.Length > 1)
                {
                    // The suffix is the last character alone. For example "18%" gives suffix "%"
                    // and the number part "18", and "2.5x" gives "x" and 2.5.
                    string SpecialPartOnly = PercStringData.Substring(PercStringData.Length - 1, 1);
                    // The suffix must be one of *, x, X, % or =. Any other last character means
                    // the whole text is parsed as a number and tagged "#".
                    if (SpecialPartOnly == "*" || SpecialPartOnly == "x" || SpecialPartOnly == "X" || SpecialPartOnly == "%"||SpecialPartOnly=="=")
                    {
                        PercStringPart = SpecialPartOnly;
                        // Only the trailing character is stripped. Text such as "5%%" leaves "5%"
                        // to parse, which throws and makes the method return null.
                        Perc = double.Parse(PercStringData.Substring(0, (PercStringData.Length - 1)));
                    }
                    else
                    {
                        PercStringPart = "#";
                        // The whole text is parsed here, so "12" gives 12, while text such as "ab"
                        // throws. double.Parse follows the current culture's number format.
                        Perc = double.Parse(PercStringData.ToString());
                    }
                }
                else if (PercStringData == "*" || PercStringData == "x" || PercStringData == "X" || PercStringData == "%" || PercStringData == "=")
                {
                    // This branch handles a one-character cell holding only an operator. The
                    // length check above has already sent every longer value elsewhere.
                    Perc = 0;
                    PercStringPart = PercStringData;
                }
                else if (PercStringData.Length == 1)
                {
                    // A single digit such as "5" gives 5 with "#". A single letter throws and
                    // leads to a null result.
                    Perc = double.Parse(PercStringData);
                    PercStringPart = "#";
                }
                else
                {
                    // Only the empty string reaches this branch.
                    Perc = 0;
                    PercStringPart = "#";
                }
                // For example, type "A", item 7, cell "5%" and description "Freight" give
                // "A,7,5,Freight,%". The five parts always appear in this order.
                string Temp = StrIndicesType + "," + IntItemId + "," + Perc + "," + Description + "," + PercStringPart;
                return Temp;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers receive null rather than an empty string, and SetChargesAndTotal stores
                // that null as it is.
                return null;
            }
        }

        /// <summary>
        /// Closes the invoice form, first asking for confirmation when the company setting calls
        /// for it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
              // Confirmation is asked only when the CloseWindowProbing setting reads "T".
              // Answering No keeps the form open.
              if(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T")=="T")
            {
                // Only Yes and No are offered. Yes falls through to the close below.
                DialogResult DialogReturn = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DialogReturn == DialogResult.No)
                {
                    return;
                }
            }
            // Both branches close the form, so SaveFlag does not change how it closes.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the invoice, bale and challan numbers from the typed invoice number on every
        /// change to txtInvNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty box still asks for invoice number 0, so clearing the field refreshes
                // the derived numbers too.
                int d = 0;
                // Text beyond the Int32 range throws an OverflowException, which is reported the
                // same way as non-numeric text.
                if (txtInvNo.Text.Length > 0)
                {
                    // Non-numeric text throws a FormatException, and the catch shows a message box
                    // on each such keystroke.
                    d = Convert.ToInt32(txtInvNo.Text);
                }
                // GetInvoiceNumber receives the parsed integer and decides the displayed format.
                // For example, typing "42" passes 42 here and sets the challan number to "42".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(d);
                // The bale number always mirrors the formatted invoice number. The challan number
                // takes the plain integer, so "007" becomes "7".
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = d.ToString(); 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Recalculates the grid and refreshes the piece and total boxes each time the current cell
        /// moves.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The recalculation runs only while blnGridChanged is set. The last row, which
                    // is the bill amount row, is then read back, so its columns 28 and 35 must be
                    // filled by InvoiceGridCalculate.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // With an empty grid i is 0, so index -1 throws. A null cell in column 28 or
                    // 35 of the last row throws on ToString.
                    int i = dataGridView1.Rows.Count;
                    // txtP gets the bottom row's pieces column, and txtTotal gets its amount
                    // column.
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current item row into the edit controls so the line can be changed. It is
        /// public, so it can also be called from outside this form.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new DataGridViewRow is never used, because the next statement replaces it.
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow replaces the new row at once. If no row is current, dr.Index throws
                // and the catch logs it.
                dr = dataGridView1.CurrentRow;
                // Only rows whose column 10 is "I" are loaded for editing. Rows with an empty
                // marker are skipped, and so are rows whose column 1 contains 'T'.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    // Contains with a char comes from System.Linq over the string's characters.
                    if (dataGridView1[1, dr.Index].Value.ToString().Contains('T') == false)
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow records which grid row the edit fields came from, and Flag
                            // "E" marks the fields as holding an existing line rather than a new
                            // one.
                            IntRow = dr.Index;
                            // On item rows, column 2 holds the group id, 3 the group name, 4 the
                            // item id and 5 the item name. int.Parse throws on an empty or
                            // non-numeric id, and the catch then stops the load partway.
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string groupstring = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = groupstring.ToString();
                            // The group is given to alstItem before the item text and id, keeping
                            // the picked item tied to this group.
                            alstItem.SelGroup = groupstring.ToString();
                            alstItem.SelGroupId = GrpId;
                            // The item id and name come from columns 4 and 5 and are applied to
                            // alstItem as its id and text.
                            int itemid = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string name = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = name.ToString();
                            alstItem.SelId = itemid;
                            // Design comes from column 7, remarks from column 21 and pieces from
                            // column 28. A null cell in any of them throws on ToString.
                            txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            // Column 31 "P" means pieces. Any other value, including an empty one,
                            // is shown as MTRS.
                            if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            
                            // On item rows column 34 holds the rate. On summary rows the same
                            // column holds the percentage text that SetChargesPerc decodes.
                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            this.Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Double-clicking a grid row switches the form to edit mode and loads that row into the
        /// edit controls.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button switches to Edit even when the clicked row is a total or tax row,
                // which leaves the fields unloaded.
                btnAdd.Text = "Edit";
                // Fill_Controls_From_GridView catches its own exceptions, so errors inside it are
                // shown by that method and never reach this catch.
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handler for the transport list's load event. Its body is empty, so the event causes no
        /// action.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changes to the challan number cause no action, including when txtInvNo_TextChanged sets
        /// it.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
           
        }

      
    }
}

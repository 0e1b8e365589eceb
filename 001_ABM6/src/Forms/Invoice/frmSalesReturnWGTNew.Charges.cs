/*
 * Copies the footer section of the invoice grid into ObjInvoice and handles several of this sales
 * return form's control events. The grid's last 33 rows hold totals, charges, taxes, round-off and
 * bill amount at fixed offsets from the row count. SetChargesAndTotal reads each of these rows by
 * offset and calls SetChargesPerc to pack a row's rate details into one comma-separated string.
 * The grid events recalculate the grid, copy its final row into text boxes, and load the current
 * item row back into the entry controls for editing. Every method catches its own exceptions,
 * shows the message and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM6_Invoice;

using ClassLibrary1;
using System.Linq;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnWGTNew : Form
    {
        #region procedures

      
        /// <summary>
        /// Reads the footer rows by fixed offset from the grid's row count, so it assumes the grid
        /// always ends with exactly these 33 summary rows after the item rows. With 40 rows, for
        /// example, the totals row is index 7 and the bill amount row is index 39. Column 3 carries
        /// each row's description and column 35 its amount. Fields are set in order, so an
        /// exception part way stops at that row and leaves every later ObjInvoice field with its
        /// previous value.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {

                // The totals row is at Rows.Count - 33. Pieces in column 28 and metres in column
                // 29 are copied only when the cell is neither null nor empty; otherwise the
                // ObjInvoice values stay as they were.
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

                // Charges 01 to 05 take rows Rows.Count - 32 through Rows.Count - 28. Each
                // description cell must be non-null because ToString is called on it directly,
                // while a null amount becomes 0.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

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

                if(dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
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

                if ( dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null )
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // From here on no subtotal or amount is null-checked, apart from taxes 01 to 03
                // below, so a null cell raises a NullReferenceException and ends the method in the
                // catch block.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Taxes 01 to 05 occupy rows - 26 to - 22, between the subtotal at - 27 and the
                // next subtotal at - 21.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                if( dataGridView1[35, dataGridView1.Rows.Count - 26].Value==null)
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
                                            
                // Taxes 04 and 05 read their amounts without the zero fallback used for taxes 01
                // to 03.
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 06 to 10 sit at rows - 20 to - 16 and are followed by the subtotal at -
                // 15.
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

                // Taxes 06 to 10 sit at rows - 14 to - 10, with the subtotal at - 9 after them.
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

                // Charges 11 to 15 sit at rows - 8 to - 4, using the same description, rate and
                // amount columns as the earlier charge blocks.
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

                // The last three rows are fixed: - 3 is the final subtotal, - 2 the round-off and
                // - 1 the bill amount. The bill amount row is also the row that
                // dataGridView1_CurrentCellChanged copies into txtTotal.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString()); 
            }

            catch (Exception ex)
            {
                
                // Errors are reported instead of thrown: the message names the form and the
                // current method, is shown to the user and is then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             
            }
        }

        /// <summary>
        /// Builds the rate string stored for one footer row. It joins, with commas: column 31, the
        /// numeric value of column 5 (0 when null), the parsed rate, column 2, and a one-character
        /// form code. The rate comes from column 34. If its last character is *, x, X, % or =, that
        /// character becomes the form code and the rest is parsed, so "12%" gives 12 and "%", while
        /// "18" gives 18 and "#".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 and column 2 are read with ToString directly, so either cell being
                // null makes the method return null.
                string strText = dataGridView1[31, intRow].Value.ToString();
                double dblVal;
                string strForm;
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblVal = 0;
                }
                else
                {
                    dblVal = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblPerc;
                string strPerc;
                // A null rate cell becomes an empty string, which reaches the final branch below
                // and yields rate 0 with form "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPerc = "";
                    dblPerc = 0;
                }
                else
                {
                    strPerc = dataGridView1[34, intRow].Value.ToString();
                }

                string strChargesAmt;
                string strDb;
                strChargesAmt = dataGridView1[2, intRow ].Value.ToString();


                strForm = " ";
                dblPerc = 0;
                // Only values of two or more characters are checked for a trailing form character;
                // any other last character means the whole text must parse as a number.
                if (strPerc.Length > 1)
                {
                    strDb = strPerc.Substring(strPerc.Length - 1, 1);
                    if (strDb == "*" | strDb == "x" | strDb == "X" | strDb == "%" | strDb == "=")
                    {
                        strForm = strDb;
                        dblPerc = double.Parse(strPerc.Substring(0, strPerc.Length - 1));
                    }
                    else
                    {
                        strForm = "#";
                        dblPerc = double.Parse(strPerc.ToString());
                    }
                }
                else if (strPerc.Length == 1)
                {
                    // A one-character rate is parsed whole, so "5" gives 5 with "#", but a lone
                    // marker such as "%" cannot be parsed and the method returns null.
                    dblPerc = double.Parse(strPerc);
                    strForm = "#";
                }

                else
                {
                    dblPerc = 0;
                    strForm = "#";
                }

                // Example: column 31 "A", column 5 value 100, rate text "12%" and column 2 "7"
                // give "A,100,12,7,%".
                strText = strText + "," + dblVal + "," + dblPerc + "," + strChargesAmt + "," + strForm;

                return strText;
            }
            catch (Exception ex)
            {
                
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null does not throw, so SetChargesAndTotal stores null as that row's
                // Perc field and carries on with the next row.
                return null;
            }
        }
        #endregion procedures
        #region controlsevents

        /// <summary>
        /// Asks for confirmation only when the Common section of the company INI file has
        /// CloseWindowProbing set to T. T is also the value used when the key is absent. Answering
        /// No returns without closing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)

                    {
                    }
                    else
                        return;
                }

                // Both branches close the form, so the outcome does not depend on SaveFlag.
                if (SaveFlag== "Edit" || SaveFlag== "View")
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
                
                // A failure while reading the INI file or showing the prompt is logged here, and
                // the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Updates three boxes whenever the invoice number text changes. An empty box counts as 0.
        /// Non-numeric text throws in Convert.ToInt32 and is only logged, leaving the other boxes
        /// unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intInvNo = 0;

                if (txtInvNo.Text.Length > 0)
                {
                    intInvNo = Convert.ToInt32(txtInvNo.Text);
                }

                // txtBaleNo copies the looked-up invoice number, while txtChallanNo gets the
                // parsed integer, so leading zeros are dropped: "007" shows as "7".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = intInvNo.ToString();
            }
            catch (Exception ex)
            {
                
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }         

        /// <summary>
        /// Recalculates only while blnGridChanged is set. This handler does not clear the flag, so
        /// every later cell change recalculates again.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRowCount = dataGridView1.Rows.Count;
                    // After recalculation the last grid row holds the bill amount. Its column 28
                    // goes to txtP and its column 35 to txtTotal; a null cell in either ends in
                    // the catch block.
                    txtP.Text = dataGridView1[28, intRowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRowCount - 1].Value.ToString();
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
        /// Loads the current grid row into the item entry controls and sets Flag to "E", but only
        /// for item rows. Column 10 must be non-empty and equal to "I", and column 1 must not
        /// contain T. Rows that fail any test leave the controls and Flag untouched. A null
        /// CurrentRow, or a null cell read with ToString, ends in the catch block part way, with
        /// some controls already filled.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();

                dr = dataGridView1.CurrentRow;

                if (dataGridView1[10, dr.Index].Value != null)
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() != "")
                    {
                        if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                        {
                            
                            if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                            {
                                // IntRow records which grid row the entry controls now reflect.
                                IntRow = dr.Index;
                                // category
                                GrpId = Convert.ToInt32(dataGridView1[2, dr.Index].Value.ToString());
                                string StrText = dataGridView1[3, dr.Index].Value.ToString();
                                // The group name goes both to cmbGroup and to alstItem, together
                                // with GrpId, so both show the same group selection.
                                cmbGroup.Text = StrText.ToString();
                                alstItem.SelGroup = StrText.ToString();
                                alstItem.SelGroupId = GrpId;

                                // item
                                int StrId = Convert.ToInt32(dataGridView1[4, dr.Index].Value.ToString());
                                var StrCode = dataGridView1[5, dr.Index].Value.ToString();
                                alstItem.SelText = StrCode.ToString();
                                alstItem.SelId = StrId;
                                txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();

                                //remarks
                                txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();

                                // pcs
                                txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                                // On item rows column 31 holds the unit: "P" maps to PCS and
                                // anything else to MTRS. On footer rows the same column is the
                                // first field of the string built by SetChargesPerc. Columns 5 and
                                // 34 likewise mean item code and rate here, but value and rate
                                // text on footer rows.
                                if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }

                                txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();

                                Flag = "E";
                            }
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
        /// Sets the Add button caption to Edit before loading the row, so the caption changes even
        /// when the double-clicked row is not an item row and no controls are filled.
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
                
                // Exceptions from Fill_Controls_From_GridView are caught inside that method, so
                // this block only sees failures from setting the caption.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has no body, so this event runs no form code.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Also empty, so the challan number written by txtInvNo_TextChanged triggers nothing
        /// further here.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

    }
}

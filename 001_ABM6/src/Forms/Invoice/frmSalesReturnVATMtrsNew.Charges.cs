/*
 * Copies the footer rows of the sales-return grid into ObjInvoice and handles several form events.
 * SetChargesAndTotal reads a fixed block of 33 rows counted back from the grid's last row. It maps
 * each charge, tax, subtotal, round-off and bill amount row to its ObjInvoice field, calling
 * SetChargesPerc to pack each charge or tax row's type, value, rate and operator into one
 * comma-joined string. The grid events recalculate totals while blnGridChanged is set, load an
 * item row back into the entry controls on double-click, and fill the invoice, bale and challan
 * numbers from the typed invoice id. Each non-empty method catches its exceptions, shows them in a
 * message box and writes them to the exception log.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Item;


namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVATMtrsNew : Form
    {
        #region Procedure For setting Several Charges
        /// <summary>
        /// Reads the bottom 33 rows by offset from Rows.Count, so the grid must end with exactly
        /// this footer layout: Count-33 pieces, metres and total 1; -32 to -28 charges 1 to 5; -27
        /// total 2; -26 to -22 taxes 1 to 5; -21 total 3; -20 to -16 charges 6 to 10; -15 total 4;
        /// -14 to -10 taxes 6 to 10; -9 total 5; -8 to -4 charges 11 to 15; -3 total 6; -2
        /// round-off; -1 bill amount. With 40 rows, for example, charges 1 is at index 8 and the
        /// bill amount at index 39.
        /// </summary>
        void SetChargesAndTotal()
        {
            // Fields are set one after another, so an exception midway leaves the earlier
            // ObjInvoice fields updated and the later ones as they were. Such an exception can
            // come from fewer than 33 rows, a null description or an empty or non-numeric amount.
            try
            {
                // Pieces and metres are assigned only when the cell holds text; a null or empty
                // cell leaves the previous ObjInvoice value in place.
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

                #region Charges 1
                // Column 3 is the description and column 35 the amount. A null amount is read as
                // 0, as on charges 2 to 5.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc receives the same absolute row index as the description and
                // amount beside it, so all three values come from one row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                #endregion

                #region Charges 2
                // Description cells are read with ToString() and no null check, so a null
                // description throws and stops the rest of the transfer.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                // Charges 1 to 5 and taxes 1 to 3 store 0 for a null amount. The remaining rows
                // assume their amount cell is filled.
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                #endregion

                #region Charges 3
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
                #endregion

                #region Charges 4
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
                #endregion

                #region Charges 5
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
                #endregion

                // Subtotal rows carry only an amount in column 35; their description is not read
                // and SetChargesPerc is not called for them.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                #region Taxes 1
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
                #endregion

                #region Taxes 2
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
                #endregion

                #region Taxes 3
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
                #endregion

                #region Taxes 4
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                #endregion

                #region Taxes 5
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                #endregion

                // Total 3 sits between taxes 5 and charges 6. Adding or removing a footer row
                // shifts every offset for the rows above it.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                #region Charges 6
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                #endregion

                #region Charges 7
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                #endregion

                #region Charges 8
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                #endregion

                #region Charges 9
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                #endregion

                #region Charges 10
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                #endregion

                #region Update Total 4
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                #endregion

                #region Taxes 6
                // For taxes 6 to 10 the description member on ObjInvoice starts with a lower-case
                // t, while the Perc and Amt members do not.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                #endregion

                #region Taxes 7
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                #endregion

                #region Taxes 8
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                #endregion

                #region Taxes 9
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                #endregion

                #region Taxes 10
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                #endregion

                #region Update Total 5
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                #endregion

                #region Charges 11
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                #endregion

                #region Charges 12
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                #endregion

                #region Charges 13
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                #endregion

                #region Charges 14
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                #endregion

                #region Charges 15
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                #endregion

                #region Update Total 6
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                #endregion

                #region RoundOff
                // Round-off and bill amount occupy the last two rows, so BillAmt always comes from
                // the grid's final row. dataGridView1_CurrentCellChanged copies that same column
                // 35 cell into txtTotal.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                #endregion

                #region BillAmt
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                #endregion
            }
            catch (Exception ex)
            {
                // The log text joins the form name, the method name found through reflection, the
                // exception message and its source. The user sees it in a message box before it is
                // written to Program.oGlobal.objLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the packed string for one charge or tax row: the column 31 type, the column 5
        /// value, the numeric part of the column 34 rate text, the column 2 description and an
        /// operator symbol, joined by commas in that order. Rate text "5%" yields "%" and 5, "2*"
        /// yields "*" and 2, while "150" or "7" yields "#" with the whole number. A null rate cell
        /// yields "#" and 0.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read without null checks; if either is null, the method
                // throws and returns null through the catch block.
                string strCType = dataGridView1[31, intRow].Value.ToString();
                double dblValue;
                // A null column 5 counts as 0, but non-numeric text there throws and the method
                // returns null.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblValue = 0;
                }
                else
                {
                    dblValue = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblValue1;
                string varXX;
                // A null rate cell becomes the empty string, so the length tests below take the
                // last branch and give 0 with "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    varXX = "";
                    dblValue1 = 0;
                }
                else
                {
                    varXX = dataGridView1[34, intRow].Value.ToString();
                }
                string strSymbol;
                string strChargesDesc = dataGridView1[2, intRow].Value.ToString();
                strSymbol = " ";
                dblValue1 = 0;
                // Only texts of two or more characters are checked for an operator suffix. The
                // last character decides the symbol, and everything before it must parse as a
                // double.
                if (varXX.Length > 1)
                {
                    string varSymbol = varXX.Substring(varXX.Length - 1, 1);
                    if ((varSymbol == "*" | varSymbol == "x" | varSymbol == "X" | varSymbol == "%" | varSymbol == "="))
                    {
                        strSymbol = varSymbol;//represent what type of calculation to be done
                        dblValue1 = double.Parse(varXX.Substring(0, varXX.Length - 1));// Value of Charges
                    }
                    else
                    {
                        // Any other last character means the whole text is taken as a fixed
                        // amount, so text such as "12a" fails double.Parse and the method returns
                        // null.
                        strSymbol = "#";// -> than fixed or direct amount
                        dblValue1 = double.Parse(varXX.ToString());
                    }
                }
                else if (varXX.Length == 1)
                {
                    // A single character is parsed as a number as it stands, so a lone operator
                    // such as "%" throws FormatException and the method returns null.
                    dblValue1 = double.Parse(varXX);
                    strSymbol = "#";
                }
                else
                {
                    dblValue1 = 0;
                    strSymbol = "#";
                }
                string str;
                // For example, type "A", value 10, rate text "5%" and description "Freight" give
                // "A,10,5,Freight,%".
                str = strCType + "," + dblValue + "," + dblValue1 + "," + strChargesDesc + "," + strSymbol;
                return str;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The caller assigns this null straight into the row's Perc field on ObjInvoice
                // after the error box has been shown.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Asks for confirmation only when the company INI's Common/CloseWindowProbing key reads
        /// "T", with "T" passed as the default; any other value closes the form at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Choosing No returns before Close, leaving the form open with its data
                    // untouched.
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                // Both branches call Close, so the form closes whatever SaveFlag holds.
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
        /// Runs on every text change of txtInvNo. It turns the typed id into an invoice number from
        /// Program.ObjInvoiceDL, copies that number to the bale number, and shows the id itself as
        /// the challan number.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Int32 id = 0;
                // An empty box gives id 0, and GetInvoiceNumber is still called with 0. Text that
                // is not an Int32, including values beyond its range, throws in Convert.ToInt32,
                // so no field is updated and the error box appears for that keystroke.
                if (txtInvNo.Text.Length > 0)
                {
                    id = Convert.ToInt32(txtInvNo.Text);
                }

                //Get Invoice
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Convert.ToInt64(id));

                //Set BaleNo = Invoice No
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();

                // For input "15" the challan box shows "15"; for an empty box it shows "0".
                txtChallanNo.Text = id.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only while blnGridChanged is true. This method reads the flag but never
        /// clears it, so each later cell move recalculates again while it stays true.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The grid is passed by ref with "F", and the textboxes are filled after the
                    // call so they show the recalculated last row.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // The last row is the bill amount row read by SetChargesAndTotal; its column
                    // 28 goes to txtP and its column 35 to txtTotal. A null column 28 there throws
                    // and skips both textboxes.
                    int i = dataGridView1.Rows.Count;
                    //calculated amount set to textbox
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
        /// Loads the current grid row into the item entry controls for editing, only when column 10
        /// is non-empty, column 1 contains no 'T' and column 10 equals "I"; any other row leaves
        /// the controls unchanged. On these rows column 2 is the group id, 3 the group name, 4 the
        /// item id, 5 the item name, 21 remarks, 28 pieces, 29 cut and 34 rate. SetChargesPerc
        /// reads the same indexes with other meanings on charge rows.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow CurRow = new DataGridViewRow();
                // CurrentRow is null when no cell is current, and the Index access then throws
                // into the catch block.
                CurRow = dataGridView1.CurrentRow;
                if (dataGridView1[10, CurRow.Index].Value != null && dataGridView1[10, CurRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[1, CurRow.Index].Value.ToString().Contains('T'))
                    {
                    }
                    else
                    {
                        if (dataGridView1[10, CurRow.Index].Value.ToString() == "I")
                        { 
                            // IntRow records which row was loaded. Flag is set to "E" only after
                            // every control is filled, so a failure partway leaves Flag as it was.
                            IntRow = CurRow.Index;
                            GrpId = int.Parse(dataGridView1[2, CurRow.Index].Value.ToString());
                            string GrpText = dataGridView1[3, CurRow.Index].Value.ToString();
                            cmbGroup.Text = GrpText.ToString();
                            alstItem.SelGroup = GrpText.ToString();
                            alstItem.SelGroupId = GrpId;
                            // int.Parse throws on a non-numeric item id after the group controls
                            // are already filled, so those keep the new values while the remaining
                            // controls keep the old ones.
                            int itemId = int.Parse(dataGridView1[4, CurRow.Index].Value.ToString());
                            string ItemText = dataGridView1[5, CurRow.Index].Value.ToString();
                            alstItem.SelText = ItemText.ToString();
                            alstItem.SelId = itemId;
                            
                            txtItemRemarks.Text = dataGridView1[21, CurRow.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, CurRow.Index].Value.ToString();
                            txtCut.Text = dataGridView1[29, CurRow.Index].Value.ToString();
                            // Only "P" maps to PCS; any other column 31 value shows MTRS.
                            if (dataGridView1[31, CurRow.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";                                
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";                                
                            }
                            txtRate.Text = dataGridView1[34, CurRow.Index].Value.ToString();
                            Flag = "E";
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
        /// The Add button caption switches to "Edit" before the row is examined. It reads "Edit"
        /// even when the double-clicked row is not an item row and nothing is loaded.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
    }
}

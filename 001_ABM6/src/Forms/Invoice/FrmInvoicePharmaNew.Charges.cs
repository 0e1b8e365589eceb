/*
 * Moves the invoice grid's last 33 rows of charges, taxes, running totals, round-off and bill
 * amount into the fields of ObjInvoice, and packs each charge or tax row's settings into a
 * comma-separated string with SetChargesPerc. It also handles the form's grid events:
 * recalculation when a cell or the current cell changes, loading a row into the entry controls on
 * double-click, and confirmation before a row is deleted. The grid handlers only call the
 * Weldano.AmiGridView calculation routines while blnGridChanged is true. Flag is set to "E" when a
 * row is loaded for editing, and row deletion is refused while it holds that value. Every method
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Utilites;
using System.Windows.Forms.VisualStyles;
using System.Data.SqlClient;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using ABM6_Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoicePharmaNew : Form
    {
        /// <summary>
        /// Reads the footer rows by their offset from the end of the grid, so the layout is fixed:
        /// Rows.Count - 33 is TotalAmt01, offsets 32 to 28 are charges 1 to 5, 27 is TotalAmt02, 26
        /// to 22 are taxes 1 to 5, 21 is TotalAmt03, 20 to 16 are charges 6 to 10, 15 is
        /// TotalAmt04, 14 to 10 are taxes 6 to 10, 9 is TotalAmt05, 8 to 4 are charges 11 to 15, 3
        /// is TotalAmt06, 2 is round-off and 1 is the bill amount. In every row, column 3 supplies
        /// the description and column 40 the amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                if (dataGridView1[40, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Charge 1's description and amount are read without a null check. If either cell
                // is null, ToString throws, control jumps to the catch block, and every ObjInvoice
                // field after this point keeps its earlier value.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns the row's packed "addType,perc,calVal,head,recAmt"
                // string. It returns null if the row cannot be parsed, so the Perc fields can end
                // up null.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32); ;
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                // Charges 2 to 5 treat a null amount cell as 0. Their description cells are still
                // read unguarded.
                if (dataGridView1[40, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[40, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[40, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[40, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;

                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // The TotalAmt02 row sits between charge 5 and tax 1 and must hold a numeric
                // value. A null or non-numeric cell here aborts the rest of the copy.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[40, dataGridView1.Rows.Count - 26].Value != null && dataGridView1[40, dataGridView1.Rows.Count - 26].Value.ToString() != "")
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[40, dataGridView1.Rows.Count - 25].Value != null && dataGridView1[40, dataGridView1.Rows.Count - 25].Value.ToString() != "")
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[40, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 down to the bill amount, every amount cell is converted without
                // checks. These rows are expected to always carry numeric text in column 40.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 15].Value.ToString());
                // The description setters for taxes 6 to 10 begin with a lowercase "tax" on
                // ObjInvoice and are used under that exact spelling.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 4].Value.ToString());
                // The last three rows are TotalAmt06, round-off and bill amount, in that order.
                // Rows.Count - 1 is the grid's final row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[40, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message is built from the form name, the running method's name taken through
                // reflection, and the exception text and source. It is shown to the user and also
                // written to the exception log. Fields assigned before the failure stay as they
                // were set.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds a five-part comma-separated string from row intRow: column 31, column 5 as a
        /// number, a value parsed from column 39, column 2, and a one-character code for column
        /// 39's trailing symbol. For example, column 39 = "12.5%" with column 5 = 2 gives
        /// "&lt;col31&gt;,2,12.5,&lt;col2&gt;,%". The numbers are joined with current-culture
        /// formatting. It returns null after logging when any read or parse fails.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read without null checks. A null in either cell sends
                // execution to the catch block, and the method returns null.
                string strAddType = dataGridView1[31, intRow].Value.ToString();
                Double dblPerc;
                // A null column 5 is treated as 0. Non-numeric text there throws and makes the
                // method return null.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblPerc = 0;
                }
                else
                {
                    dblPerc = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                Double dblCalVal;
                string strPercAmt;
                // A null column 39 becomes an empty string, which later takes the empty branch and
                // yields calVal 0 and code "#".
                if (dataGridView1[39, intRow].Value == null)
                {
                    strPercAmt = "";
                    dblCalVal = 0;
                }
                else
                {
                    strPercAmt = dataGridView1[39, intRow].Value.ToString();
                }
                string strRecAmt;
                string strHead = dataGridView1[2, intRow].Value.ToString();
                strRecAmt = " ";
                // dblCalVal is reset to 0 here whatever the branch above did. Each branch below
                // then sets both dblCalVal and strRecAmt again.
                dblCalVal = 0;

                // With two or more characters, the last one decides the code. A trailing *, x, X,
                // % or = is kept as the code and stripped before parsing, so "3x" gives code "x"
                // and value 3. Any other ending gives code "#" and the whole text is parsed, so
                // "150" gives 150 and "#".
                if (strPercAmt.Length > 1)
                {
                    string stLast = strPercAmt.Substring(strPercAmt.Length - 1, 1);

                    // The single | operators evaluate every comparison. For bool operands this
                    // gives the same result as ||.
                    if ((stLast == "*" | stLast == "x" | stLast == "X" | stLast == "%" | stLast == "="))
                    {
                        strRecAmt = stLast;
                        dblCalVal = double.Parse(strPercAmt.Substring(0, strPercAmt.Length - 1));
                    }
                    else
                    {
                        strRecAmt = "#";
                        dblCalVal = double.Parse(strPercAmt.ToString());

                    }
                }
                else if (strPercAmt.Length == 1)
                {
                    // A one-character value is always parsed as a plain number with code "#". For
                    // example, "7" gives 7, while a lone "%" makes double.Parse throw and the
                    // method return null.
                    dblCalVal = double.Parse(strPercAmt);
                    strRecAmt = "#";
                }
                else
                {
                    // With empty text, the row reports value 0 and code "#".
                    dblCalVal = 0;
                    strRecAmt = "#";
                }
                // The parts are joined in a fixed order: addType, perc, calVal, head, recAmt. A
                // comma inside column 31 or column 2 would shift the fields for whatever splits
                // this string.
                object strValue = strAddType + "," + dblPerc + "," + dblCalVal + "," + strHead + "," + strRecAmt;
                return Convert.ToString(strValue);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null tells the caller the row could not be encoded. SetChargesAndTotal
                // stores that null into the matching Perc field.
                return null;
            }
        }
        /// <summary>
        /// Asks for confirmation before closing. Answering No returns at once and leaves the form
        /// open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dldgResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dldgResult == DialogResult.No)
                {
                    return;
                }
                // In "Edit" or "View" mode, a new invoice list form is opened in the same MDI
                // parent before this form closes, so the user returns to the list. In any other
                // mode, the form just closes.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    frmInvoicePharmaList f1 = new frmInvoicePharmaList();
                    f1.MdiParent = this.MdiParent;
                    f1.Show();
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fires on every change to txtInvNo. Empty text is sent as 0, and non-numeric text makes
        /// Convert.ToInt32 throw, which is shown and logged on each keystroke.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvoiceNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvoiceNo = Convert.ToInt32(txtInvNo.Text);
                }

                // The formatted number returned by Program.ObjInvoiceDL.GetInvoiceNumber is copied
                // into both the invoice number and challan number boxes, so the two always match
                // after this handler runs.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvoiceNo);
                txtChallanNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only runs when blnGridChanged is set. The grid is passed by ref to
        /// Weldano.AmiGridView.InvoiceGridCalculateForVat before the summary boxes are read, so
        /// txtP and txtTotal show the last row's columns 28 and 35 as they stand after that call.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculateForVat(ref dataGridView1);
                    // The count is taken after the calculation call, so intLast - 1 is the final
                    // row as the grid stands at that moment.
                    int intLast = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intLast - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intLast - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region GRID MENU METHOD
        /// <summary>
        /// Loads the current grid row into the entry controls for editing. It stores the row index
        /// in IntRow and sets Flag to "E", which then blocks row deletion until the edit is
        /// finished. Rows that fail any of the three checks below are ignored and leave Flag
        /// unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                // Rows with an empty or null column 10 are skipped.
                if (dataGridView1[10, currentRow.Index].Value != null && dataGridView1[10, currentRow.Index].Value.ToString() != "")
                {
                    // A row whose column 1 contains a 'T' is skipped, and only rows whose column
                    // 10 is exactly "I" are loaded.
                    if (!(dataGridView1[1, currentRow.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, currentRow.Index].Value.ToString() == "I")
                        {
                            IntRow = currentRow.Index;
                            // Columns 2, 4 and 6 must hold integer text. int.Parse throws on
                            // anything else, and the controls filled up to that point stay filled.
                            GrpId = int.Parse(dataGridView1[2, currentRow.Index].Value.ToString());
                            string s = dataGridView1[3, currentRow.Index].Value.ToString();
                            cmbGroup.Text = s.ToString();
                            int ItemId = int.Parse(dataGridView1[4, currentRow.Index].Value.ToString());
                            string text = dataGridView1[5, currentRow.Index].Value.ToString();
                            alstItem.SelText = text.ToString(); alstItem.SelId = ItemId;
                            DesginId = int.Parse(dataGridView1[6, currentRow.Index].Value.ToString());
                            string Batch = dataGridView1[7, currentRow.Index].Value.ToString();
                            cmbbatch.Text = dataGridView1[7, currentRow.Index].Value.ToString();
                            // Columns 8, 9, 11, 12 and 13 are optional. When one is empty, its
                            // control keeps whatever value it held before, which may belong to a
                            // previously loaded row.
                            if (dataGridView1[8, currentRow.Index].Value != null && dataGridView1[8, currentRow.Index].Value.ToString() != "")
                            {
                                txtPacking.Text = dataGridView1[8, currentRow.Index].Value.ToString();
                            }
                            if (dataGridView1[9, currentRow.Index].Value != null && dataGridView1[9, currentRow.Index].Value.ToString() != "")
                            {
                                // Column 9 is parsed with Convert.ToDateTime under the current
                                // culture. Text that does not parse throws and stops the load at
                                // this point.
                                dtpExpdate.Value = Convert.ToDateTime(dataGridView1[9, currentRow.Index].Value.ToString());
                            }
                            if (dataGridView1[11, currentRow.Index].Value != null && dataGridView1[11, currentRow.Index].Value.ToString() != "")
                            {
                                txtmrp.Text = dataGridView1[11, currentRow.Index].Value.ToString();
                            }
                            if (dataGridView1[12, currentRow.Index].Value != null && dataGridView1[12, currentRow.Index].Value.ToString() != "")
                            {
                                txtpts.Text = dataGridView1[12, currentRow.Index].Value.ToString();
                            }
                            if (dataGridView1[13, currentRow.Index].Value != null && dataGridView1[13, currentRow.Index].Value.ToString() != "")
                            {
                                txtptr.Text = dataGridView1[13, currentRow.Index].Value.ToString();
                            }
                            // Columns 14 onward are copied without null checks. A null cell
                            // throws, leaving the controls partly filled and Flag not yet set.
                            txtQty.Text = dataGridView1[14, currentRow.Index].Value.ToString();
                            txtFreeQty.Text = dataGridView1[16, currentRow.Index].Value.ToString();
                            txtRate.Text = dataGridView1[17, currentRow.Index].Value.ToString();
                            txtTotalRate1.Text = dataGridView1[23, currentRow.Index].Value.ToString();
                            TxtDiscPer.Text = dataGridView1[18, currentRow.Index].Value.ToString();
                            txtDiscAmt.Text = dataGridView1[21, currentRow.Index].Value.ToString();
                            txtTotalRate1.Text = dataGridView1[23, currentRow.Index].Value.ToString();
                            txtVatPer.Text = dataGridView1[26, currentRow.Index].Value.ToString();
                            txtVatAmt.Text = dataGridView1[27, currentRow.Index].Value.ToString();
                            txtTotalRate2.Text = dataGridView1[28, currentRow.Index].Value.ToString();
                            txtAddTaxper.Text = dataGridView1[30, currentRow.Index].Value.ToString();
                            txtAddTaxAmt.Text = dataGridView1[32, currentRow.Index].Value.ToString();
                            txtTotalRate3.Text = dataGridView1[33, currentRow.Index].Value.ToString();
                            txtNetAt.Text = dataGridView1[39, currentRow.Index].Value.ToString();
                            // Flag is only set to "E" after every copy has succeeded.
                            // UserDeletingRow checks this value to refuse deletions while an edit
                            // is pending.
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
        /// Switches the add button's caption to "Edit" before loading the row. The caption changes
        /// even when Fill_Controls_From_GridView skips the row.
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

        #endregion


        /// <summary>
        /// Same calculation and summary refresh as dataGridView1_CurrentCellChanged, run on every
        /// cell edit while blnGridChanged is set.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculateForVat(ref dataGridView1);
                    int intLast = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intLast - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intLast - 1].Value.ToString();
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
        /// Runs before the grid removes the row. Setting e.Cancel and making the row visible again
        /// keeps it in place. Deletion is refused outright while Flag is "E", and only rows whose
        /// column 10 is "I" go on to the confirmation in Delete_RowFrom_ItemGridView.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While a row is loaded for editing, deleting any row would disturb the pending
                // edit. The deletion is cancelled and the method returns before the end-of-method
                // log line.
                if (this.Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                DataGridViewRow dr = new DataGridViewRow();
                dr = e.Row;
                int intRow;
                intRow = dr.Index;
                long cnt = dataGridView1.Rows.Count;
                string strSpecial = "";
                // Convert.ToString turns a null cell into an empty string, so a row with no value
                // in column 10 falls into the cancel branch rather than throwing.
                if (Convert.ToString(dataGridView1[10, dr.Index].Value) == "I")
                {
                    strSpecial = "T";
                }
                if (strSpecial == "T")
                {
                    // The log records the current cell's formatted value, which is not necessarily
                    // a cell of the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Every row without "I" in column 10 is protected from deletion by the user,
                    // for example the footer charge and total rows.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm the deletion. On Yes, the row is left to be removed, and when
        /// blnGridChanged is set the grid is passed to Weldano.AmiGridView.InvoiceGridCalculate
        /// with "F". That call runs inside the UserDeletingRow event, before the grid has actually
        /// removed the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult DR1 = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (DR1)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    // On No, the deletion is cancelled and the row is made visible again. A YesNo
                    // box returns only Yes or No, so the switch covers every answer.
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}

/*
 * Copies the fixed block of summary rows at the bottom of the sales-return grid into ObjInvoice,
 * and handles the grid and button events that recalculate, edit and delete rows. Grid edits run
 * Weldano.AmiGridView.InvoiceGridCalculate when blnGridChanged is set, then mirror the last row
 * into txtP and txtTotal. A double-click loads an item row into the entry controls and sets Flag
 * to "E", which then blocks row deletion. Only rows whose QtyType is "I" can be deleted, and only
 * after a Yes confirmation. Most methods catch any exception, show it in a message box and write
 * it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Voucher;
using ABM6_Account;
using ABM6_Reference;
using LorraTor;
using Weldano;
using ObbeNix;
using SyncModels;
using System.Drawing.Drawing2D;
using System.Linq;


namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNewZALMEVEL : System.Windows.Forms.Form
    {
        #region "Function"


        /// <summary>
        /// Reads the last 33 grid rows, which sit in a fixed order counted back from the end:
        /// Count-33 is the item total row (pieces, metres, amount). Then come charges 1-5, a
        /// subtotal, taxes 1-5, a subtotal, charges 6-10, a subtotal, taxes 6-10, a subtotal,
        /// charges 11-15, a subtotal, round off, and Count-1 the bill amount. For example, with 40
        /// rows, Count-33 is row 7 and Count-1 is row 39. Adding or removing a summary row shifts
        /// every offset below.
        /// </summary>
        void SetChargesAndTotal()
        {
            try
            {
                // Pieces and metres are written only when the cell holds text, so a null or empty
                // cell leaves the value already on ObjInvoice unchanged.
                if (dataGridView1[Position.Pcs, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[Position.Pcs, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[Position.Pcs, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[Position.TotMts, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[Position.TotMts, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[Position.TotMts, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[Position.Amount, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Each charge or tax row gives three values: the ItemDesc text, a packed
                // percentage string built by SetChargesPerc for the same row, and the Amount
                // column.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                // For charges 2-5 and taxes 1-3 a null amount becomes 0. The other rows convert
                // directly, so a null cell there throws on ToString.
                if (dataGridView1[Position.Amount, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[Position.Amount, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[Position.Amount, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[Position.Amount, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Subtotal row between charges 1-5 and taxes 1-5. It carries only an amount, with
                // no description or percentage.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 =Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[Position.Amount, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[Position.Amount, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                // The property names for taxes 3 and 6-10 are spelled differently from the rest
                // (Tax03Des, tax06Desc and so on) and must be used as they stand.
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[Position.Amount, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt =Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 22].Value.ToString());
                // Subtotal after taxes 1-5; TotalAmt04, 05 and 06 below follow the same pattern
                // after each later group of five.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 21].Value.ToString());
                // Charges 6-10 occupy Count-20 to Count-16.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt =Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 =Convert.ToDouble( dataGridView1[Position.Amount, dataGridView1.Rows.Count - 15].Value.ToString());
                // Taxes 6-10 occupy Count-14 to Count-10.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt =Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt =Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt =Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05__IM_TotalAmt05 =Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 9].Value.ToString());
                // Charges 11-15 occupy Count-8 to Count-4, just above the last subtotal.
                ObjInvoice.Charges11Desc__IM_Charges11Desc  = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt =Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt =Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[Position.ItemDesc, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble( dataGridView1[Position.Amount, dataGridView1.Rows.Count - 4].Value.ToString());
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 3].Value.ToString());
                // The final two rows are round off (Count-2) and the bill amount (Count-1), which
                // the grid event handlers also read for txtTotal.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt =Convert.ToDouble(dataGridView1[Position.Amount, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception Ex)
            {
                // Any exception stops the copy partway. Fields assigned before the failing row
                // hold new values, and those after it keep their earlier ones.
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-joined string for one summary row: column 31 text, column 5 as a number
        /// (0 when empty), the numeric part of PercData, column 2 text, and a one-character type
        /// marker. For example, column 31 "A", column 5 "2", PercData "5%" and column 2 "G" give
        /// "A,2,5,G,%". On any exception it returns null, and the caller stores that null in the
        /// Perc field.
        /// </summary>
        private string SetChargesPerc(int intRow)

        {
            try
            {
                // Column 31 is read without a null check, so a null cell there goes straight to
                // the catch and yields null.
                string strPerc = dataGridView1[31, intRow].Value.ToString();

                double intPData;
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    intPData = 0;
                }
                else
                {
                    intPData = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double intPTypeData;
                string strPType;

                // An empty PercData cell leaves strPType as "", which falls to the final branch
                // and gives 0 with marker "#".
                if (dataGridView1[Position.PercData, intRow].Value == null || dataGridView1[Position.PercData, intRow].Value.ToString() == "")
                {
                    strPType = "";
                    intPTypeData = 0;
                }
                else
                {
                    strPType = dataGridView1[Position.PercData, intRow].Value.ToString();
                }

                string strP;

                string strApply = dataGridView1[2, intRow].Value.ToString();

                strP = " ";
                intPTypeData = 0;
                string strSuffix;
                // When the text is longer than one character and its last character is one of * x
                // X % =, that character becomes the marker and the rest is parsed as the number.
                // Otherwise the whole text is parsed and the marker is "#". For example, "12.5x"
                // gives 12.5 and "x", while "12.5" gives 12.5 and "#".
                if (strPType.Length > 1)
                {
                    strSuffix = strPType.Substring(strPType.Length - 1, 1);
                    if (strSuffix == "*" || strSuffix == "x" || strSuffix == "X" || strSuffix == "%" || strSuffix == "=")
                    {
                        strP = strSuffix;
                        intPTypeData = double.Parse(strPType.Substring(0, strPType.Length - 1));
                    }
                    else
                    {
                        strP = "#";
                        intPTypeData = double.Parse(strPType);
                    }
                }
                else if (strPType.Length == 1)
                {
                    // A single character is parsed as a number, so "7" gives 7 with "#". A lone
                    // "%" cannot be parsed, so the method returns null through the catch.
                    intPTypeData = double.Parse(strPType);
                    strP = "#";
                }
                else
                {
                    intPTypeData = 0;
                    strP = "#";
                }

                // The doubles are concatenated with the current culture's number format, as
                // double.Parse above also uses the current culture.
                string srtPerc = strPerc + "," + intPData + "," + intPTypeData + "," + strApply + "," + strP;
                return srtPerc;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller that the row could not be packed, after the error has
                // already been shown and logged.
                return null;
            }
        }


        #endregion

        #region "Event"

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The INI key Common/CloseWindowProbing defaults to "T" when missing. With "T" the
                // user must confirm, and No leaves the form open.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Sales Return ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                        return;
                }
                // Both branches close the form, so Edit, View and new entries all exit the same
                // way once confirmation passes.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
                else
                {
                    
                    Close();
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        private void txtInvNo_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Runs on every change to the text. An empty box gives number 0, and non-numeric
                // text makes Convert.ToInt32 throw, which is reported through the catch.
                int number = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    number = System.Convert.ToInt32(txtInvNo.Text);
                }
                // The invoice number comes from Program.ObjInvoiceDL for the parsed value. The
                // challan box gets the number without leading zeros, so "0012" shows as "12".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(number);
                txtChallanNo.Text = number.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

     

      
        private void dataGridView1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is set, so edits made while it is
                // false do not trigger InvoiceGridCalculate or refresh the totals.
                if (blnGridChanged)
                {

                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intNoOfRows = dataGridView1.Rows.Count ;
                    // The last row is the bill amount row in the layout SetChargesAndTotal reads.
                    // Its Pcs and Amount cells feed the on-form piece count and total.
                    txtP.Text = dataGridView1[Position.Pcs, intNoOfRows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[Position.Amount, intNoOfRows - 1].Value.ToString();

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. With no current row,
                // dr.Index throws and the catch reports it.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // Three checks must pass before anything is loaded: QtyType has text, ItemGroup
                // does not contain the character 'T', and QtyType equals "I". Rows failing any
                // check leave the controls untouched.
                if (dataGridView1[Position.QtyType, dr.Index].Value != null && dataGridView1[Position.QtyType, dr.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[Position.ItemGroup, dr.Index].Value.ToString().Contains('T'))
                    {

                        if (dataGridView1[Position.QtyType, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow records which grid row is being edited; GrpId is parsed from
                            // column 2 and must be an integer or the load stops in the catch.
                            IntRow = dr.Index;
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());

                            string strG = dataGridView1[Position.ItemDesc, dr.Index].Value.ToString();
                            cmbGroup.Text = strG.ToString();
                            alstItem.SelGroup = strG.ToString();
                            alstItem.SelGroupId = GrpId;

                            // Column 4 holds the item id and column 5 its text for item rows; both
                            // are pushed into alstItem as its selection.
                            int intA = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string strIText = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = strIText.ToString();
                            alstItem.SelId = intA;


                            string itemInv = dataGridView1[Position.Design, dr.Index].Value.ToString();


                            // The remaining cells are copied into the entry text boxes. Each uses
                            // Value.ToString, so a null cell stops the load partway and leaves
                            // Flag unchanged.
                            txtPcs.Text = dataGridView1[Position.Pcs, dr.Index].Value.ToString();
                            txtDesign.Text = dataGridView1[Position.Design, dr.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[Position.ItemRemarks, dr.Index].Value.ToString();

                            txtTrnasBaleNo.Text = dataGridView1[Position.TransBaleNo, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[Position.Pcs, dr.Index].Value.ToString();
                            txtCut.Text = dataGridView1[Position.Filter, dr.Index].Value.ToString();
                            txtmtrs.Text = dataGridView1[Position.TotMts, dr.Index].Value.ToString();

                            txtRate.Text = (dataGridView1[Position.PercData, dr.Index].Value.ToString());
                            txtRate.Text = (dataGridView1[Position.PercData, dr.Index].Value.ToString());

                            // Flag "E" marks an edit in progress; dataGridView1_UserDeletingRow
                            // refuses every deletion while it is set.
                            Flag = "E";
                        }

                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void dataGridView1_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // The button caption changes to "Edit" before the row is checked, so it reads
                // "Edit" even when the clicked row is not an item row and nothing is loaded.
                this.btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, System.EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, System.EventArgs e)
        {

        }
        private void gbMain_Enter(object sender, System.EventArgs e)
        {

        }

        

     

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same recalculation and refresh as dataGridView1_CurrentCellChanged, here
                // triggered by any cell value change while blnGridChanged is set.
                if (blnGridChanged)
                {
                   
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intNoOfRows = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[Position.Pcs, intNoOfRows - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[Position.Amount, intNoOfRows - 1].Value.ToString();

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While a row is being edited (Flag "E"), every deletion is cancelled and the row
                // is kept visible.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long intNoOfRows = dataGridView1.Rows.Count;
                string IsItem = "";

                // The row is taken from e.Row, so the QtyType check applies to the row being
                // deleted. The logged name still comes from the current cell.
                int index = e.Row.Index;

                // A null QtyType on the row makes ToString throw. The catch then reports the error
                // without setting e.Cancel, so the deletion is not cancelled by this handler.
                if (dataGridView1[Position.QtyType, index].Value.ToString() == "I")
                {
                    IsItem = "T";
                }

                // Only item rows reach the confirmation step. Summary and other rows are cancelled
                // below, so the fixed block of rows that SetChargesAndTotal counts back from the
                // end keeps its size.
                if (IsItem == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }

                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }



                // The End log line is written only on the item path; both cancel paths return
                // before reaching it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }

        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The confirmation decides the deletion. Yes lets it proceed, and No cancels it
                // through the event arguments passed down from dataGridView1_UserDeletingRow.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // The grid raises UserDeletingRow before removing the row, so this
                        // recalculation and the customer refresh run while the row is still in the
                        // grid.
                        if (blnGridChanged)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            alstCustomer_SelIndexChanged();
                        }
                        break;
                    case DialogResult.No:
                        // Cancelling alone keeps the row; setting Visible restores it in case it
                        // had been hidden.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;

                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        public void Fill_SequenceNo()
        {
            try
            {
                // Writes each item row's own grid index into column 0, so numbering starts at 0
                // and follows row position: items at rows 0, 1 and 2 get 0, 1 and 2. Non-item rows
                // keep their column 0 value.
                long NumRow = dataGridView1.Rows.Count;

                for (int i = 0; i < NumRow; i++)
                {

                    // A null QtyType makes ToString throw, and the catch ends the loop, leaving
                    // rows after it unnumbered.
                    if (dataGridView1[Position.QtyType, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}

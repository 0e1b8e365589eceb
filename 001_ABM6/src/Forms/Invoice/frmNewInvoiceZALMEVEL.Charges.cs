/*
 * Copies the bottom block of invoice-grid rows into the charge, tax, subtotal, round-off and
 * bill-amount fields of ObjInvoice, and handles the form's cancel, invoice-number, grid-navigation
 * and row-edit events. SetChargesAndTotal finds each summary row by its distance from the end of
 * dataGridView1, reading the description from column 3 and the amount from column 35. For each
 * charge or tax row it calls SetChargesPerc, which packs that row's rate cells into one
 * comma-separated string. While blnGridChanged is true, moving the current cell reruns the grid
 * calculation and copies last-row values into txtP and txtTotal. A double-click loads an item row
 * back into the entry controls and sets Flag to "E". Every handler catches any exception, shows it
 * in a message box and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using Weldano;
using ObbeNix;
using ABM6_Invoice;


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceZALMEVEL : Form
    {
        #region Class Functions
           /// <summary>
           /// Reads the last 33 rows, from Rows.Count - 33 up to Rows.Count - 1: subtotal 1,
           /// charges 1 to 5, subtotal 2, taxes 1 to 5, subtotal 3, charges 6 to 10, subtotal 4,
           /// taxes 6 to 10, subtotal 5, charges 11 to 15, subtotal 6, round-off, then bill amount.
           /// Inserting or removing a summary row in the grid shifts every offset below.
           /// </summary>
           private void SetChargesAndTotal()
           {
               // Fields are assigned one after another, so an exception partway through leaves the
               // earlier fields with new values and the later ones unchanged. With fewer than 33
               // rows the first index is negative, the grid throws, and nothing is assigned.
               try
               {
                   #region Charges Fill
              
                   // Example: a grid with 40 rows puts subtotal 1 at index 7 (40 - 33) and the
                   // bill amount at index 39.
                   if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                   {
                       ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                   }
                   else
                   {
                       ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                   }

                   // The description cell is read with no null check, so an empty column-3 cell
                   // throws here and ends the method through the catch.
                   ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                   ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                   // Same null-to-zero rule as the if/else blocks around it, written as a single
                   // conditional expression.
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

                   // From here on, subtotal rows carry no null check. Among the charge and tax
                   // amounts, only subtotal 1, charges 1 to 5 and taxes 1 to 3 treat an empty cell
                   // as 0; any other empty amount cell throws.
                   ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                   //Tax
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
                   // Tax 4 and tax 5 amounts are parsed directly, so an empty cell here stops the
                   // remaining assignments.
                   ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                   ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                   ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                   ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                   ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                   //Charges
                   ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                   // Charges 6 to 15 and taxes 6 to 10 all parse column 35 without a null check.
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

                   //Tax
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

                   // The last three rows are subtotal 6, round-off and the bill amount. The bill
                   // amount comes from the final row's column 35, the same cell that
                   // dataGridView1_CurrentCellChanged shows in txtTotal.
                   ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                   ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                   ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                   #endregion

               }
               catch (Exception ex)
               {
                   // LogMessage is a form-level field, so each caught error overwrites the text
                   // left by the previous one.
                   LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                   System.Windows.Forms.MessageBox.Show(LogMessage);
                   Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
               }              
           }
           /// <summary>
           /// Returns "ColPerc,BaseValue,Perc,Name,Oper" for the grid row at intRow, or null if any
           /// read or parse fails. Example: column 31 "A", column 5 "1000", column 34 "18%" and
           /// column 2 "Freight" give "A,1000,18,Freight,%".
           /// </summary>
           private string SetChargesPerc(int intRow)
           {
               try
               {
                   // Column 31 is read raw with no null check and becomes the first field
                   // unchanged. Item rows use the same column for their "P" pieces flag.
                   string ColPerc = dataGridView1[31, intRow].Value.ToString();

                   double BaseValue;
                   if (dataGridView1[5, intRow].Value == null)
                   {
                       BaseValue = 0;
                   }
                   else
                   {
                       // In these summary rows column 5 is read as a number. Item rows hold the
                       // item text in the same column, as Fill_Controls_From_GridView shows.
                       BaseValue = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                   }
                   double Perc;
                   string mystr, strOper;

                   if (dataGridView1[34, intRow].Value == null)
                   {
                       mystr = "";
                       Perc = 0;
                   }
                   else
                   {
                       mystr = dataGridView1[34, intRow].Value.ToString();
                   }

                   // Column 2 is read with no null check, so an empty name cell throws and the
                   // method returns null. Item rows hold the group id in this column.
                   String strName = dataGridView1[2, intRow].Value.ToString();

                   strOper = " ";
                   Perc = 0;

                   // The rate text may end in one operator character. For text longer than one
                   // character, a trailing *, x, X, % or = becomes the operator and the rest is
                   // parsed: "18%" gives 18 and "%", "2.5x" gives 2.5 and "x". Otherwise the whole
                   // text is parsed and the operator is "#": "12.5" gives 12.5 and "#".
                   if (mystr.Length > 1)
                   {
                       string ss = mystr.Substring(mystr.Length - 1, 1);

                       if (ss == "*" | ss == "x" | ss == "X" | ss == "%" | ss == "=")
                       {
                           strOper = ss;
                           // Only one trailing character is stripped, so "10%%" leaves "10%" for
                           // double.Parse, which throws.
                           Perc = double.Parse(mystr.Substring(0, mystr.Length - 1));
                       }
                       else
                       {
                           strOper = "#";
                           Perc = double.Parse(mystr.ToString());
                       }

                   }
                   else if (mystr.Length == 1)
                   {
                       // A single-character value must be a digit. A lone "%" or "x" reaches
                       // double.Parse and throws, which makes the method return null.
                       Perc = double.Parse(mystr);
                       strOper = "#";
                   }
                   else
                   {
                       // An empty or null rate cell yields Perc 0 with operator "#".
                       Perc = 0;
                       strOper = "#";
                   }

                   // The doubles are turned into text by string concatenation, so BaseValue 1000
                   // appears as "1000" and 18.0 appears as "18".
                   string strAdd = ColPerc+","+BaseValue+"," + Perc+","+strName+"," + strOper;

                   return strAdd;

               }
               catch (Exception ex)
               {
                   LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                   System.Windows.Forms.MessageBox.Show(LogMessage);
                   Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
                   // A null result is stored as is in the matching Perc property of ObjInvoice by
                   // SetChargesAndTotal.
                   return null;
               }
           }
        #endregion

        #region Actions
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The INI default is "T", so a missing CloseWindowProbing key still asks for
                // confirmation. Any other stored value closes the form without asking.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dRest = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dRest == DialogResult.No)
                    {
                        return; 
                    }
                }
                // Edit, View and any other SaveFlag value all lead to Close().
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }

        }
  
        /// <summary>
        /// Runs on every text change, so each keystroke in txtInvNo looks up the invoice number and
        /// rewrites three text boxes.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Int32 InvNo = 0;

                if (txtInvNo.Text.Length > 0)
                {
                    // Text that isn't a valid Int32, such as "12a" or a value above int.MaxValue,
                    // throws here. The catch shows a message for that keystroke and leaves the
                    // other boxes as they were. Empty text sends 0 to GetInvoiceNumber.
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
                // The bale number mirrors the formatted invoice number returned by
                // GetInvoiceNumber.
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                // The challan number takes the parsed integer, so leading zeros are dropped: "007"
                // becomes "7".
                txtChallanNo.Text = InvNo.ToString(); 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
    
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Recalculation is gated on blnGridChanged. The flag isn't cleared here, so every
                // cell move recalculates for as long as it stays true.
                if (blnGridChanged == true)
                {

                    // The grid is passed by ref together with the mode string "F". The totals read
                    // on the next lines come from whatever this call leaves in the last row.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RowIndex = dataGridView1.Rows.Count;

                    // Both cells come from the grid's final row, which SetChargesAndTotal treats
                    // as the bill amount row. A null in column 28 or 35 throws and leaves txtP or
                    // txtTotal as they were.
                    txtP.Text = dataGridView1[28, RowIndex-1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RowIndex -1].Value.ToString();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
    
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell. dr.Index then throws, and
                // the catch reports the error.
                dr = dataGridView1.CurrentRow;
                // Column 10 marks the row kind, and only rows marked "I" are loaded. A row whose
                // column 1 contains 'T' is skipped even when column 10 is "I".
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, dr.Index].Value.ToString().Contains('T'))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow records which grid row is being edited.
                            IntRow = dr.Index;
                            // Column 2 must hold an integer group id. Non-numeric text throws
                            // after IntRow has already been set.
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string lstGrpText = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = lstGrpText.ToString();
                            alstItem.SelGroup = lstGrpText.ToString();
                            alstItem.SelGroupId = GrpId;                            
                            int itemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string sItem = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = sItem.ToString();
                            alstItem.SelId = itemId;
                            txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();                           
                            txtItemRemarks.Text = dataGridView1[21,dr.Index].Value.ToString();
                            txtTrnasBaleNo.Text = dataGridView1[23, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            txtCut.Text = dataGridView1[26, dr.Index].Value.ToString();
                            txtmtrs.Text = dataGridView1[29, dr.Index].Value.ToString();
                            // Only "P" selects PCS; any other value, including an empty string,
                            // shows MTRS.
                            if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            // Column 34 fills the rate box. Summary rows keep their rate text with
                            // operator suffix in this same column.
                            txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            // Flag is set to "E" only after every control has been filled, so a
                            // failed read partway through leaves Flag unchanged.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption changes before the row is checked, so it reads "Edit" even
                // when the double-clicked row is not an item row and no controls are filled.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); 
            }
        }
        #endregion
     
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
        
      
    }
}

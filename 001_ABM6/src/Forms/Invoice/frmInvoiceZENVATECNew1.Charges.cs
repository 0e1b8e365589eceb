/*
 * Copies the summary block at the bottom of the invoice grid into the ObjInvoice fields, and
 * handles several form events. SetChargesAndTotal reads the last 33 grid rows by their offset from
 * Rows.Count. From each row it takes the description in column 3 and the amount in column 35, and
 * it calls SetChargesPerc for each charge or tax row. SetChargesPerc packs that row's column 31,
 * column 5, parsed rate, column 2 and operator into one comma-joined string. When the grid has
 * changed, a cell change recalculates it through AmiGridView.InvoiceGridCalculate and mirrors the
 * last row into txtP and txtTotal. A double-click copies an item row back into the entry controls
 * for editing, and each non-empty method reports any exception in a dialog and writes it to the
 * exception log rather than rethrowing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Data.OleDb;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew1 : Form
    {
        #region Setting Invoice Total
        //charges
        void SetChargesAndTotal()
        {
            // The summary rows are found only by offset from Rows.Count, so the grid must end with
            // exactly this 33-row layout. With a 40-row grid, Count - 33 is row 7 (TotalAmt01) and
            // Count - 1 is row 39 (BillAmt). Inserting or removing one summary row shifts every
            // mapping below. An exception at any step jumps to the catch, so fields assigned
            // before it keep their new values and later fields keep their old ones.
            try
            {
                // A null amount cell is stored as 0. Only the rows that have this explicit check
                // get that treatment; on the other rows, a null column-35 value throws in ToString
                // and ends the method at that point.
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value == null)
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Rows Count - 32 to Count - 28 hold charges 01 to 05, each giving a description
                // from column 3, a packed rate string and an amount from column 35.
                this.ObjInvoice.Charges01Desc__IM_Charges01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns null when its own parsing fails, after showing and
                // logging its own error, and this method then carries on with null stored in the
                // Perc field.
                this.ObjInvoice.Charges01Perc__IM_Charges01Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 32);
                this.ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value.ToString());

                this.ObjInvoice.Charges02Desc__IM_Charges02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value.ToString();
                this.ObjInvoice.Charges02Perc__IM_Charges02Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 31);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value == null)
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value.ToString());
                }

                this.ObjInvoice.Charges03Desc__IM_Charges03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value.ToString();
                this.ObjInvoice.Charges03Perc__IM_Charges03Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 30);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value == null)
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value.ToString());
                }

                this.ObjInvoice.Charges04Desc__IM_Charges04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value.ToString();
                this.ObjInvoice.Charges04Perc__IM_Charges04Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 29);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value == null)
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value.ToString());
                }

                this.ObjInvoice.Charges05Desc__IM_Charges05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value.ToString();
                this.ObjInvoice.Charges05Perc__IM_Charges05Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 28);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value == null)
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value.ToString());
                }

                //total
                this.ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value.ToString());

                //taxes
                this.ObjInvoice.Tax01Desc__IM_Tax01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value.ToString();
                // Rows Count - 26 to Count - 22 hold taxes 01 to 05, read in the same pattern as
                // the charges; Count - 27 just above is the running total TotalAmt02.
                this.ObjInvoice.Tax01Perc__IM_Tax01Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 26);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value == null)
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value.ToString());
                }

                this.ObjInvoice.Tax02Desc__IM_Tax02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value.ToString();
                this.ObjInvoice.Tax02Perc__IM_Tax02Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 25);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value == null)
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value.ToString());
                }

                // Taxes 03 uses the same column 3 / SetChargesPerc / column 35 triple as its
                // neighbours; only the field name on ObjInvoice differs in spelling.
                this.ObjInvoice.Tax03Des__IM_Tax03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value.ToString();
                this.ObjInvoice.Tax03Perc__IM_Tax03Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 24);
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value == null)
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value.ToString());
                }

                this.ObjInvoice.Tax04Desc__IM_Tax04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value.ToString();
                this.ObjInvoice.Tax04Perc__IM_Tax04Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 23);
                // Taxes 04 and 05 have no null check on the amount, so an empty amount cell here
                // stops the copy.
                this.ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value.ToString());

                this.ObjInvoice.Tax05Desc__IM_Tax05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value.ToString();
                this.ObjInvoice.Tax05Perc__IM_Tax05Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 22);
                this.ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value.ToString());

                //total
                this.ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value.ToString());

                //charges
                this.ObjInvoice.Charges06Desc__IM_Charges06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value.ToString();
                // Row Count - 21 is TotalAmt03, and Count - 20 to Count - 16 hold charges 06 to
                // 10.
                this.ObjInvoice.Charges06Perc__IM_Charges06Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 20);
                this.ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value.ToString());

                this.ObjInvoice.Charges07Desc__IM_Charges07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value.ToString();
                this.ObjInvoice.Charges07Perc__IM_Charges07Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 19);
                this.ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value.ToString());

                this.ObjInvoice.Charges08Desc__IM_Charges08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value.ToString();
                this.ObjInvoice.Charges08Perc__IM_Charges08Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 18);
                this.ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value.ToString());

                this.ObjInvoice.Charges09Desc__IM_Charges09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value.ToString();
                this.ObjInvoice.Charges09Perc__IM_Charges09Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 17);
                this.ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value.ToString());

                this.ObjInvoice.Charges10Desc__IM_Charges10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value.ToString();
                this.ObjInvoice.Charges10Perc__IM_Charges10Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 16);
                this.ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value.ToString());

                //total
                this.ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value.ToString());

                //taxes
                this.ObjInvoice.tax06Desc__IM_Tax06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value.ToString();
                // Row Count - 15 is TotalAmt04, and Count - 14 to Count - 10 hold taxes 06 to 10.
                this.ObjInvoice.Tax06Perc__IM_Tax06Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 14);
                this.ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value.ToString());

                this.ObjInvoice.tax07Desc__IM_Tax07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value.ToString();
                this.ObjInvoice.Tax07Perc__IM_Tax07Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 13);
                this.ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value.ToString());

                this.ObjInvoice.tax08Desc__IM_Tax08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value.ToString();
                this.ObjInvoice.Tax08Perc__IM_Tax08Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 12);
                this.ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value.ToString());

                this.ObjInvoice.tax09Desc__IM_Tax09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value.ToString();
                this.ObjInvoice.Tax09Perc__IM_Tax09Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 11);
                this.ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value.ToString());

                this.ObjInvoice.tax10Desc__IM_Tax10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value.ToString();
                this.ObjInvoice.Tax10Perc__IM_Tax10Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 10);
                this.ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value.ToString());

                // Row Count - 9 is TotalAmt05, the last subtotal before the third block of
                // charges.
                this.ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value.ToString());

                // Rows Count - 8 to Count - 4 hold charges 11 to 15, ending the charge and tax
                // blocks.
                this.ObjInvoice.Charges11Desc__IM_Charges11Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value.ToString();
                this.ObjInvoice.Charges11Perc__IM_Charges11Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 8);
                this.ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value.ToString());

                this.ObjInvoice.Charges12Desc__IM_Charges12Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value.ToString();
                this.ObjInvoice.Charges12Perc__IM_Charges12Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 7);
                this.ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value.ToString());

                this.ObjInvoice.Charges13Desc__IM_Charges13Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value.ToString();
                this.ObjInvoice.Charges13Perc__IM_Charges13Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 6);
                this.ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value.ToString());

                this.ObjInvoice.Charges14Desc__IM_Charges14Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value.ToString();
                this.ObjInvoice.Charges14Perc__IM_Charges14Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 5);
                this.ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value.ToString());

                this.ObjInvoice.Charges15Desc__IM_Charges15Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value.ToString();
                this.ObjInvoice.Charges15Perc__IM_Charges15Perc = this.SetChargesPerc(this.dataGridView1.Rows.Count - 4);
                this.ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value.ToString());

                // The final three rows are the last subtotal, the round-off and the bill amount,
                // so BillAmt always comes from the very last grid row.
                this.ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value.ToString());
                this.ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value.ToString());
                this.ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value.ToString());


            }
            catch (Exception ex)
            {
                // LogMessage is a form-level field shared by every handler, built as "Err ~ form
                // name ~ method name() : message Source : source". GetCurrentMethod names the
                // method this catch sits in.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The dialog is modal, so the log entry below is written only after the user
                // dismisses it.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //charges perc
        string SetChargesPerc(int intRow)
        {
            // Returns "col31,amount,rate,col2,operator" for the given row. For example, column 31
            // "M", column 5 12.5, column 34 "18%" and column 2 "7" give "M,12.5,18,7,%". Amt and
            // Rate are formatted with the current culture, so under a culture whose decimal
            // separator is a comma the numbers themselves add commas to the string.
            try
            {
                // Column 31 is read with no null check; a null there throws and makes the method
                // return null.
                string Mtr_PCS = this.dataGridView1[31, intRow].Value.ToString();


                double Amt;
                // A missing column-5 value counts as 0 instead of failing.
                if (this.dataGridView1[5, intRow].Value == null)
                {
                    Amt = 0;
                }
                else
                {
                    Amt = Convert.ToDouble(this.dataGridView1[5, intRow].Value.ToString());

                }

                double Rate;
                string Rate1;
                // A null rate cell becomes an empty Rate1, which falls to the last branch below
                // and yields rate 0 with operator "#".
                if (this.dataGridView1[34, intRow].Value == null)//Rat
                {
                    Rate1 = "";
                    Rate = 0;
                }
                else
                {
                    Rate1 = this.dataGridView1[34, intRow].Value.ToString();//Rat
                }

                string oper, itmname;
                itmname = this.dataGridView1[2, intRow].Value.ToString();
                oper = " ";
                // Rate is reset here, so every branch below starts from 0 whatever was assigned
                // above.
                Rate = 0;
                // For two or more characters, the last character decides the operator. "5%" gives
                // "%" and 5, "2.5x" gives "x" and 2.5, and "120" gives "#" and 120, "#" being the
                // marker for a plain number with no suffix.
                if (Rate1.Length > 1)
                {
                    string x = Rate1.Substring(Rate1.Length - 1, 1);
                    // The non-short-circuit | evaluates every comparison, but the result is the
                    // same as with ||.
                    if (x == "*" | x == "x" | x == "X" | x == "%" | x == "=")
                    {
                        oper = x;
                        // Only the text before the operator is parsed. "%%" leaves "%", which
                        // fails double.Parse and sends control to the catch, returning null.
                        Rate = double.Parse(Rate1.Substring(0, Rate1.Length - 1));
                    }
                    else
                    {
                        oper = "#";
                        // With no recognised suffix, the whole text must parse as a number, so
                        // "12a" throws and returns null.
                        Rate = double.Parse(Rate1.ToString());
                    }

                }
                else if (Rate1.Length == 1)
                {
                    // A single character is parsed as it is, so "5" gives 5 with "#", but a lone
                    // "%" or "x" is not stripped and fails parsing.
                    Rate = double.Parse(Rate1);
                    oper = "#";
                }
                else
                {
                    Rate = 0;
                    oper = "#";
                }

                string rt = Mtr_PCS + "," + Amt + "," + Rate + "," + itmname + "," + oper;
                return rt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller the row could not be packed; the message and log entry
                // have already been produced here.
                return null;
            }
        }
        #endregion

        #region"Control"
        /// <summary>
        /// Closes the form. The Yes/No prompt appears only when INIRead of
        /// Common/CloseWindowProbing from the company INI returns "T", and answering No returns
        /// without closing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    if ((MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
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
        /// Runs on every keystroke. Empty text maps to 0, and any other text must be an integer for
        /// Convert.ToInt32. A non-digit or out-of-range value raises an exception that shows the
        /// error at once and leaves txtInvoiceNo unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    i = Convert.ToInt32(this.txtInvNo.Text);
                }
                // The displayed invoice number is produced by GetInvoiceNumber from the integer,
                // not copied from the typed text.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(i);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only while blnGridChanged is true; nothing in this handler clears that
        /// flag, so each cell move repeats the calculation while it stays set.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // In "Edit" save mode the calculation uses EditDirectFlag, and in every other
                    // mode it uses DirectFlag. The grid is passed by ref to the calculation.
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }
                    // After recalculation, the last row carries the totals: column 28 goes to txtP
                    // and column 35 to txtTotal. A null value in either cell throws and is
                    // reported by the catch.
                    int RowCnt = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, (RowCnt - 1)].Value.ToString();
                    txtTotal.Text = dataGridView1[35, (RowCnt - 1)].Value.ToString();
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
        /// Loads the current row into the entry controls only when column 10 is non-null, non-empty
        /// and exactly "I", and column 1 does not contain the character 'T'. Rows that fail these
        /// tests are ignored without any message.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow oRow = new DataGridViewRow();
                // If the grid has no current row, oRow is null and the first oRow.Index access
                // throws into the catch.
                oRow = dataGridView1.CurrentRow;

                if (dataGridView1[10, oRow.Index].Value != null)
                {
                    if (dataGridView1[10, oRow.Index].Value.ToString() != "")
                    {
                        if (!dataGridView1[1, oRow.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, oRow.Index].Value.ToString() == "I")
                            {
                                // The selected sales entry is cast without a check; with nothing
                                // selected, vsales is null and reading Value throws. For
                                // SalesCompany3 or SalesCompany4 the method refuses the edit
                                // before touching any control.
                                AmisysItem vsales = (AmisysItem)cmbSales.SelectedItem;
                                long iValue = vsales.Value;

                                if (iValue == Program.oGlobal.SalesCompany3 || iValue == Program.oGlobal.SalesCompany4)
                                {
                                    MessageBox.Show("You Can Not Edit this record");
                                    return;
                                }

                                // The edit state is set step by step: btnAdd shows "Edit" first
                                // and Flag becomes "E" only at the end. An exception in between
                                // therefore leaves the button as "Edit" with some controls filled
                                // but Flag unchanged.
                                btnAdd.Text = "Edit";
                                IntRow = oRow.Index;
                                // Column 2 must hold integer text for int.Parse. The group name in
                                // column 3 is pushed both to cmbGroup and to alstItem's selection.
                                GrpId = int.Parse(this.dataGridView1[2, oRow.Index].Value.ToString());
                                string grpName = this.dataGridView1[3, oRow.Index].Value.ToString();
                                this.cmbGroup.Text = grpName.ToString();
                                alstItem.SelGroup = grpName.ToString();
                                alstItem.SelGroupId = this.GrpId;
                                // Column 4 is parsed twice, once for the list selection and once
                                // into OldItemId, so it must be integer text both times.
                                long ItemId = int.Parse(this.dataGridView1[4, oRow.Index].Value.ToString());
                                this.OldItemId = Convert.ToInt32(this.dataGridView1[4, oRow.Index].Value.ToString());
                                string itemname = this.dataGridView1[5, oRow.Index].Value.ToString();
                                alstItem.SelText = itemname.ToString();
                                alstItem.SelId = (int)ItemId;
                                // When column 7 is null, txtDesignNo keeps whatever text it
                                // already had, possibly from a row loaded earlier.
                                if (this.dataGridView1[7, oRow.Index].Value != null)
                                {
                                    txtDesignNo.Text = this.dataGridView1[7, oRow.Index].Value.ToString();
                                }
                                // Column 21 holds the item remarks; a null or empty value likewise
                                // leaves txtItemRemarks with its previous text.
                                int variableindex = 21;
                                if (this.dataGridView1[variableindex, oRow.Index].Value != null)
                                {
                                    if (this.dataGridView1[variableindex, oRow.Index].Value.ToString() != "")
                                    {
                                        txtItemRemarks.Text = this.dataGridView1[variableindex, oRow.Index].Value.ToString();
                                    }

                                }
                                // Pieces in column 28 and metres in column 29 are read with no
                                // null check, so a null there aborts the load at this point.
                                txtPcs.Text = this.dataGridView1[28, oRow.Index].Value.ToString();
                                txtMtrs.Text = this.dataGridView1[29, oRow.Index].Value.ToString();
                                // Only the exact value "P" selects "PCS"; any other value,
                                // including empty text, selects "MTRS".
                                if (this.dataGridView1[31, oRow.Index].Value.ToString() == "P")
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }
                                // The raw rate text is copied, including any trailing operator
                                // such as "%" or "x", the same text SetChargesPerc parses.
                                txtRate.Text = this.dataGridView1[34, oRow.Index].Value.ToString();
                                Flag = "E";
                            }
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
        /// Fill_Controls_From_GridView catches its own exceptions, so its errors are reported under
        /// its own name and rarely reach this catch.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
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
        /// The body is empty, so raising this event does nothing.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// The body is empty, so a text change in the challan number causes no action.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion

    }
}
